/*
 * Stand-in for the push notification server (its hub and master programs are not rebuilt): 015's
 * IPushNotificationService, keeping the registrations in memory. A registration gets a token that Validate
 * answers for; a notification is handed to the Notified event (the console prints it); nothing reaches a device.
 */
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using Obnevio.PushNotificationService.SharedContracts;

namespace PushNotificationServer
{
    /// <summary>
    /// Holds registrations in memory in one shared, thread-safe dictionary keyed by a new GUID
    /// token. Register stores each request under its token. Validate looks up that token.
    /// Unregister drops every entry matching Sid, DeviceId and Application. Notify raises Notified
    /// once per notification.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class PushNotificationService : IPushNotificationService
    {
        private readonly ConcurrentDictionary<string, PushServiceRegisterRequest> registrations = new ConcurrentDictionary<string, PushServiceRegisterRequest>();

        public event Action<NotificationContract> Notified;

        public PushServiceRegisterResponse Register(PushServiceRegisterRequest registerData)
        {
            string token = Guid.NewGuid().ToString("N");
            registrations[token] = registerData;
            return new PushServiceRegisterResponse
            {
                Sid = registerData.Sid,
                GroupName = registerData.GroupName,
                Application = registerData.Application,
                Token = token,
                ExpirationDate = DateTime.UtcNow.AddDays(1)
            };
        }

        public bool Unregister(PushServiceRegisterRequest registerData)
        {
            bool removed = false;
            foreach (var registration in registrations)
            {
                if (registration.Value.Sid == registerData.Sid && registration.Value.DeviceId == registerData.DeviceId && registration.Value.Application == registerData.Application)
                {
                    removed |= registrations.TryRemove(registration.Key, out _);
                }
            }
            return removed;
        }

        public PushServiceValidationResponse Validate(PushServiceValidationRequest validationData)
        {
            return registrations.TryGetValue(validationData.Token ?? string.Empty, out PushServiceRegisterRequest registration)
                ? new PushServiceValidationResponse { Token = validationData.Token, Sid = registration.Sid, ClientType = registration.ClientType }
                : null;
        }

        public void Notify(NotificationContracts notificationData)
        {
            foreach (var notification in notificationData ?? new NotificationContracts())
            {
                Notified?.Invoke(notification);
            }
        }
    }
}
