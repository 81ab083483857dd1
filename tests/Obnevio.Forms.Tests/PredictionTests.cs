/*
 * Exercises PredictionServices against the test database. One test renames a saved prediction
 * engine and reads the name back through a second context. The other seeds a step's task history
 * and checks the cached overdue chances, computed first locally and then through a separately
 * started prediction server process. Both tests sign a user in by adding a cf_users row with a
 * role and setting Thread.CurrentPrincipal. Each builds PredictionServices on a WebApiContext
 * whose current user matches that row. The server starts before any database work and is stopped
 * in an outer finally, so it ends even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// 019's PredictionServices: a project trained on the prediction server (stubs/PredictionServer, at the appSetting
    /// PredictionServerUrl) and the cycle-time run, over that server (option UsePredictionServer "1") and locally.
    /// </summary>
    public class PredictionTests
    {
        /// <summary>
        /// Times are UTC and relative to the moment of the call, so HoursAgo(3) is three hours
        /// before now and a negative argument gives a time in the future.
        /// </summary>
        private static DateTime HoursAgo(double hours) => DateTime.UtcNow.AddHours(-hours);

        /// <summary>
        /// Walks up from the test assembly's folder until one holds a stubs folder, then starts the
        /// server executable there. The port comes from the PredictionServerUrl setting and is
        /// passed as the argument. The method blocks until the server's first output line, which
        /// must be "ready".
        /// </summary>
        private static Process StartServer()
        {
            bool mono = Type.GetType("Mono.Runtime") != null;
            string dir = Path.GetDirectoryName(typeof(PredictionTests).Assembly.Location);
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
                dir = Path.GetDirectoryName(dir);
            string exe = Path.Combine(dir, "stubs", "PredictionServer", "bin", "Debug", "PredictionServer.exe");
            string port = new Uri(ConfigurationManager.AppSettings["PredictionServerUrl"]).Port.ToString();
            // Under Mono the executable is launched through the mono command, with its quoted path
            // placed before the port; otherwise it runs directly with the port alone.
            var server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + port)
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
            });
            Assert.Equal("ready", server.StandardOutput.ReadLine());
            return server;
        }

        // A data admin of every process, signed in as the Web API host signs its user in.
        private static cf_users SignInADataAdmin(GeneralEntityContext context, string name)
        {
            var db = context.GetPersistenceContext();
            var user = new cf_users { username = name, displayname = name, sid = "S-1-5-" + Guid.NewGuid().ToString("N"), user_type = UserType.Forms };
            db.cf_users.Add(user);
            // The first commit lets the database assign user_id, which the role row added next
            // needs.
            context.Commit();
            db.cf_users_in_role.Add(new cf_users_in_role { user_id = user.user_id, role_id = 7, bizprocess_applied = -1 });
            context.Commit();
            // The identity carries the new user's name, sid and id, so code that reads the
            // thread's principal sees this user.
            Thread.CurrentPrincipal = new GenericPrincipal(new ObnevioIdentity(user.username, Guid.Empty, user.sid, 0, user.user_id), null);
            return user;
        }

        [Fact]
        public void ASavedProjectKeepsItsNewName()
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                var user = SignInADataAdmin(context, "renamer");
                var engine = new prediction_engines { id = Guid.NewGuid(), type = BaseEngineType.BaseClassification, name = "cycle time",
                    creation_date = DateTime.UtcNow, update_date = DateTime.UtcNow, cf_user_snapshot = user.GetLatestSnapshot() };
                db.prediction_engines.Add(engine);
                context.Commit();

                // The existing engine id is passed as a string, and SaveProject renames that
                // engine to the name argument.
                new PredictionServices(new WebApiContext(context) { CurrentLogonUserStub = new CymeTixUser(context) { SID = user.sid, UserId = user.user_id, DisplayName = user.username } })
                    .SaveProject(engine.id.ToString(), BaseEngineType.BaseClassification, "overdue");

                // A second context reads the row from the database, so the assertion cannot be
                // satisfied by the first context's tracked entity.
                using (var other = TestDatabase.NewContext())
                    Assert.Equal("overdue", other.GetPersistenceContext().prediction_engines.Single(e => e.id == engine.id).name);
            }
        }

        [Fact]
        public void OpenTasksGetTheirOverdueChanceLocallyAndFromTheTrainedServer()
        {
            var server = StartServer();
            try
            {
                using (var context = TestDatabase.NewContext())
                {
                    var db = context.GetPersistenceContext();
                    var user = SignInADataAdmin(context, "predictor");

                    // one step with finished tasks of 2, 4, 10 and 20 hours; two open tasks started 3 hours ago
                    var process = new cf_bp_processes { process_name = "predicted", cf_business_processes = new cf_business_processes { name = "predicted" } };
                    var step = new cf_bp_steps { name = "approve", step_type = "userTask", cf_bp_processes = process };
                    var worker = new cf_bp_worker_instances { cf_bp_steps = step, cf_bp_main_instances = new cf_bp_main_instances { title = "order", cf_bp_processes = process } };
                    db.cf_bp_worker_instances.Add(worker);
                    context.Commit();
                    // Builds a history row for the step. A null ranHours makes the task open
                    // ("Waiting", no finish date); otherwise it finished ranHours after it
                    // started. The due date lies dueInHours after the start. For example,
                    // Task(100, 2, 50) started 100 hours ago, finished 98 hours ago and was due 50
                    // hours ago.
                    cf_bp_worker_instance_history Task(double startedHoursAgo, double? ranHours, double dueInHours) => new cf_bp_worker_instance_history
                    {
                        process_id = step.process_id, cf_bp_steps = step, cf_bp_worker_instances = worker, status = ranHours == null ? "Waiting" : "Completed",
                        start_date = HoursAgo(startedHoursAgo), finish_date = ranHours == null ? (DateTime?)null : HoursAgo(startedHoursAgo - ranHours.Value),
                        due_date = HoursAgo(startedHoursAgo - dueInHours)
                    };
                    // All four finished tasks started 100 hours ago and were due 50 hours later,
                    // so only their run times of 2, 4, 10 and 20 hours differ.
                    var finished = new[] { 2, 4, 10, 20 }.Select(h => Task(100, h, 50)).ToList();
                    // Both open tasks have already run 3 hours; soon is due 5 hours from now and
                    // late 27 hours from now.
                    var soon = Task(3, null, 8);
                    var late = Task(3, null, 30);
                    db.cf_bp_worker_instance_history.AddRange(finished.Concat(new[] { soon, late }));
                    context.Commit();

                    // Each PredictionServices gets a current user built from the signed-in user's
                    // sid, id and name, on whatever context is passed in.
                    PredictionServices Services(IEntityContext request) => new PredictionServices(new WebApiContext(request)
                    {
                        CurrentLogonUserStub = new CymeTixUser(request) { SID = user.sid, UserId = user.user_id, DisplayName = user.username }
                    });
                    // the prediction options dispose their request's context (a request of their own, as the host makes one)
                    void SetOptions(bool enable)
                    {
                        using (var request = TestDatabase.NewContext())
                            Services(request).SetPredictionOptions(process.bp_id.Value, "{\"enablePredictions\":" + (enable ? "true" : "false") + ",\"excludeWeekends\":false}");
                    }
                    var services = Services(context);
                    SetOptions(true);
                    // Reads the cached chance for the task's history row straight from the table,
                    // for the row computed without weekend exclusion, matching the excludeWeekends
                    // false option set above.
                    decimal Chance(cf_bp_worker_instance_history task) => db.Database.SqlQuery<decimal>(
                        "SELECT overdue_chance FROM cached_overdue_predictions WHERE history_id = @p0 AND exclude_weekends = 0", task.history_id).Single();

                    try
                    {
                        // locally: of the finished tasks that ran 3 hours (4, 10, 20), those that ran over 3 + 5 (10, 20), and over 3 + 27 (none)
                        new OptionRepository(context).SetFormsOptions(OptionKeys.UsePredictionServer, "0");
                        services.RunCycleTimePrediction();
                        // Two of the three qualifying tasks ran over, and 2/3 is stored rounded to
                        // 0.67.
                        Assert.Equal(0.67m, Chance(soon));
                        Assert.Equal(0m, Chance(late));

                        // the server: a project trained on the step's cycle times predicts 12 hours, more than 8, less than 30
                        string engineId = services.SaveProject(null, BaseEngineType.BaseClassification, "cycle time").EngineId;
                        // Five samples for the step are sent; the asserted prediction of 12 equals
                        // their mean, (2 + 4 + 10 + 20 + 24) / 5.
                        services.SendTrainingData(engineId, "[" + string.Join(",", new[] { 2, 4, 10, 20, 24 }.Select(h =>
                            $"{{\"processId\":{step.process_id},\"stepId\":{step.step_id},\"value\":{h}}}")) + "]");
                        services.Train(engineId);
                        Assert.Equal(12, services.GetPrediction(engineId, $"{{\"processId\":{step.process_id},\"stepId\":{step.step_id}}}").Value);
                        // With the option at "1" the same run takes its cycle time from the
                        // server.
                        new OptionRepository(context).SetFormsOptions(OptionKeys.UsePredictionServer, "1");
                        services.RunCycleTimePrediction();
                        Assert.Equal(1m, Chance(soon));
                        Assert.Equal(0m, Chance(late));
                    }
                    finally
                    {
                        // Predictions and the server option are turned back off here even when an
                        // assertion above failed, since both live in the shared database.
                        SetOptions(false);
                        new OptionRepository(context).SetFormsOptions(OptionKeys.UsePredictionServer, "0");
                    }
                }
            }
            finally
            {
                // Closing standard input and waiting up to 10 seconds lets the server end on its
                // own; Kill runs only if it has not exited by then.
                server.StandardInput.Close();
                if (!server.WaitForExit(10000))
                    server.Kill();
            }
        }
    }
}
