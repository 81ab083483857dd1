/*
 * Runs routed processes built with RoutedProcess whose data is saved into a repository reached
 * through RepositoryAccess, and checks the saved documents by logging in to that repository. The
 * constructor writes repositories.xml declaring one server, one uniquely named repository, one
 * account and a DEFAULT volume. AddProfile then stores a global profile pointing at that
 * repository, with an encrypted password. One test saves on a task's submission through the
 * business process's own save setting; two run a save service task, once with the account's
 * password and once with a refused one. Dispose deletes the repository's folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using FormsDataObjects.SaveToObnevio;
using Obnevio.Forms.Api.DataContract;
using FormsModel.RoutingModels;
using Obnevio.Forms.Api.DataContract.Repository;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Obnevio.RepositoryAccess;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// Saving an instance's data to the repository stand-in (stubs/RepositoryAccess, its store under the tests' folder,
    /// App.config) with a global repository profile: a business process saved as a whole (is_savetolf, data XML
    /// included) on its task's submission (LFSaveToLfService), and a save-to-repository service task
    /// (SaveToObnevioService) that writes the data XML into the folder and under the name its configuration's tokens give.
    /// </summary>
    public class ProcessSaveToRepositoryTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own repository name
        /// and store entries.
        /// </summary>
        private readonly RepositoryRegistration _Repository = new RepositoryRegistration("localhost", "Forms" + Guid.NewGuid().ToString("N"));
        private readonly string _StorePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RepositoryStandIn");

        public ProcessSaveToRepositoryTests()
        {
            Directory.CreateDirectory(_StorePath);
            // The account declared here is the one a profile must match for the repository to
            // accept it; the file is written before any test logs in.
            new XElement("repositories", new XElement("server", new XAttribute("name", "localhost"),
                new XElement("repository", new XAttribute("name", _Repository.Name),
                    new XElement("account", new XAttribute("name", "formsagent"), new XAttribute("password", "s3cret")),
                    new XElement("volume", new XAttribute("id", 1), new XAttribute("name", "DEFAULT")))))
                .Save(Path.Combine(_StorePath, "repositories.xml"));
        }

        public void Dispose()
        {
            // Only the repository's folder under localhost is removed; repositories.xml stays and
            // is rewritten by the next test's constructor.
            var repositoryFolder = Path.Combine(_StorePath, "localhost", _Repository.Name);
            if (Directory.Exists(repositoryFolder))
            {
                Directory.Delete(repositoryFolder, true);
            }
        }

        private int AddProfile(GeneralEntityContext context, cf_business_processes bp = null, string password = "s3cret")
        {
            // A newly generated key is installed on each call before Encrypt, so the stored
            // password is encrypted under the key current at that moment.
            LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
            var profile = new global_lfrepo_profiles { name = "Archive", server = "localhost", repository = _Repository.Name, username = "formsagent", password = LFEncryptionProvider.Encrypt(password) };
            context.GetPersistenceContext().global_lfrepo_profiles.Add(profile);
            // Linking the profile to a business process is optional; without one, the profile is
            // reached only by the id returned.
            bp?.global_lfrepo_profiles.Add(profile);
            // This commit also saves any pending changes to bp made earlier on the same context.
            context.Commit();
            return profile.profile_id;
        }

        [Fact]
        public void ATaskSubmissionSavesTheInstanceDataToTheProcessRepository()
        {
            var approver = RoutedProcess.AddUser();
            var process = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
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
                var bp = context.GetPersistenceContext().cf_bp_processes.Find(process.ProcessId).cf_business_processes;
                // These flags turn on saving the whole process with its data XML; the commit
                // inside AddProfile below saves them.
                bp.is_savetolf = 1;
                bp.is_savetolf_xml_included = 1;
                AddProfile(context, bp);
            }

            // The instance starts with "10" and the task is submitted with "150", so the saved XML
            // must hold the later value.
            int instanceId = process.Start("10");
            int workerId;
            using (var context = TestDatabase.NewContext())
            {
                // The approve task is found as the worker of this instance that is waiting to be
                // resumed.
                workerId = context.GetPersistenceContext().cf_bp_worker_instnc_to_resume.Single(r => r.cf_bp_worker_instances.bp_instance_id == instanceId).worker_instance_id;
            }
            process.SubmitTask(workerId, approver.user_id, "150");

            int submissionId;
            using (var context = TestDatabase.NewContext())
            {
                // The highest submission id of the instance is the task's submission, and it forms
                // part of the document name.
                submissionId = context.GetPersistenceContext().cf_submissions.Where(s => s.bp_instance_id == instanceId).Max(s => s.submission_id);
            }
            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            {
                // The document sits at the repository root, named "request" followed by the
                // instance id and submission id.
                var document = (DocumentInfo)Entry.GetEntryInfo($@"\request {instanceId}-{submissionId}", session);
                Assert.Equal("xml", document.ElectronicFileExtension);
                var data = XDocument.Parse(Encoding.UTF8.GetString(document.ReadElectronicFile()));
                Assert.Equal("150", data.Root.Element("amount").Value);
            }
        }

        /// <summary>
        /// Sets the service's form id from inside the design callback, since the form id comes from
        /// that callback's argument.
        /// </summary>
        private static SaveToObnevioService Configure(SaveToObnevioService service, int formId)
        {
            service.STLFormId = formId.ToString();
            return service;
        }

        /// <summary>start -> a save-to-repository service task with the global profile of the password -> end; returns the instance.</summary>
        private int RunSaveServiceTask(string password)
        {
            int profileId;
            using (var context = TestDatabase.NewContext())
            {
                profileId = AddProfile(context, null, password);
            }
            // The tokens are paths into the instance data: the folder uses the instance id and the
            // document name uses the amount.
            var service = new SaveToObnevioService
            {
                AssignedType = AssignedTypes.CurrentStep, STLRepositoryId = profileId, ProfileType = LfProfileType.Global,
                STLConfigList = new List<STLConfigurationObj> { new STLConfigurationObj { AttachmentId = 0, STLConf = new STLConf
                {
                    DocumentName = "Invoice {/dataset/amount}", FolderPath = @"\Invoices\{/dataset/_instance_id}", Volume = "DEFAULT", SaveBPtoXML = true
                } } }
            };
            var process = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["save"] = new ServiceTask { Name = "save", Service = Configure(service, p.FormId) },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "save"), ("save", "end"));
            // Starting with "75" runs straight through the service task, since the process has no
            // user task to wait on.
            return process.Start("75");
        }

        [Fact]
        public void AServiceTaskSavesTheDataXmlWhereItsConfigurationTokensSay()
        {
            int instanceId = RunSaveServiceTask("s3cret");

            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            {
                // Amount 75 fills the name token to give "Invoice 75", to which the saved name
                // adds "- XML"; the folder token gives the instance id.
                var document = (DocumentInfo)Entry.GetEntryInfo($@"\Invoices\{instanceId}\Invoice 75- XML", session);
                Assert.Equal("75", XDocument.Parse(Encoding.UTF8.GetString(document.ReadElectronicFile())).Root.Element("amount").Value);
            }
            using (var context = TestDatabase.NewContext())
            {
                // Status 2 here contrasts with the status 1 that the refused case keeps.
                Assert.Equal(2, context.GetPersistenceContext().cf_bp_main_instances.Find(instanceId).status);
            }
        }

        [Fact]
        public void AServiceTaskWhoseProfileTheRepositoryRefusesIsSuspendedToBeTriggeredAgainAndSavesNothing()
        {
            // This profile's password differs from the account's in repositories.xml, so the
            // repository refuses the login.
            int instanceId = RunSaveServiceTask("wrong");

            using (var session = Session.LogIn(_Repository, "formsagent", "s3cret"))
            {
                // Not even the \Invoices folder was created, so nothing was written.
                Assert.Null(Entry.TryGetEntryInfo(@"\Invoices", session));
            }
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                Assert.Equal(1, db.cf_bp_main_instances.Find(instanceId).status);
                var worker = db.cf_bp_worker_instances.Single(w => w.bp_instance_id == instanceId);
                // The worker stays ready to be triggered again, and its last history entry records
                // the suspension.
                Assert.Equal(RoutingInstanceStatus.TriggeredToExecute, worker.status);
                Assert.True(worker.GetLastHistory().IsStatus("suspended"));
            }
        }
    }
}
