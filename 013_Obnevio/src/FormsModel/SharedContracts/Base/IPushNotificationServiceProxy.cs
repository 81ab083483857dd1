/*
 * Declares push-notification operations: registering, unregistering, dropping a user for a
 * session, and notifying.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.PushNotificationService.SharedContracts;

namespace FormsModel.SharedContracts.Base
{
    public interface IPushNotificationServiceProxy
    {
        PushServiceRegisterResponse Register(PushServiceRegisterRequest request);
        /// <summary>
        /// Reports its outcome as a bool, while Register returns a response object.
        /// </summary>
        bool Unregister(PushServiceRegisterRequest request);
        void UnRegisterObnevioUser(CymeTixSession session, ObnevioIdentity lfUser);
        void Notify(NotificationContracts notificationData);
    }
}
