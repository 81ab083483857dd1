/*
 * Sends e-mail with System.Net.Mail on the server given in each message. DeliverEmailAsync puts a
 * deep copy of the message on a shared BlockingCollection and, on first use, starts one background
 * thread that runs _Deliver over that collection. _Deliver sends each queued message through Send
 * and logs a failure with the message's process and instance ids instead of throwing, then moves
 * on to the next one. DeliverEmailSync calls Send on the caller's thread, so its exceptions reach
 * the caller. StopEmailFactoryThrottlingService closes the queue and waits up to 30 seconds; a
 * later DeliverEmailAsync starts a new queue and thread.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Threading;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Sends the server's e-mail through the SMTP server of the message's settings. Queued
    /// messages are sent one after another by a single delivery thread (the throttling service),
    /// started with the first queued message and stopped by StopEmailFactoryThrottlingService.
    /// </summary>
    public class EmailDeliverFactory : IEmailDeliverFactory
    {
        /// <summary>
        /// Callers reach the factory through this settable instance.
        /// </summary>
        public static IEmailDeliverFactory Current { get; set; } = new EmailDeliverFactory();

        /// <summary>
        /// Guards _Queue and _DeliveryThread together, so a queue and its thread are created and
        /// dropped as a pair.
        /// </summary>
        private static readonly object _QueueLock = new object();
        private static BlockingCollection<Tuple<EmailMessage, AsyncEmailObjectExtraInfor>> _Queue;
        private static Thread _DeliveryThread;

        public void DeliverEmailAsync(EmailMessage message, AsyncEmailObjectExtraInfor extraInfo = null, bool isNotification = false)
        {
            lock (_QueueLock)
            {
                // True on the first call and again after StopEmailFactoryThrottlingService set the
                // queue to null.
                if (_Queue == null)
                {
                    _Queue = new BlockingCollection<Tuple<EmailMessage, AsyncEmailObjectExtraInfor>>();
                    // The thread gets its own reference, so it keeps draining this queue after
                    // Stop has cleared _Queue.
                    var queue = _Queue;
                    _DeliveryThread = new Thread(() => _Deliver(queue)) { IsBackground = true, Name = "EmailDelivery" };
                    // A background thread does not keep the process alive; messages still queued
                    // at exit are lost unless Stop ran first.
                    _DeliveryThread.Start();
                }
                // what the message holds now is sent: a caller may change the same message for its next receiver
                _Queue.Add(new Tuple<EmailMessage, AsyncEmailObjectExtraInfor>(message.DeepClone(), extraInfo));
            }
        }

        public void DeliverEmailSync(IEntityContext appContext, EmailMessage message)
        {
            // Unlike the queued path, a failure here is neither caught nor logged.
            Send(message);
        }

        /// <summary>
        /// Sends the messages already queued, then ends the delivery thread.
        /// </summary>
        public static void StopEmailFactoryThrottlingService()
        {
            Thread thread;
            // Queue and thread are taken and cleared under the lock, but the wait happens outside
            // it, so DeliverEmailAsync is not blocked for up to 30 seconds.
            lock (_QueueLock)
            {
                _Queue?.CompleteAdding();
                _Queue = null;
                thread = _DeliveryThread;
                _DeliveryThread = null;
            }
            // After 30 seconds the wait ends even if messages are still being sent; the thread
            // keeps running.
            thread?.Join(TimeSpan.FromSeconds(30));
        }

        private static void _Deliver(BlockingCollection<Tuple<EmailMessage, AsyncEmailObjectExtraInfor>> queue)
        {
            // Blocks until an item arrives; the loop ends only once the queue is marked complete
            // and empty.
            foreach (var item in queue.GetConsumingEnumerable())
            {
                try
                {
                    Send(item.Item1);
                }
                catch (Exception ex)
                {
                    // Any exception from Send, including incomplete settings, is logged with the
                    // code FailedToConnectSMTPServer.
                    CymeTixException error = CymeTixExceptionFactory.Current.NewExceptionToLog(ex, FormsErrorCode.FailedToConnectSMTPServer, ex.Message);
                    if (item.Item2 != null)
                    {
                        error.SetBpId(item.Item2.BpId).SetInstanceId(item.Item2.InstanceId);
                        if (item.Item2.ReminderWorkerHistoryId.HasValue)
                        {
                            error.Data["Reminder history"] = item.Item2.ReminderWorkerHistoryId.Value;
                        }
                    }
                    if (!string.IsNullOrEmpty(item.Item1.TrackingInfo))
                    {
                        error.AddDataToError(item.Item1.TrackingInfo);
                    }
                    FormsLoggingService.Current.HandleError(null, error);
                }
            }
        }

        /// <summary>
        /// Sends one message: HTML body, the stored (encrypted) password decrypted for the login.
        /// </summary>
        internal static void Send(EmailMessage message)
        {
            // Both the SMTP server and the sender are needed; either one missing throws before
            // anything is built.
            if (string.IsNullOrEmpty(message.SMTPServer) || string.IsNullOrEmpty(message.EmailSender))
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.EMAIL_INCOMPLETE_ERROR_3000);
            }
            using (var mail = new MailMessage())
            using (var client = new SmtpClient(message.SMTPServer, message.EmailPort > 0 ? message.EmailPort : 25))
            {
                mail.From = new MailAddress(message.EmailSender);
                foreach (string to in message.EmailRecipients ?? new string[0])
                {
                    mail.To.Add(to);
                }
                foreach (string cc in message.CCRecipients ?? new string[0])
                {
                    mail.CC.Add(cc);
                }
                foreach (string bcc in message.BCCRecipients ?? new string[0])
                {
                    mail.Bcc.Add(bcc);
                }
                if (!string.IsNullOrEmpty(message.ReplyTo))
                {
                    mail.ReplyToList.Add(message.ReplyTo);
                }
                mail.Subject = message.EmailTitle ?? "";
                mail.Body = message.EmailContent ?? "";
                mail.IsBodyHtml = true;
                if (message.ConstructAlternateViews)
                {
                    // The plain-text view turns br, /p, /tr and /div tags into line breaks, drops
                    // every other tag, then decodes entities: "<p>A&amp;B</p>" becomes "A&B\n".
                    string text = WebUtility.HtmlDecode(Regex.Replace(Regex.Replace(mail.Body, @"<(br|/p|/tr|/div)[^>]*>", "\n", RegexOptions.IgnoreCase), "<[^>]*>", ""));
                    mail.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(text, null, "text/plain"));
                    mail.AlternateViews.Add(AlternateView.CreateAlternateViewFromString(mail.Body, null, "text/html"));
                }
                // An int that is no MailPriority value, such as 5, becomes Normal.
                mail.Priority = Enum.IsDefined(typeof(MailPriority), message.Priority) ? (MailPriority)message.Priority : MailPriority.Normal;
                foreach (var header in message.CustomHeaders ?? Enumerable.Empty<System.Collections.Generic.KeyValuePair<string, string>>())
                {
                    mail.Headers.Add(header.Key, header.Value);
                }
                foreach (AttachmentData attachment in message.Attachments ?? Enumerable.Empty<AttachmentData>())
                {
                    mail.Attachments.Add(new Attachment(attachment.Data, attachment.Name));
                }

                client.EnableSsl = message.EmailUseSSL;
                if (message.SMTPClientTimeout > 0)
                {
                    client.Timeout = message.SMTPClientTimeout;
                }
                if (!string.IsNullOrEmpty(message.EmailUserName))
                {
                    // EmailPassword is stored encrypted and is decrypted only here, for the login.
                    client.Credentials = new NetworkCredential(message.EmailUserName, LFEncryptionProvider.Decrypt(message.EmailPassword));
                }
                // A message with no recipient at all is dropped without sending and without an
                // error.
                if (mail.To.Count + mail.CC.Count + mail.Bcc.Count > 0)
                {
                    client.Send(mail);
                }
            }
        }
    }
}
