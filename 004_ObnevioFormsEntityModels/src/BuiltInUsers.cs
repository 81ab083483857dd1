/*
 * The built-in accounts seeded in cf_users with fixed negative ids. An instance converts to its user id,
 * so it can be passed where a user id is expected; GetBuiltInUser answers null for any other id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public sealed class BuiltInUsers
    {
        public static readonly BuiltInUsers ANONYMOUS = new BuiltInUsers(-2, "_anonymous", "STR_ANONYMOUS");
        public static readonly BuiltInUsers EVERYONE = new BuiltInUsers(-4, "_everyone", "STR_EVERYONE");
        public static readonly BuiltInUsers SCHEDULED = new BuiltInUsers(-3, "_scheduled", "STR_SCHEDULED");
        public static readonly BuiltInUsers SYSTEM = new BuiltInUsers(-5, "_system", "STR_SYSTEM");
        public static readonly BuiltInUsers WORKFLOW = new BuiltInUsers(-7, "_workflow", "STR_LF_WORKFLOW_DISPLAY_NAME");

        private static readonly BuiltInUsers[] All = { ANONYMOUS, EVERYONE, SCHEDULED, SYSTEM, WORKFLOW };

        private BuiltInUsers(int userId, string userName, string displayNameKey)
        {
            this.UserId = userId;
            this.UserName = userName;
            this.DisplayNameKey = displayNameKey;
        }

        public int UserId { get; }

        public string UserName { get; }

        /// <summary>
        /// The account's name in the database, as 019 reads it.
        /// </summary>
        public string dbName => this.UserName;

        /// <summary>
        /// The resource key of the account's display name, seeded as its displayname.
        /// </summary>
        private string DisplayNameKey { get; }

        public string GetDisplayName()
        {
            return FormsResource.Properties.Resources.ResourceManager.GetString(this.DisplayNameKey, FormsResource.Properties.Resources.Culture) ?? this.DisplayNameKey;
        }

        public override string ToString()
        {
            return this.GetDisplayName();
        }

        public static implicit operator int(BuiltInUsers user)
        {
            return user.UserId;
        }

        public static implicit operator int?(BuiltInUsers user)
        {
            return user?.UserId;
        }

        public static BuiltInUsers GetBuiltInUser(int userId)
        {
            return All.FirstOrDefault(u => u.UserId == userId);
        }
    }
}
