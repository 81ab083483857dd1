/*
 * Holds one notification template together with the recipients it should be sent to.
 */
using Obnevio.PushNotificationService.SharedContracts;
using System.Collections.Generic;

namespace FormsModel.DomainServices
{
    public class NotificationArguments
    {
        public NotificationContract Contract;
        public IEnumerable<string> Recipients;
    }
}
