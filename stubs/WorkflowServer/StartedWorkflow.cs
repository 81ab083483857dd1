/*
 * Stand-in for the Workflow server: one workflow that was started on it.
 */
using System;

namespace WorkflowServer
{
    public class StartedWorkflow
    {
        public string InstanceId { get; set; }

        public string WorkflowName { get; set; }

        /// <summary>The JSON body of the start request (the Forms instance's form data).</summary>
        public string FormData { get; set; }

        public string SecretKey { get; set; }

        public DateTime StartedAt { get; set; }
    }
}
