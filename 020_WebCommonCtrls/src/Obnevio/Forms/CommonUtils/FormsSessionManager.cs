using System.Collections.Concurrent;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The sessions of the signed-in users, by the authentication code of their identity, for the life of the process.
    /// A session is opened on first use for the user signed in on the context; it keeps the SIDs of the user's groups.
    /// </summary>
    public static class FormsSessionManager
    {
        private const string GroupSidsVariable = "GroupSids";

        public static SessionTable Sessions { get; } = new SessionTable();

        public static List<string> GetAllGroupSids(this CymeTixSession session)
        {
            return (List<string>)session.Variables[GroupSidsVariable];
        }

        public class SessionTable
        {
            private readonly ConcurrentDictionary<string, CymeTixSession> _Sessions = new ConcurrentDictionary<string, CymeTixSession>();

            /// <summary>
            /// The session under the authentication code; none without a code.
            /// </summary>
            public CymeTixSession this[IEntityContext context, string sessionId]
            {
                get
                {
                    if (string.IsNullOrEmpty(sessionId))
                    {
                        return null;
                    }
                    return _Sessions.GetOrAdd(sessionId, _ =>
                    {
                        CymeTixSession session = new CymeTixSession();
                        session.Variables[GroupSidsVariable] = CymeTixRoles.Current.GetAllGroupSids(context);
                        return session;
                    });
                }
            }
        }
    }
}
