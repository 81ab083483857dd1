/*
 * Sends task notifications through a push notification service proxy, either at once or queued on
 * the thread pool. Each template and its recipients are expanded by the notification factory into
 * contracts, which a new proxy receives in one Notify call. The batch overloads only loop over the
 * single-template send. Failures are logged rather than thrown, and a separate check reports
 * whether the proxy can be reached.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.PushNotificationService.SharedContracts;
using FormsModel.Factories;
using FormsModel.SharedContracts;
using FormsModel.SharedContracts.Base;
using System;
using System.Collections.Generic;
using System.Threading;

namespace FormsModel.DomainServices
{
    public class NotificationService
    {
        /// <summary>
        /// The catch only covers a failure to queue the work item. Exceptions inside the pool
        /// callback are handled by SendTaskNotifications itself.
        /// </summary>
        public void QueueSendTaskNotifications(NotificationContract template, IEnumerable<string> recipients)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(state =>
                {
                    SendTaskNotifications(template, recipients);
                });
            }
            catch (Exception e)
            {
                CymeTixExceptionFactory.Current.NewExceptionToLog(e);
            }
        }

        public void QueueSendTaskNotifications(IEnumerable<NotificationArguments> notifications)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(state =>
                {
                    SendTaskNotifications(notifications);
                });
            }
            catch (Exception e)
            {
                CymeTixExceptionFactory.Current.NewExceptionToLog(e);
            }
        }

        /// <summary>
        /// Returns false on any exception from creating the proxy or from TestProxy, so callers get
        /// a yes or no rather than an error.
        /// </summary>
        public bool CheckNotificationService()
        {
            try
            {
                PushNotificationServiceProxy psp = new PushNotificationServiceProxy(true);
                psp.TestProxy();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public void SendTaskNotifications(NotificationContract template, IEnumerable<string> recipients)
        {
            try
            {
                NotificationContracts notifications = NotificationFactory.Instance.GenerateContractsFromTemplate(template, recipients);
                IPushNotificationServiceProxy psp = new PushNotificationServiceProxy(true);
                psp.Notify(notifications);
            }
            catch (Exception e)
            {
                CymeTixExceptionFactory.Current.NewExceptionToLog(e);
            }
        }

        /// <summary>
        /// Each item goes through the single-template overload, whose own catch logs a failure so
        /// that later items are still sent.
        /// </summary>
        public void SendTaskNotifications(IEnumerable<NotificationArguments> notifications)
        {
            foreach (NotificationArguments notificationArguments in notifications)
            {
                SendTaskNotifications(notificationArguments.Contract, notificationArguments.Recipients);
            }
        }
    }
}
