/*
 * The built-in accounts seeded in cf_users with fixed negative ids. An instance converts to its user id,
 * so it can be passed where a user id is expected; GetBuiltInUser answers null for any other id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System.Linq;

    public sealed class BuiltInUsers
    {
        public static readonly BuiltInUsers ANONYMOUS = new BuiltInUsers(-2, "_anonymous");
        public static readonly BuiltInUsers EVERYONE = new BuiltInUsers(-4, "_everyone");
        public static readonly BuiltInUsers SCHEDULED = new BuiltInUsers(-3, "_scheduled");
        public static readonly BuiltInUsers SYSTEM = new BuiltInUsers(-5, "_system");
        public static readonly BuiltInUsers WORKFLOW = new BuiltInUsers(-7, "_workflow");

        private static readonly BuiltInUsers[] All = { ANONYMOUS, EVERYONE, SCHEDULED, SYSTEM, WORKFLOW };

        private BuiltInUsers(int userId, string userName)
        {
            this.UserId = userId;
            this.UserName = userName;
        }

        public int UserId { get; }

        public string UserName { get; }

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
