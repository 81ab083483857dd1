/*
 * Wraps one repository sign-in for use in a using block: the session is opened lazily from the
 * stored profile and closed on Dispose.
 */
using System;
using Obnevio.Forms.EntityModels;
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.Routing.Services
{
    /// <summary>
    /// The repository session of a stored repository profile, opened on first use and closed when disposed.
    /// </summary>
    public class DisposableObnevioSession : IDisposable
    {
        private readonly int _ProfileId;
        private readonly int _ProfileType;
        private readonly IEntityContext _AppContext;
        private Session _Session;

        public DisposableObnevioSession(int profileId, int profileType, IEntityContext appContext)
        {
            _ProfileId = profileId;
            _ProfileType = profileType;
            _AppContext = appContext;
        }

        public Session CreateOrGetConnectionToProfile()
        {
            // The first call signs in; later calls return the same session without signing in
            // again.
            return _Session ??= ObnevioSessionHelper.RetrieveConnectionFromProfileData(_ProfileId, _ProfileType, _AppContext);
        }

        public void Dispose()
        {
            // Closes only a session that was actually opened.
            _Session?.Close();
        }
    }
}
