/*
 * Checks that each relationship in the entity model maps to the key column the code writes. Each
 * test saves rows in one context, setting either foreign key ids or navigations. It then opens a
 * fresh context and reads through the opposite side, so the values come from the database and not
 * from objects the first context still tracks. The tests cover the process variable model, a
 * task's history, resume rows and metrics, the attachment mapping table, prediction options, and
 * per-user task columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// FormsEntities' relationships on the MariaDB database that scripts/db-start.sh starts and loads (settings
    /// FORMS_DB_PORT, FORMS_DB_NAME, FORMS_DB_USER, FORMS_DB_PASSWORD as there): a row saved through the key
    /// column one part of the code sets is found through the navigation another part reads, and back.
    /// </summary>
    public class EntityMappingTests
    {
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// Adds an uncommitted local user whose sid is also its username and display name, and
        /// returns its latest snapshot. The rows are saved by the caller's next commit.
        /// </summary>
        private static cf_user_snapshot AddSnapshot(IFormsEntities db)
        {
            string sid = Unique("S-1-5-");
            var user = new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser };
            db.cf_users.Add(user);
            return user.GetLatestSnapshot();
        }

        [Fact]
        public void AProcessVariableModelIsReachedThroughItsEntitiesMembersAndRelationships()
        {
            // Declared outside the first context so their ids can be used in the second.
            cf_bp_processes process;
            entity root, address;
            member amount;
            relationship link;
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                process = new cf_bp_processes { process_name = Unique("p"), cf_business_processes = new cf_business_processes { name = Unique("bp") } };
                db.cf_bp_processes.Add(process);
                context.Commit(); // the process exists when its variables are built (013 FieldList)
                // Root is never added to db.entity directly; it is saved through the process's
                // starting_entity navigation.
                root = new entity { name = "root", top_level_process = process };
                process.starting_entity = root;
                address = new entity { name = "Address", @namespace = "0", top_level_process = process };
                db.entity.Add(address);
                context.Commit();
                // The member is built from root.id and address.id, so both entities must already
                // be committed. Before that commit their ids would still be zero.
                amount = new member("amount", 0, root.id) { entity_associated_id = address.id };
                db.member.Add(amount);
                context.Commit();
                // The relationship is set only through id columns; the reads below must reach it
                // through each navigation.
                link = new relationship { name = "r", entity_from_id = root.id, member_from_id = amount.id, entity_to_id = address.id };
                db.relationship.Add(link);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var members = new MemberRepository(context);
                Assert.Equal(root.id, db.cf_bp_processes.Find(process.process_id).starting_entity.id);
                // "amount" already exists on root, so the generated name gets a suffix, "amount1".
                Assert.Equal("amount1", members.CreateUniqueMemberName("amount", "number", db.entity.Find(root.id)));
                Assert.Equal(process.process_id, members.GetProcessRoot(amount.id).process_id);
                // The Address default entity for tenant 0 and this process resolves to the entity
                // saved with namespace "0".
                Assert.Equal(address.id, new VarEntityRepository(context).GetDefaultEntity(base_entity.Address, db.cf_tenants.Find(0), db.cf_bp_processes.Find(process.process_id)).id);
                // The entity's references are the members whose entity_associated_id points at it.
                Assert.Equal(amount.id, db.entity.Find(address.id).references.Single().id);
                Assert.Equal(link.id, db.member.Find(amount.id).relationships_on_member_from.Single().id);
                Assert.Equal(link.id, db.entity.Find(root.id).relationships_on_entity_from.Single().id);
                Assert.Equal(link.id, db.entity.Find(address.id).relationships_on_entity_to.Single().id);
            }
        }

        [Fact]
        public void ATaskLeadsToItsSubmissionsArchiveAndAssignees()
        {
            cf_submissions submission;
            cf_form_submissions draft;
            cf_bp_worker_instances worker;
            cf_bp_worker_instance_history history;
            cf_user_snapshot owner, target;
            task_metrics_mapping metric;
            string resumeId = Unique("r");
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                owner = AddSnapshot(db);
                target = AddSnapshot(db);
                // The process, step and instance are saved through navigations from the worker and
                // the submissions. The commit below gives them the ids the history row needs.
                var process = new cf_bp_processes { process_name = Unique("p") };
                var step = new cf_bp_steps { name = "approve", step_type = "userTask", cf_bp_processes = process };
                var instance = new cf_bp_main_instances { cf_bp_processes = process, cf_user_snapshot = owner, title = "t" };
                worker = new cf_bp_worker_instances { cf_bp_main_instances = instance, cf_bp_steps = step };
                submission = new cf_submissions { cf_bp_main_instances = instance, cf_user_snapshot = owner, ip_address = "127.0.0.1", date_created = DateTime.UtcNow };
                draft = new cf_form_submissions { cf_bp_main_instances = instance, cf_user_snapshot = owner, date_created = DateTime.UtcNow, status = SubmissionStatus.Draft };
                db.cf_bp_worker_instances.Add(worker);
                db.cf_submissions.Add(submission);
                db.cf_submissions.Add(draft);
                context.Commit();
                // The history row is set only through id columns, with the Claimed status stored
                // as its string.
                history = new cf_bp_worker_instance_history
                {
                    instance_id = worker.instance_id, step_id = step.step_id, process_id = process.process_id, submission_id = submission.submission_id,
                    actor_snapshot_id = owner.id, target_snapshot_id = target.id, status = RoutingHistoryStatus.Claimed.StatusString(),
                };
                db.cf_bp_worker_instance_history.Add(history);
                // The archive row and the resume row share resumeId, and the resume row points at
                // the draft.
                db.cf_bp_worker_instnc_to_resume_archive.Add(new cf_bp_worker_instnc_to_resume_archive { resume_id = resumeId, worker_instance_id = worker.instance_id, step_id = step.step_id });
                db.cf_bp_worker_instnc_to_resume.Add(new cf_bp_worker_instnc_to_resume { resume_id = resumeId, worker_instance_id = worker.instance_id, step_id = step.step_id, draft_id = draft.submission_id });
                context.Commit();
                metric = new task_metrics_mapping { instance_id = worker.instance_id, step_id = step.step_id, process_id = process.process_id, creation_date = DateTime.UtcNow };
                // The later reads expect this to make the metric's cf_user_snapshot the history's
                // actor and cf_user_snapshot1 its target.
                metric.UpdateTaskMetricByWorkerInstanceHistoryLastAssigned(history);
                db.task_metrics_mapping.Add(metric);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // The lookup by resume id returns the completed submission, not the draft.
                Assert.Equal(submission.submission_id, new WorkerInstanceToResumeArchiveRepository(context).GetFirstCompletedSubmissionFromResumeId(resumeId).submission_id);
                var read = db.cf_bp_worker_instance_history.Find(history.history_id);
                Assert.Equal(submission.submission_id, read.submission.submission_id);
                Assert.Equal(target.id, read.task_target_snapshot.id);
                Assert.Equal(resumeId, db.cf_bp_worker_instances.Find(worker.instance_id).cf_bp_worker_instnc_to_resume_archive.Single().resume_id);
                // The draft was added to the cf_submissions set, so OfType is needed to read it
                // back as a cf_form_submissions.
                Assert.Equal(resumeId, db.cf_submissions.OfType<cf_form_submissions>().Single(s => s.submission_id == draft.submission_id).cf_bp_worker_instnc_to_resume.Single().resume_id);
                var readMetric = db.task_metrics_mapping.Find(metric.id);
                Assert.Equal(owner.id, readMetric.cf_user_snapshot.id);
                Assert.Equal(target.id, readMetric.cf_user_snapshot1.id);
            }
        }

        [Fact]
        public void AFieldValuesAttachmentIsInTheMappingTableTheRetentionQueriesRead()
        {
            var attachment = new cf_bp_attachment_data { file_name = Unique("a") + ".pdf" };
            var data = new cf_bp_data { attribute_id = -1, submission_id = -1, value = attachment.file_name };
            using (var context = NewContext())
            {
                // The attachment is linked only through the data row's collection; the raw query
                // below shows this writes a row in cf_bp_data_attachment_mapping.
                data.cf_bp_attachment_data.Add(attachment);
                context.GetPersistenceContext().cf_bp_data.Add(data);
                context.Commit();
            }

            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                // Reads the mapping table with raw SQL, bypassing the model, so a wrong table or
                // column name in the mapping would fail here.
                Assert.Equal(attachment.attachment_id, db.Database.SqlQuery<int>(
                    "SELECT attachment_id FROM cf_bp_data_attachment_mapping WHERE bp_data_id = @p0", data.bp_data_id).Single());
                Assert.Equal(data.bp_data_id, db.cf_bp_attachment_data.Find(attachment.attachment_id).cf_bp_data.Single().bp_data_id);
            }
        }

        [Fact]
        public void PredictionOptionsSavedForAProcessAreReadFromIt()
        {
            var bp = new cf_business_processes { name = Unique("bp") };
            using (var context = NewContext())
            {
                context.GetPersistenceContext().cf_business_processes.Add(bp);
                context.Commit();
                // The options row is keyed by bp_id, so the process is committed first to get that
                // id.
                context.GetPersistenceContext().prediction_options.Add(new prediction_options { bp_id = bp.bp_id, enable_predictions = true });
                context.Commit();
            }

            using (var context = NewContext())
            {
                Assert.True(context.GetPersistenceContext().cf_business_processes.Find(bp.bp_id).prediction_options.enable_predictions);
            }
        }

        [Fact]
        public void EachUserKeepsTheTaskColumnsShownForAProcess()
        {
            // Two sids with no user rows behind them; the columns are stored per sid and process.
            string first = Unique("S-1-5-"), second = Unique("S-1-5-");
            int bpId;
            using (var context = NewContext())
            {
                var bp = new cf_business_processes { name = Unique("bp") };
                context.GetPersistenceContext().cf_business_processes.Add(bp);
                context.Commit();
                bpId = bp.bp_id;
            }

            using (var context = NewContext())
            {
                var users = new UserRepository(context);
                // Each sid keeps its own list for the same process, and the later reads check that
                // neither list overwrote the other and that their order is kept.
                users.SetTaskShownColumns(first, bpId, new List<string> { "taskName", "dueDate" });
                users.SetTaskShownColumns(second, bpId, new List<string> { "taskName" });
                context.Commit();
            }

            using (var context = NewContext())
            {
                var users = new UserRepository(context);
                Assert.Equal(new[] { "taskName", "dueDate" }, users.GetTaskShownColumns(first, bpId));
                Assert.Equal(new[] { "taskName" }, users.GetTaskShownColumns(second, bpId));
            }
        }
    }
}
