/*
 * Opens a repository session from a stored profile. It picks the profile table by type, reads the
 * server, repository, user name and password, decrypts the password and signs in. Each call opens
 * a new session, which the caller must close.
 */
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.RepositoryAccess;

namespace Obnevio.Forms.Routing.Services
{
    /// <summary>
    /// Signs in to the repository of a stored repository profile: a process's (cf_bp_lfrepo_profiles) or a global one
    /// (global_lfrepo_profiles), whose password is stored encrypted.
    /// </summary>
    public static class ObnevioSessionHelper
    {
        public static Session RetrieveConnectionFromProfileData(int profileId, int profileType, IEntityContext appContext)
        {
            string server, repository, userName, password;
            // Only the Global type reads the global table; any other value reads the process
            // profile table.
            if (profileType == (int)LfProfileType.Global)
            {
                // A missing profile throws a logged E_STL_OBNEVIO_INFORMATION_INCORRECT error
                // instead of returning null.
                var profile = new GlobalLfProfileRepository(appContext).Find(profileId)
                    ?? throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.E_STL_OBNEVIO_INFORMATION_INCORRECT);
                (server, repository, userName, password) = (profile.server, profile.repository, profile.username, profile.password);
            }
            else
            {
                var profile = cf_bp_lfrepo_profiles.GetById(profileId, appContext)
                    ?? throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.E_STL_OBNEVIO_INFORMATION_INCORRECT);
                (server, repository, userName, password) = (profile.server, profile.repository, profile.username, profile.password);
            }
            // A null or empty stored password signs in with an empty one; only non-empty values go
            // through decryption.
            return Session.LogIn(new RepositoryRegistration(server, repository), userName,
                string.IsNullOrEmpty(password) ? string.Empty : LFEncryptionProvider.Decrypt(password));
        }
    }
}
