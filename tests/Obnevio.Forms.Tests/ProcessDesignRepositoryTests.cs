/*
 * Tests BusinessProcessRepository, DashboardRepository and SubmissionRepository against the test
 * database, using several short-lived contexts from TestDatabase.NewContext. A test usually seeds
 * rows and commits in one context, acts through a repository in the next, then asserts in a fresh
 * one. This way results are read back from the database, not from a context's tracked entities.
 * Names and sids carry a random suffix from Unique so tests sharing the database do not collide,
 * and nothing is cleaned up afterwards. Design builds the common fixture: a business process with
 * one process, three steps and one form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The business process, dashboard and submission repositories (008) on the MariaDB database that
    /// scripts/db-start.sh starts and loads (settings FORMS_DB_PORT, FORMS_DB_NAME, FORMS_DB_USER, FORMS_DB_PASSWORD
    /// as there), each created on an entity context as 013's ServiceContext and 019's WebApiContext create them.
    /// </summary>
    public class ProcessDesignRepositoryTests
    {
        /// <summary>
        /// Every call gives a new context, which the caller disposes through using.
        /// </summary>
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Appends the first 12 hex digits of a new GUID; for example, Unique("bp") gives "bp"
        /// followed by 12 hex characters.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// The sid doubles as username and display name. The user is only added to the context, so
        /// it gets its id at the caller's next commit.
        /// </summary>
        private static cf_users AddUser(IFormsEntities db)
        {
            string sid = Unique("S-1-5-");
            var user = new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser };
            db.cf_users.Add(user);
            return user;
        }

        /// <summary>
        /// A business process with a global process, its start and task steps (one deleted) and one form, designed through the
        /// repository and saved; returns the ids of the business process, the process and the form.
        /// </summary>
        private static (int bpId, int processId, int formId, int userId) Design(string name)
        {
            // Everything is saved by the single Commit at the end, after which the
            // database-generated ids of the business process, process, form and user are read
            // back.
            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                var user = AddUser(context.GetPersistenceContext());
                // Because Unique makes the name new, GetNextValidName returns it unchanged, and
                // the first test reads it back as bp.name.
                var bp = repo.Create(repo.GetNextValidName(name, 0), "design", user, false);
                var process = repo.Create(bp, name, user.sid, true, 0);
                // The deleted third step stays in the table: GetProcessByFormId still lists it,
                // but GetValidStepsByBPInstanceID does not count it.
                process.cf_bp_steps = new List<cf_bp_steps>
                {
                    new cf_bp_steps { step_id = 1, name = "start", step_type = "startEvent", step_sub_type = "none" },
                    new cf_bp_steps { step_id = 2, name = "approve", step_type = "userTask" },
                    new cf_bp_steps { step_id = 3, name = "retired", step_type = "userTask", is_deleted = 1 },
                };
                var form = new cf_forms { name = "request", title = "Request" };
                process.cf_forms = new List<cf_forms> { form };
                context.Commit();
                return (bp.bp_id, process.process_id, form.form_id, user.user_id);
            }
        }

        // Process design

        [Fact]
        public void ABusinessProcessIsDesignedPublishedAndReadBackByItsProcessAndForm()
        {
            string name = Unique("bp");
            var (bpId, processId, formId, userId) = Design(name);
            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                // Both changes are saved together by the Commit that follows.
                repo.SetAuthenticationMode(true, bpId);
                repo.UpdateBpMetaData(bpId, userId, cf_business_processes.UpdateOption.BpMetaDataModelChange);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                var bp = repo.GetBusinessProcessByProcessId(processId);
                Assert.Equal(name, bp.name);
                Assert.True(bp.IsTriggerPublic);
                Assert.Equal((short)cf_business_processes.UpdateOption.BpMetaDataModelChange, bp.update_option);
                Assert.Equal(userId, bp.updater_snapshot.user_id);
                Assert.Equal(bpId, repo.GetBusinessProcessIdByFormId(formId));
                var process = repo.GetProcessByFormId(formId, ProcessPreLoading.Steps);
                // Step names are sorted before comparing, so the order in which the steps load
                // does not matter; the deleted step is among them.
                Assert.Equal(new[] { "approve", "retired", "start" }, process.cf_bp_steps.Select(s => s.name).OrderBy(n => n));
                // GetProcessFormInfo is indexed by form name, here the designed form "request".
                Assert.Equal(formId, repo.GetProcessFormInfo(processId)["request"].form_id);
                // Of the three designed steps, one is marked deleted, so two are counted.
                Assert.Equal(2, repo.GetValidStepsByBPInstanceID(bpId).Count);
            }
        }

        [Fact]
        public void ANewNameIsNumberedPastTheLiveNamesOfItsTenantOnly()
        {
            string name = Unique("bp");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // Two live names and one deleted name are added, with no other fields set.
                db.cf_business_processes.Add(new cf_business_processes { name = name });
                db.cf_business_processes.Add(new cf_business_processes { name = name + "(1)" });
                db.cf_business_processes.Add(new cf_business_processes { name = name + "-gone", is_deleted = 1 });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                // Live rows hold both name and name(1), so the next free number is 2.
                Assert.Equal(name + "(2)", repo.GetNextValidName(name, 0));
                // With 5 as the second argument none of the rows above count, and the name comes
                // back as given.
                Assert.Equal(name, repo.GetNextValidName(name, 5));
                // The only row with this name is deleted, so the name is free and returned
                // unchanged.
                Assert.Equal(name + "-gone", repo.GetNextValidName(name + "-gone", 0));
                // isValidNewName rejects a name that a live row already has.
                Assert.False(repo.isValidNewName(0, name + "(1)"));
            }
        }

        [Fact]
        public void ADeletedBusinessProcessIsMarkedItsStepsRetiredAndItsFormsAndRolesRemoved()
        {
            var (bpId, processId, formId, userId) = Design(Unique("bp"));
            using (var context = NewContext())
            {
                // A role row tied to the business process, which the deletion must remove.
                context.GetPersistenceContext().cf_users_in_role.Add(new cf_users_in_role { user_id = userId, bizprocess_applied = bpId });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                // Delete on this id throws a plain Exception, so removal goes through
                // DeleteProcess with the acting user.
                Assert.Throws<Exception>(() => repo.Delete(bpId));
                repo.DeleteProcess(repo.Find(bpId), cf_users.GetSingleUserById(context, userId));
                context.Commit();
            }

            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                var db = context.GetPersistenceContext();
                // The business process row stays: the unfiltered lookup still finds it, while the
                // lookup filtered on is_deleted does not.
                Assert.NotNull(repo.GetBusinessProcessByBpId(bpId));
                Assert.Null(repo.GetBusinessProcessByBpId(bpId, bp => bp.is_deleted != 1));
                Assert.False(repo.ExistValidBusinessProcess(bpId));
                // Every step of the process ends with is_deleted 1, whereas its forms and role
                // rows are removed outright.
                Assert.All(db.cf_bp_steps.Where(s => s.process_id == processId).ToList(), s => Assert.Equal(1, s.is_deleted));
                Assert.False(db.cf_forms.Any(f => f.form_id == formId));
                Assert.False(db.cf_users_in_role.Any(r => r.bizprocess_applied == bpId));
            }
        }

        [Fact]
        public void OnlyActiveInlineSubprocessesOfTheRootAreListed()
        {
            int rootId;
            string live = Unique("isp");
            using (var context = NewContext())
            {
                var root = new cf_bp_processes { process_name = Unique("p"), is_global = 1 };
                context.GetPersistenceContext().cf_bp_processes.Add(root);
                // The root is committed first so its generated id exists for the children's
                // root_process_id.
                context.Commit();
                rootId = root.process_id;
                // Of the four children, only the live one is inline ("isp"), activated and not
                // deleted. Each of the others differs from it in exactly one of these: off is not
                // activated, gone is deleted, and event has type "esp".
                foreach (var (name, type, activated, deleted) in new[] { (live, "isp", 1, 0), ("off", "isp", 0, 0), ("gone", "isp", 1, 1), ("event", "esp", 1, 0) })
                {
                    context.GetPersistenceContext().cf_bp_processes.Add(new cf_bp_processes
                    {
                        process_name = name, type = type, root_process_id = rootId, is_activated = (short)activated, is_deleted = (short)deleted
                    });
                }
                context.Commit();
            }

            using (var context = NewContext())
            {
                // The expected sequence holds one name, so any other child being listed fails the
                // test.
                Assert.Equal(new[] { live }, new BusinessProcessRepository(context).GetInlineSubProcessListOfProcess(rootId).Select(p => p.process_name));
            }
        }

        [Fact]
        public void AFormCountsAsUsingADataSourceOnlyThroughARuleOnOneOfItsSources()
        {
            var (bpId, _, formId, _) = Design(Unique("bp"));
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // Both tokens are on the designed form; one token's rule has no data source and
                // the other's points to source 7.
                db.cf_lookup_tokens.Add(new cf_lookup_tokens { form_id = formId, position = 1, cf_lookup_rules = new cf_lookup_rules { external_datasource_id = null } });
                db.cf_lookup_tokens.Add(new cf_lookup_tokens { form_id = formId, position = 2, cf_lookup_rules = new cf_lookup_rules { external_datasource_id = 7 } });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var repo = new BusinessProcessRepository(context);
                // Only the rule referencing 7 matches, so one form counts; a set without 7 counts
                // none.
                Assert.Equal(1, repo.CountOfFormsUsingDataSource(bpId, new HashSet<int> { 7 }));
                Assert.Equal(0, repo.CountOfFormsUsingDataSource(bpId, new HashSet<int> { 8 }));
            }
        }

        [Fact]
        public void TheLastUpdateOfABusinessProcessIsTheLatestFinishOfATaskAtOneOfItsSteps()
        {
            var (bpId, processId, _, _) = Design(Unique("bp"));
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // Both history rows use a step of the designed process, which ties them to the
                // business process.
                int stepId = db.cf_bp_steps.First(s => s.process_id == processId).step_id;
                foreach (var day in new[] { 3, 9 })
                    db.cf_bp_worker_instance_history.Add(new cf_bp_worker_instance_history { step_id = stepId, process_id = processId, finish_date = new DateTime(2026, 12, day) });
                context.Commit();
            }

            using (var context = NewContext())
            {
                Assert.Equal(new DateTime(2026, 12, 9), new BusinessProcessRepository(context).GetMostRecentInstanceUpdateDate(bpId));
            }
        }

        // Dashboards

        [Fact]
        public void APerformanceDashboardIsCreatedOnceAndItsViewersAreReplaced()
        {
            var (bpId, _, _, _) = Design(Unique("bp"));
            string userSid, groupSid = Unique("S-1-5-");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                userSid = AddUser(db).sid;
                db.cf_usergroups.Add(new cf_usergroups { sid = groupSid, full_group_name = groupSid, is_activated = 1 });
                var dashboards = new DashboardRepository(context);
                // CreatePerformanceDashboard is called twice with a commit after each, yet the
                // later check finds one dashboard row for the business process.
                dashboards.CreatePerformanceDashboard(bpId);
                context.Commit();
                dashboards.CreatePerformanceDashboard(bpId);
                context.Commit();
            }

            int dashId;
            // These view objects carry only the sid and whether it is a group, which is all
            // UpdateSecurity is given here.
            var user = new cf_v_user_group_in_role { Sid = userSid, IsGroup = false };
            var group = new cf_v_user_group_in_role { Sid = groupSid, IsGroup = true };
            using (var context = NewContext())
            {
                var dashboards = new DashboardRepository(context);
                dashId = dashboards.GetDashboardByBpid(bpId, DashboardType.PerformanceDashboard).id;
                dashboards.UpdateSecurity(dashId, new[] { user, group });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var dashboards = new DashboardRepository(context);
                Assert.Equal(1, context.GetPersistenceContext().dashboard.Count(d => d.bp_id == bpId));
                // Both sides are sorted, so the order GetSecurity returns does not matter.
                Assert.Equal(new[] { groupSid, userSid }.OrderBy(s => s), dashboards.GetSecurity(dashId).Select(v => v.Sid).OrderBy(s => s));
                // Passing only the group replaces the viewer list, so the user's entry is dropped.
                dashboards.UpdateSecurity(dashId, new[] { group });
                context.Commit();
            }

            using (var context = NewContext())
            {
                Assert.Equal(new[] { groupSid }, new DashboardRepository(context).GetSecurity(dashId).Select(v => v.Sid));
                // Exactly one dashboard_security row remains, so the update deletes the old rows
                // rather than only adding.
                Assert.Equal(1, context.GetPersistenceContext().dashboard_security.Count(s => s.dash_id == dashId));
            }
        }

        [Fact]
        public void ABusinessProcessWithoutADashboardHasNoneToShow()
        {
            var (bpId, _, _, _) = Design(Unique("bp"));
            using (var context = NewContext())
            {
                var dashboards = new DashboardRepository(context);
                // Asking for a dashboard that was never created throws CymeTixException, while a
                // name lookup for id -1 returns null.
                Assert.Throws<CymeTixException>(() => dashboards.GetDashboardByBpid(bpId, DashboardType.PerformanceDashboard));
                Assert.Null(dashboards.GetDashboardName(-1));
            }
        }

        // Submissions

        private static int AddSubmission(GeneralEntityContext context, string action, SubmissionStatus status = SubmissionStatus.Submitted, string draft = null, int stepId = 0, int? processId = null)
        {
            // The submission gets no form or instance; processId defaults to null and stepId to 0.
            // The commit yields the generated submission_id that is returned.
            var submission = new cf_form_submissions { action = action, status = status, draft_contains = draft, process_id = processId, step_id = stepId, date_created = DateTime.UtcNow, user_snapshot_id = -5 };
            context.GetPersistenceContext().cf_submissions.Add(submission);
            context.Commit();
            return submission.submission_id;
        }

        [Fact]
        public void ADraftBecomesTheDataOfItsSubmissionWithItsAttachments()
        {
            int submissionId, attachmentId;
            using (var context = NewContext())
            {
                // The attachment is saved first so its generated id can go into the draft's doc
                // value.
                var attachment = new cf_bp_attachment_data { file_name = "invoice.pdf" };
                context.GetPersistenceContext().cf_bp_attachment_data.Add(attachment);
                context.Commit();
                attachmentId = attachment.attachment_id;
            }
            var data = new SubmissionDataSet
            {
                HeaderData = new SubmissionHeaderData { Comment = "please approve" },
                AttributeDataSet = new[]
                {
                    new SubmissionAttributeData { AttributeId = 4, MemberPath = "4", Value = "42", Type = "number" },
                    new SubmissionAttributeData { AttributeId = 5, MemberPath = "5", Value = attachmentId + ",", Type = "doc" },
                },
            };
            // The draft is stored as this JSON text in draft_contains.
            string json = new DataContractJsonSerialization().SerializeObject(typeof(SubmissionDataSet), data);
            using (var context = NewContext())
            {
                submissionId = AddSubmission(context, "SaveDraft", SubmissionStatus.Draft, json);
                var submission = (cf_form_submissions)new SubmissionRepository(context).Find(submissionId);
                // Conversion moves the draft into the submission: draft_contains is cleared, the
                // header comment is copied, and each attribute becomes a cf_bp_data row.
                new SubmissionRepository(context).ConvertDraftTypeToBpData(submission);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var submission = (cf_form_submissions)new SubmissionRepository(context).Find(submissionId);
                Assert.Null(submission.draft_contains);
                Assert.Equal("please approve", submission.comment);
                // The number keeps its value "42". The doc attribute's value is emptied, and its
                // attachment id becomes a link to the attachment row, checked on the next line.
                Assert.Equal(new[] { (4, "42"), (5, "") }, submission.cf_bp_data.OrderBy(d => d.attribute_id).Select(d => (d.attribute_id, d.value)));
                Assert.Equal(attachmentId, submission.cf_bp_data.Single(d => d.attribute_id == 5).cf_bp_attachment_data.Single().attachment_id);
            }
        }

        [Fact]
        public void OnlyASavedSubmissionIsDeleted()
        {
            using (var context = NewContext())
            {
                // Both submissions are committed by AddSubmission before any delete is tried.
                int saved = AddSubmission(context, "Save"), submitted = AddSubmission(context, "Submit");
                var submissions = new SubmissionRepository(context);
                submissions.Delete(saved);
                // Only the submission with action Save may be deleted; deleting the Submit one
                // throws CymeTixException.
                Assert.Throws<CymeTixException>(() => submissions.Delete(submitted));
                context.Commit();
                Assert.Null(submissions.Find(saved));
                Assert.NotNull(submissions.Find(submitted));
            }
        }

        [Fact]
        public void TheDraftsOfABusinessProcessAreDeletedAndItsSubmissionsKept()
        {
            var (bpId, processId, _, _) = Design(Unique("bp"));
            int draft, submitted, otherDraft;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var step = db.cf_bp_steps.First(s => s.process_id == processId);
                db.cf_bp_step_form_mapping.Add(new cf_bp_step_form_mapping { step_id = step.step_id, process_id = processId });
                context.Commit();
                draft = AddSubmission(context, "SaveDraft", SubmissionStatus.Draft, stepId: step.step_id, processId: processId);
                submitted = AddSubmission(context, "Submit", stepId: step.step_id, processId: processId);
                // This draft has no process or step, so it lies outside the business process.
                otherDraft = AddSubmission(context, "SaveDraft", SubmissionStatus.Draft);
            }

            using (var context = NewContext())
            {
                // No Commit follows this call, yet the next context no longer finds the draft.
                new SubmissionRepository(context).DeleteDraftsInProcess(new[] { bpId });
            }

            using (var context = NewContext())
            {
                var submissions = new SubmissionRepository(context);
                Assert.Null(submissions.Find(draft));
                // The submitted row in the same process is kept, as is the draft outside it.
                Assert.NotNull(submissions.Find(submitted));
                Assert.NotNull(submissions.Find(otherDraft));
            }
        }
    }
}
