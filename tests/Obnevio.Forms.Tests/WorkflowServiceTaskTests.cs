/*
 * Runs a process whose middle step is a service task that starts a workflow on a local
 * WorkflowServerHost, then checks both sides. A workflow_server row is committed first so the
 * service can refer to it by id. The host is started before the process, so the start request has
 * a listener. The test then compares what the host recorded with the waiting history row the step
 * left.
 */
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using WorkflowServer;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// A service task that starts a workflow (LFWorkflowService) on the Workflow server of a workflow_server row: the
    /// stand-in server on 127.0.0.1 records the start, and the step waits on the started workflow's id and secret key.
    /// </summary>
    public class WorkflowServiceTaskTests
    {
        /// <summary>
        /// The same port goes into the workflow_server host string and the listener, and the two
        /// must match for the start request to arrive.
        /// </summary>
        private const int WorkflowPort = 15451;

        [Fact]
        public void AServiceTaskStartsItsWorkflowWithTheInstanceDataAndWaitsForIt()
        {
            int serverId;
            using (var context = TestDatabase.NewContext())
            {
                var server = new workflow_server { workflow_host = "127.0.0.1:" + WorkflowPort };
                context.GetPersistenceContext().workflow_server.Add(server);
                context.Commit();
                serverId = server.id;
            }
            var process = RoutedProcess.Design(p => new Dictionary<string, FlowObject>
            {
                ["start"] = new StartEvent { Name = "start", SubType = "none" },
                ["workflow"] = new ServiceTask { Name = "workflow", Service = new LFWorkflowService { WorkflowHostId = serverId, WorkflowHostName = "local", WorkflowName = "Pay invoice" } },
                ["end"] = new EndEvent { Name = "end", SubType = "none" },
            }, ("start", "workflow"), ("workflow", "end"));

            // The using block disposes the listener after the assertions, even when one of them
            // fails.
            using (var server = new WorkflowServerHost("127.0.0.1", WorkflowPort))
            {
                server.Start();
                int instanceId = process.Start("75");

                // Single requires that starting the process sent exactly one start request.
                var started = server.Started.Single();
                Assert.Equal("Pay invoice", started.WorkflowName);
                Assert.Contains($"\"bpInstanceId\":\"{instanceId}\"", started.FormData);
                using (var context = TestDatabase.NewContext())
                {
                    var db = context.GetPersistenceContext();
                    // Finds the workflow step's row by process and name, then the one history row
                    // for this instance at that step.
                    var history = db.cf_bp_worker_instance_history.Single(h => h.cf_bp_worker_instances.bp_instance_id == instanceId && h.step_id == db.cf_bp_steps.FirstOrDefault(s => s.process_id == process.ProcessId && s.name == "workflow").step_id);
                    Assert.True(history.IsStatus(RoutingHistoryStatus.waiting.StatusString()));
                    // The step keeps the started workflow's instance id and secret key in
                    // external_op and external_op_data1 while it waits on it.
                    Assert.Equal(started.InstanceId, history.external_op);
                    Assert.Equal(started.SecretKey, history.external_op_data1);
                    // Status stays at 1 because the instance is still waiting at the workflow step
                    // and has not reached end.
                    Assert.Equal(1, db.cf_bp_main_instances.Find(instanceId).status);
                }
            }
        }
    }
}
