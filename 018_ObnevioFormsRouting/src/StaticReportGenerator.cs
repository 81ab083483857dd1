using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using FormsModel.SharedContracts;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils;
using SharedServices.DataContracts;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Works off the static report requests: those the web application sends (RoutingEngineService.GenerateStaticReport)
    /// and those it wrote as files into ProgramData/SrGenerationTask while the routing engine was down (read at the
    /// start). A request that carries a scheduled e-mail or save to the repository goes on to the scheduled report
    /// generator. The report's snapshot rows are not built here (see the README: 019's static report data is T-SQL).
    /// </summary>
    public static class StaticReportGenerator
    {
        private static BlockingCollection<SrGenerationTask> tasks;
        private static Thread thread;

        public static string TaskFolderPath => Path.Combine(InstallProperty.ProgramDataRootPath, "SrGenerationTask");

        public static void StartSrGenerator()
        {
            tasks = new BlockingCollection<SrGenerationTask>();
            if (Directory.Exists(TaskFolderPath))
            {
                foreach (string file in Directory.GetFiles(TaskFolderPath))
                {
                    CommonHelper.IgnoreExceptions(() =>
                    {
                        tasks.Add(JsonConvert.DeserializeObject<SrGenerationTask>(File.ReadAllText(file)));
                        File.Delete(file);
                    });
                }
            }
            thread = new Thread(Generate) { Name = "StaticReportGenerator", IsBackground = true };
            thread.Start();
            WCFServiceRegistry.ReportSnapshotGenerator = WCFServiceStatus.Running;
            FormsLoggingService.Current.LogInfo("Static report generator thread started successfully.", "Routing engine onStart evt");
        }

        public static void StopSrGenerator()
        {
            tasks?.CompleteAdding();
            WCFServiceRegistry.ReportSnapshotGenerator = WCFServiceStatus.Stopped;
            FormsLoggingService.Current.LogInfo("Static report generator thread stopped successfully.", "Routing engine onStop evt");
        }

        public static void Enqueue(SrGenerationTask task)
        {
            tasks.Add(task);
        }

        private static void Generate()
        {
            foreach (var task in tasks.GetConsumingEnumerable())
            {
                try
                {
                    FormsLoggingService.Current.LogInfo($"Static report {task.srId} of view {task.viewId}, sub view {task.subViewId} requested.", nameof(StaticReportGenerator));
                    var emailTask = task.scheduledEmailTaskParameters;
                    if (emailTask != null && (emailTask.SendEmail || emailTask.SaveToObnevio))
                    {
                        EmailScheduledReportGenerator.QueueScheduledEmailsToBeGenerated(emailTask);
                    }
                }
                catch (Exception ex)
                {
                    FormsLoggingService.Current.LogError(ex.ToString(), nameof(StaticReportGenerator));
                }
            }
        }
    }
}
