/*
 * Holds a signed-in user's name, authentication code, security id, tenant and user id in a
 * serializable identity. IsAuthenticated depends on SID alone, and the authentication type never
 * changes. CreateCommonIdentity copies a principal into a CommonIdentity.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Principal;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The signed-in user of a request: name, security id, tenant and user id.
    /// </summary>
    [DataContract]
    [Serializable]
    public class ObnevioIdentity : IIdentity
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string AuthenticationCode { get; set; }

        [DataMember]
        public string SID { get; set; }

        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public int UserId { get; set; }

        public string AuthenticationType
        {
            get { return "Obnevio"; }
        }

        public bool IsAuthenticated
        {
            // A user counts as authenticated whenever SID is non-empty, even when Name or
            // AuthenticationCode is empty.
            get { return !string.IsNullOrEmpty(this.SID); }
        }

        public ObnevioIdentity(string name, string authenticationCode, string sid, int tenantId, int userId)
        {
            this.Name = name;
            this.AuthenticationCode = authenticationCode;
            this.SID = sid;
            this.TenantId = tenantId;
            this.UserId = userId;
        }

        /// <summary>
        /// Guid.Empty becomes an empty string. Any other Guid is stored as its default hyphenated
        /// text.
        /// </summary>
        public ObnevioIdentity(string name, Guid authenticationCode, string sid, int tenantId, int userId)
            : this(name, authenticationCode == Guid.Empty ? string.Empty : authenticationCode.ToString(), sid, tenantId, userId)
        {
        }

        /// <summary>
        /// The identity of the principal's user, as kept with a session.
        /// </summary>
        public static CommonIdentity CreateCommonIdentity(IPrincipal principal)
        {
            // The cast yields null when the principal is null or its identity is another IIdentity
            // type. SID is then null and TenantId and UserId are 0, while Name and IsAuthenticated
            // still come from the principal's own identity.
            var identity = principal?.Identity as ObnevioIdentity;
            return new CommonIdentity
            {
                Name = principal?.Identity?.Name,
                SID = identity?.SID,
                TenantId = identity?.TenantId ?? 0,
                UserId = identity?.UserId ?? 0,
                IsAuthenticated = principal?.Identity?.IsAuthenticated ?? false
            };
        }
    }
}
