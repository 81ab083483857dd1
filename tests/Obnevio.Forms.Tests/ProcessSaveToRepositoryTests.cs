using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.RepositoryAccess;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A business process saved to the repository (is_savetolf, data XML included): when its task's form is submitted,
    /// LFSaveToLfService stores the instance's data XML as a document of the process's repository profile, in the
    /// repository stand-in (stubs/RepositoryAccess) whose store lies under the tests' folder (App.config).
    /// </summary>
    public class ProcessSaveToRepositoryTests : IDisposable
    {
        private readonly RepositoryRegistration _Repository = new RepositoryRegistration("localhost", "Forms" + Guid.NewGuid().ToString("N"));
        private readonly string _StorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RepositoryStandIn");

        public ProcessSaveToRepositoryTests()
        {
            Directory.CreateDirectory(_StorePath);
            new XElement("repositories", new XElement("server", new XAttribute("name", "localhost"),
                new XElement("repository", new XAttribute("name", _Repository.Name),
                    new XElement("account", new XAttribute("name", "formsagent"), new XAttribute("password", "s3cret")),
                    new XElement("volume", new XAttribute("id", 1), new XAttribute("name", "DEFAULT")))))
                .Save(Path.Combine(_StorePath, "repositories.xml"));
        }

        public void Dispose()
        {
            var repositoryFolder = Path.Combine(_StorePath, "localhost", _Repository.Name);
            if (Directory.Exists(repositoryFolder))
            {
                Directory.Delete(repositoryFolder, true);
            }
        }

        [Fact]
        public void ATaskSubmissionSavesTheInstanceDataToTheProcessRepository()
        {
            var approver = RoutedProcess.AddUser();
            var process = RoutedProcess.Design(new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new UserTask
                {
                    Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit",
                    ApproverList = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = approver.sid } },
                },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            using (var context = TestDatabase.NewContext())
            {
                LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
                var bp = context.GetPersistenceContext().cf_bp_processes.Find(process.ProcessId).cf_business_processes;
                bp.is_savetolf = 1;
                bp.is_savetolf_xml_included = 1;
                bp.global_lfrepo_profiles.Add(new global_lfrepo_profiles
                {
                    name = "Archive", server = "localhost", repository = _Repository.Name, username = "formsagent", password = LFEncryptionProvider.Encrypt("s3cret")
                });
                context.Commit();
            }

            int instanceId = process.Start("10");
            int workerId;
            using (var context = TestDatabase.NewContext())
            {
                workerId = context.GetPersistenceContext().cf_bp_worker_instnc_to_resume.Single(r => r.cf_bp_worker_instances.bp_instance_id == instanceId).worker_instance_id;
            }
            process.SubmitTask(workerId, approver.user_id, "150");

            int submissionId;
            using (var context = TestDatabase.NewContext())
            {
                submissionId = context.GetPersistenceContext().cf_submissions.Where(s => s.bp_instance_id == instanceId).Max(s => s.submission_id);
            }
            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            {
                var document = (DocumentInfo)Entry.GetEntryInfo($@"\request {instanceId}-{submissionId}", session);
                Assert.Equal("xml", document.ElectronicFileExtension);
                var data = XDocument.Parse(Encoding.UTF8.GetString(document.ReadElectronicFile()));
                Assert.Equal("150", data.Root.Element("amount").Value);
            }
        }
    }
}
