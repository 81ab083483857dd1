/*
 * Stand-in for the Workflow server that 013's LFWorkflowService starts workflows on (the Workflow
 * product is not rebuilt): a console host of WorkflowServerHost. Its host and port come from App.config
 * (appSettings); a port given as the first argument takes the setting's place. It prints "ready" once
 * it listens, then one line for each started workflow, and runs until its input closes.
 */
using System;
using System.Configuration;

namespace WorkflowServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"]);
            using (var server = new WorkflowServerHost(ConfigurationManager.AppSettings["Host"], port))
            {
                server.WorkflowStarted += started => Console.WriteLine($"started {started.InstanceId} {started.WorkflowName} {started.FormData}");
                server.Start();
                Console.WriteLine("ready");
                Console.In.ReadToEnd();
            }
            return 0;
        }
    }
}
