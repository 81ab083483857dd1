using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A process designed as the designer saves it (each step's definition_json as the step model serializes itself,
    /// its flows as transitions) with a number variable "amount", and its instances run in process by the routing
    /// dispatcher (018): a submission of the start form starts one, a task's form submitted by its user resumes it.
    /// </summary>
    internal class RoutedProcess
    {
        public int ProcessId, AmountAttributeId, AmountMemberId, InitiatorId, FormId;
        public Dictionary<string, int> Steps = new Dictionary<string, int>();

        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 10);

        public static cf_users AddUser(string email = null)
        {
            using (var context = TestDatabase.NewContext())
            {
                string sid = Unique("S-1-5-");
                var user = new cf_users { username = sid, displayname = sid, sid = sid, email = email, is_activated = 1, user_type = UserType.LocalUser };
                context.GetPersistenceContext().cf_users.Add(user);
                context.Commit();
                user.GetLatestSnapshot();
                context.Commit();
                return user;
            }
        }

        /// <summary>The steps (name -> model, made once the process, its form and variable exist) are numbered 1.. in the process, as the designer numbers them,
        /// and saved through the model (CreateRoutingObjectInDb), then their definition_json written again; flows are (source, target).</summary>
        public static RoutedProcess Design(Func<RoutedProcess, Dictionary<string, FlowObject>> design, params (string source, string target)[] flows)
        {
            return Design(new RoutedProcess(), design, flows.Select(f => (f.source, f.target, (string)null, false)).ToArray());
        }

        /// <summary>As above, into a design of the caller's; flows are (source, target, condition, default).</summary>
        public static T Design<T>(T routed, Func<T, Dictionary<string, FlowObject>> design, params (string source, string target, string condition, bool isDefault)[] flows)
            where T : RoutedProcess
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                new OptionRepository(context).SetFormsOptions(OptionKeys.FormsHost, "http://127.0.0.1/forms", false);
                var repo = new BusinessProcessRepository(context);
                var initiator = db.cf_users.Find(AddUser().user_id);
                var process = repo.Create(repo.Create(Unique("bp"), "routing", initiator, false), Unique("process"), initiator.sid, true, 0);
                process.tz_setting = "UTC";
                var form = new cf_forms { name = "request", title = "Request" };
                process.cf_forms = new List<cf_forms> { form };
                var amount = new member { name = "amount", display_name = "amount", member_type_id = (int)primitive_type.number };
                db.member.Add(amount);
                context.Commit();
                var variable = new cf_bp_dataset { attribute_name = "amount", attribute_type = "number", member = amount, member_path = amount.id.ToString(), cf_bp_processes = process, is_deleted = 0 };
                db.cf_bp_dataset.Add(variable);
                context.Commit();
                (routed.ProcessId, routed.AmountAttributeId, routed.AmountMemberId, routed.InitiatorId, routed.FormId) = (process.process_id, variable.attribute_id, amount.id, initiator.user_id, form.form_id);

                var steps = design(routed);
                int stepId = 0;
                foreach (var step in steps.Values)
                {
                    step.StepId = ++stepId;
                    step._AppContext = context;
                    step.ProcessId = process.process_id;
                    if (step is UserTask task)
                    {
                        task.FormId = form.form_id;
                    }
                    step.CreateRoutingObjectInDb();
                }
                context.Commit();
                foreach (var step in steps)
                {
                    var row = db.cf_bp_steps.Single(s => s.process_id == process.process_id && s.name == step.Key);
                    step.Value.StepId = routed.Steps[step.Key] = row.step_id;
                    row.definition_json = step.Value.SerializeRoutingObject();
                }
                foreach (var (source, target, condition, isDefault) in flows)
                {
                    new SequenceFlow(context, process.process_id, routed.Steps[source], routed.Steps[target]) { Name = source + "-" + target, ConditionExpression = condition, IsDefault = isDefault }
                        .CreateRoutingObjectInDb();
                }
                context.Commit();
            }
            return routed;
        }

        public SubmissionDataSet Submission(int userId, string amount)
        {
            return new SubmissionDataSet
            {
                HeaderData = new SubmissionHeaderData { UserId = userId, Action = "Submit", SubmissionUniqueId = Guid.NewGuid().ToString(), TypeofSubmission = TypeofSubmission.Form, IpAddress = "127.0.0.1" },
                AttributeDataSet = amount == null ? new SubmissionAttributeData[0] : new[] { new SubmissionAttributeData { AttributeId = AmountAttributeId, MemberPath = AmountMemberId.ToString(), Value = amount, Type = "number" } }
            };
        }

        /// <summary>Starts an instance with the initiator's submission; returns its main instance id.</summary>
        public int Start(string amount)
        {
            using (var context = new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = InitiatorId })
            {
                new RoutingDispatcher(context).RunProcess(0, ProcessId, 0, Submission(InitiatorId, amount));
            }
            using (var context = TestDatabase.NewContext())
            {
                return context.GetPersistenceContext().cf_bp_main_instances.Where(m => m.process_id == ProcessId).Max(m => m.bp_instance_id);
            }
        }

        /// <summary>The user submits the task's form: the dispatcher resumes the task's worker instance.</summary>
        public void SubmitTask(int workerInstanceId, int userId, string amount)
        {
            using (var context = new RoutingEngineAppContext(new CymeTixEntities()) { CurrentLogonFormUser = userId })
            {
                var worker = cf_bp_worker_instances.GetProcessWorkerInstanceById(context, workerInstanceId);
                new RoutingDispatcher(context).RunProcess(0, worker.instance_id, 0, Submission(userId, amount), worker.bp_instance_id, 0, false, null);
            }
        }
    }
}
