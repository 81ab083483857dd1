/*
 * Drives one routed process through a two-approver user task against the test database and checks
 * each stage from a fresh context. The first test designs start, approve and end, starts an
 * instance and reads its one resume row. Separate contexts then check a refused direct approval, a
 * claim, and the state after submission, so each check reads what the previous block saved rather
 * than entities it already had loaded. The second test checks that a direct approval naming a
 * random resume id is refused with the same error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FormsModel.DomainServices;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A task of two approvers in a run instance: a user it is not shown to is refused a direct approval
    /// (ApprovalPreCheckService), one approver claims it (UserTaskService), and submitting its form completes it:
    /// the task row goes to the archive with the submission and the instance goes on to its end.
    /// </summary>
    public class UserTaskServiceTests
    {
        [Fact]
        public void ATaskIsRefusedToAUserItIsNotShownToClaimedByAnApproverAndCompletedByItsSubmission()
        {
            // Three separate users: the first two are listed as approvers by sid, and the third is
            // on no list and is the user the task is refused to.
            var first = RoutedProcess.AddUser();
            var second = RoutedProcess.AddUser();
            var outsider = RoutedProcess.AddUser();
            var process = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["approve"] = new UserTask
                {
                    Name = "approve", SubmitButtonSelected = true, SubmitButtonText = "Submit", AllowDirectApproval = true,
                    ApproverList = new List<RoutingParticipant> { new RoutingParticipant { Type = "u", Value = first.sid }, new RoutingParticipant { Type = "u", Value = second.sid } },
                },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "approve"), ("approve", "end"));
            // Starting with value "10" creates the instance, and because start flows straight to
            // approve, it leaves a worker waiting at the user task.
            int instanceId = process.Start("10");

            string resumeId;
            int workerId;
            using (var context = TestDatabase.NewContext())
            {
                // Single fails the test unless routing created exactly one resume row for this
                // instance; its ids are kept for the later contexts.
                var task = context.GetPersistenceContext().cf_bp_worker_instnc_to_resume.Single(r => r.cf_bp_worker_instances.bp_instance_id == instanceId);
                (resumeId, workerId) = (task.resume_id, task.worker_instance_id);
                // No owner yet, so the task is offered to both approvers until one claims it.
                Assert.Null(task.task_owner_snapshot);

                var refusal = Assert.Throws<CymeTixException>(() => new ApprovalPreCheckService(context,
                    new DirectApprovalItem { ResumeId = resumeId, Action = "Submit", User = context.GetPersistenceContext().cf_users.Find(outsider.user_id).GetLatestSnapshot() })
                    .CompleteDirectApproval());
                // The error code is read from the inner exception, not from the outer exception
                // that is thrown.
                Assert.Equal(FormsErrorCode.AccessDenied, refusal.InnerException.GetErrorCode());
            }

            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var task = db.cf_bp_worker_instnc_to_resume.Find(resumeId);
                Assert.Null(task.task_owner_snapshot);
                // This block calls no Commit, yet the next block reads the claim from a new
                // context, so ClaimTask must save the claim itself.
                new UserTaskService(context).ClaimTask(task, db.cf_users.Find(first.user_id), null, "mine");
            }

            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var task = db.cf_bp_worker_instnc_to_resume.Find(resumeId);
                Assert.Equal(WorkerInstanceToResumeStatus.ClaimTask, task.status);
                Assert.Equal(first.user_id, task.task_owner_snapshot.user_id);
                // The claim also lands in the worker's history with the claiming actor and the
                // comment "mine".
                Assert.Contains(db.cf_bp_worker_instance_history.Where(h => h.instance_id == workerId).ToList(),
                    h => h.IsStatus(RoutingHistoryStatus.Claimed.StatusString()) && h.actor_snapshot.user_id == first.user_id && h.assigned_comment == "mine");
            }

            // Submitting as the claimer with value "20" completes the task outside any context
            // opened here.
            process.SubmitTask(workerId, first.user_id, "20");
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                // After submission the live resume row is gone and exactly one archived copy
                // remains, linked to the submission that holds "20".
                Assert.Null(db.cf_bp_worker_instnc_to_resume.Find(resumeId));
                var archived = db.cf_bp_worker_instnc_to_resume_archive.Single(a => a.resume_id == resumeId);
                Assert.Equal(WorkerResumeArchiveReason.InstanceCompleted, archived.archive_reason);
                Assert.Equal("20", archived.cf_submissions.cf_bp_data.Single().value);
                // The main instance status is expected to read 2 once the flow has passed from
                // approve to end.
                Assert.Equal(2, db.cf_bp_main_instances.Find(instanceId).status);
            }
        }

        [Fact]
        public void ADirectApprovalOfATaskThatDoesNotExistIsRefused()
        {
            var user = RoutedProcess.AddUser();
            using (var context = TestDatabase.NewContext())
            {
                // A fresh GUID matches no resume row, yet the refusal carries AccessDenied, the
                // same code as the outsider case, so this code alone does not tell a missing task
                // from one not shown to the user.
                var refusal = Assert.Throws<CymeTixException>(() => new ApprovalPreCheckService(context,
                    new DirectApprovalItem { ResumeId = Guid.NewGuid().ToString(), Action = "Submit", User = context.GetPersistenceContext().cf_users.Find(user.user_id).GetLatestSnapshot() })
                    .CompleteDirectApproval());
                Assert.Equal(FormsErrorCode.AccessDenied, refusal.InnerException.GetErrorCode());
            }
        }
    }
}
