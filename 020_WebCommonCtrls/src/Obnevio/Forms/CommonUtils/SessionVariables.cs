using System.Collections.Concurrent;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// What the server keeps for a signed-in user between requests, by the user's SID, for the life of the process.
    /// </summary>
    public class SessionVariables
    {
        private static readonly ConcurrentDictionary<string, SessionVariables> _Sessions = new ConcurrentDictionary<string, SessionVariables>();

        /// <summary>
        /// The user the values belong to.
        /// </summary>
        public CommonIdentity Identity { get; private set; }

        /// <summary>
        /// The attachments that the user was shown and may open.
        /// </summary>
        public SessionAttachments Attachments { get; } = new SessionAttachments();

        /// <summary>
        /// The values of the user with this SID, created on first use.
        /// </summary>
        public static SessionVariables Get(string sid, CommonIdentity identity)
        {
            SessionVariables session = _Sessions.GetOrAdd(sid ?? string.Empty, _ => new SessionVariables());
            session.Identity = identity ?? session.Identity;
            return session;
        }
    }
}
