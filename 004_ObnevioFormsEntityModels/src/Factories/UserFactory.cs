/*
 * Creates the Forms user row of a directory or repository account that signs in for the first time: its sid,
 * names, e-mail and user type, activated when asked, and added to the context (saved with its next commit).
 */
using System.Collections.Generic;

namespace Obnevio.Forms.EntityModels.Factories
{
    public class UserFactory
    {
        private static UserFactory _current;

        public static UserFactory Current
        {
            get { return _current ?? (_current = new UserFactory()); }
        }

        public cf_users CreateUser(IEntityContext appContext, string sid, string userName, string displayName, string email, UserType userType, bool isActivated)
        {
            var user = new cf_users
            {
                sid = sid,
                username = userName,
                displayname = displayName ?? userName,
                email = email,
                user_type = userType,
                is_activated = (short)(isActivated ? 1 : 0),
                cf_tenant_user_mapping = new List<cf_tenant_user_mapping>()
            };
            return EntityModelHelper.GetEntityContext(appContext).cf_users.Add(user);
        }
    }
}
