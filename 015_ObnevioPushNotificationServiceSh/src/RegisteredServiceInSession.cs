namespace Obnevio.PushNotificationService.SharedContracts
{
   /// <summary>
   /// The key of a service's push registration in the session's "LFPushRegistration" dictionary.
   /// </summary>
   public enum RegisteredServiceInSession
   {
      FormsService
   }
}
