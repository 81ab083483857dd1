/*
 * Sends a push notification about a draft task to the acting user and, when given, to an assignee.
 * NotificationFactory supplies the task and actor objects, which are serialized to JSON as the
 * message of a contract carrying the topic. That contract and the recipient sids then go to
 * QueueSendTaskNotifications from the base class.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FormsModel.Factories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.PushNotificationService.SharedContracts;
using Obnevio.PushNotificationService.SharedContracts.Forms;
using System.Web.Script.Serialization;
using System.Web;
using Obnevio.Forms.EntityModels.Services;

namespace FormsModel.DomainServices
{
    public class DraftNotificationService : NotificationService
    {
        public void SendTaskDraftNotification(int submissionId, 
            string resumeId,
            int? formId,
            string topic, 
            cf_user_snapshot currentUserSnapshot, 
            FormsTask previousTask = null,
            string assignToSid = null)
        {
            // The actor is required before anything is built, since its sid is the first recipient
            // and its snapshot becomes the Actor.
            if(currentUserSnapshot == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.InvalidApprovalNoApprover);
            }

            var notificationFactory = NotificationFactory.Instance;
            var pnParams = new FormsTaskParameters()
            {
                Event = topic,
                PreviousTask = previousTask,
                Task = notificationFactory.GenerateFormsDraft(submissionId, resumeId, formId),
                Actor = notificationFactory.GenerateFormsUser(currentUserSnapshot),
                Comment = null
            };
            var json = new JavaScriptSerializer().Serialize(pnParams);
            var notification = new NotificationContract()
            {
                Topic = topic,
                Message = json,
                Application = RegisteredApplication.ObnevioForms.ToString()
            };

            // The actor is always a recipient; the assignee is added only when assignToSid is not
            // null.
            var recipientSids = new List<string>() { currentUserSnapshot.sid };
            if(assignToSid != null)
            {
                recipientSids.Add(assignToSid);
            }

            QueueSendTaskNotifications(notification, recipientSids);
        }
    }
}
