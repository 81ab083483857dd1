/*
 * Runs a three-step design whose middle step is a service task, then checks what the service sent
 * to a receiver the test started first: an HttpListener task for the web hook, an SmtpReceiver for
 * the e-mail. RunThroughServiceTask designs and starts the instance and checks its stored status
 * before either test reads what arrived.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Service tasks of a run instance that complete at once: a web hook (WebHookService) posts the instance and
    /// submission ids to its URL, an e-mail service (EmailService) sends its mail with tokens from the instance data to
    /// the SMTP server of the e-mail settings; then the instance goes on to its end. Receivers on 127.0.0.1.
    /// </summary>
    public class ServiceTaskTests
    {
        /// <summary>
        /// Each receiver has its own fixed port, and the timer tests use yet another SMTP port, so
        /// receivers of different test classes do not collide.
        /// </summary>
        private const int WebHookPort = 15452, SmtpPort = 15453;

        private static int RunThroughServiceTask(ServiceOperation service)
        {
            var process = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["service"] = new ServiceTask { Name = "service", Service = service },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "service"), ("service", "end"));
            // The value given to Start is what the amount token yields in the e-mail test, per
            // that test's assertion.
            int instanceId = process.Start("75");
            using (var context = TestDatabase.NewContext())
            {
                // Asserts that the stored status code is 2, read in a new context right after
                // Start returns.
                Assert.Equal(2, context.GetPersistenceContext().cf_bp_main_instances.Find(instanceId).status);
            }
            return instanceId;
        }

        [Fact]
        public void AWebHookPostsTheInstanceAndSubmissionIds()
        {
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://127.0.0.1:{WebHookPort}/hook/");
                listener.Start();
                // Serves one request on a pool thread while the instance runs on the test thread;
                // it reads the whole body and answers 200 so the sender sees success.
                var received = Task.Run(() =>
                {
                    var call = listener.GetContext();
                    string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                    call.Response.StatusCode = 200;
                    call.Response.Close();
                    return body;
                });

                int instanceId = RunThroughServiceTask(new WebHookService { WebHookUrl = $"http://127.0.0.1:{WebHookPort}/hook/" });

                // Waits up to 20 seconds for the request; a false result fails the test instead of
                // blocking forever.
                Assert.True(received.Wait(20000));
                // Doubled braces give a literal brace: for instance 42 the body must start with
                // {"bpInstanceId":42,"submissionId": and any submission id may follow.
                Assert.StartsWith($"{{\"bpInstanceId\":{instanceId},\"submissionId\":", received.Result);
            }
        }

        [Fact]
        public void AnEmailServiceSendsItsMailWithTheInstanceData()
        {
            using (var receiver = new SmtpReceiver(SmtpPort))
            {
                using (var context = TestDatabase.NewContext())
                {
                    // Committed before the instance starts, since the e-mail service uses the SMTP
                    // server and port of these settings.
                    cf_settings.SetEmailConfig(context, EmailParam.Serialize(new EmailParam { SMTPServer = "127.0.0.1", EmailPort = SmtpPort, EmailSender = "forms@example.test" }));
                    context.Commit();
                }

                int instanceId = RunThroughServiceTask(new EmailService
                {
                    EmailSubject = "Instance {/dataset/_instance_id}: {/dataset/amount}",
                    EmailBody = "<p>Amount {/dataset/amount}</p>",
                    RecipientList = new List<RoutingParticipant> { new RoutingParticipant { Type = "e", Value = "clerk@example.test" } },
                });

                // Blocks until one message arrived or 20 seconds passed; Single fails if none
                // came.
                var mail = receiver.WaitFor(1).Single();
                Assert.Contains("clerk@example.test", mail.Recipients.Single());
                // Both subject tokens must be replaced, by the instance id and by the amount 75.
                Assert.Contains($"Subject: Instance {instanceId}: 75", mail.Data);
            }
        }
    }
}
