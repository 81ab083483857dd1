using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    public interface IEmailDeliverFactory
    {
        /// <summary>
        /// Queues the message; a failed delivery is logged with the extra information.
        /// </summary>
        void DeliverEmailAsync(EmailMessage message, AsyncEmailObjectExtraInfor extraInfo = null, bool isNotification = false);

        /// <summary>
        /// Sends the message now; throws when it can't be sent.
        /// </summary>
        void DeliverEmailSync(IEntityContext appContext, EmailMessage message);
    }
}
