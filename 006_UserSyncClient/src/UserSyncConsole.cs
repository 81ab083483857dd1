/*
 * Starts an automatic user sync through a routing-engine service proxy, then redraws a progress
 * report until the service stops reporting Syncing. The static quiet and sleepTime fields are set
 * by ParseArgs and then read by Main and Synchronize. Unless quiet, Main refuses to start when a
 * sync is already running, and waits for Enter before exiting.
 */
using System;

namespace UserSyncClient
{
    class UserSyncConsole
    {
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern IntPtr GetConsoleWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        private const int SW_HIDE = 0;
        private const int SW_SHOW = 5;

        private static bool quiet = false;
        /// <summary>
        /// Milliseconds between status polls in Synchronize. The -t switch replaces it, and 0 is
        /// accepted, which makes the poll loop redraw without pausing.
        /// </summary>
        private static int sleepTime = 5000;

        private const string ARG_QUIET = "-q";
        private const string ARG_TIME = "-t";

        private static void ParseArgs(string[] args)
        {
            for (int i = 0; i < args.Length; ++i)
            {
                switch (args[i])
                {
                    // Quiet option, don't show window
                    case UserSyncConsole.ARG_QUIET:
                        quiet = true;
                        break;

                    // Interval for checking status of sync (milliseconds)
                    case UserSyncConsole.ARG_TIME:
                        // The value is read by advancing i, so the loop skips it. When -t is the
                        // last argument the index runs past the array, and Main reports the
                        // resulting IndexOutOfRangeException with the same invalid-time message.
                        if (!int.TryParse(args[++i], out sleepTime) || sleepTime < 0 || sleepTime > int.MaxValue)
                        {
                            throw new ArgumentException(string.Format(FormsResource.Properties.Resources.ERR_INVALID_TIME_PARAM, int.MaxValue));
                        }
                        break;

                    default:
                        // Any unrecognised argument stops parsing, but switches already seen stay
                        // in effect, so an earlier -q still suppresses the final ReadLine.
                        throw new ArgumentException(string.Format(FormsResource.Properties.Resources.ERR_INVALID_PARAM, args[i]));
                }
            }
            return;
        }
        private static void UpdateStatus(FormsModel.SharedContracts.IRoutingEngineServiceProxy res, bool done)
        {
            Obnevio.Forms.DataObjects.UserSyncReport report = res.GetSyncReport();
            Console.Clear();

            if (done)
            {
                Console.WriteLine(FormsResource.Properties.Resources.STR_USER_SYNC_COMPLETE);
            }
            else
            {
                Console.WriteLine(FormsResource.Properties.Resources.STR_USR_SYNC_IN_PROGRESS);
            }
            Console.WriteLine("");
            // The plural resource is chosen only for counts above one: a count of 2 uses
            // STR_NM_USRS_ADD, while 1 and 0 both use STR_NM_USR_ADD.
            Console.WriteLine(string.Format((report.NmUsrsAdd > 1) ? FormsResource.Properties.Resources.STR_NM_USRS_ADD : FormsResource.Properties.Resources.STR_NM_USR_ADD, report.NmUsrsAdd));
            Console.WriteLine(string.Format((report.NmUsrsMod > 1) ? FormsResource.Properties.Resources.STR_NM_USRS_MOD : FormsResource.Properties.Resources.STR_NM_USR_MOD, report.NmUsrsMod));
            Console.WriteLine(string.Format((report.ParticAdd > 1) ? FormsResource.Properties.Resources.STR_PRTS_ADD : FormsResource.Properties.Resources.STR_PRT_ADD, report.ParticAdd));
            Console.WriteLine(string.Format((report.ParticMod > 1) ? FormsResource.Properties.Resources.STR_PRTS_MOD : FormsResource.Properties.Resources.STR_PRT_MOD, report.ParticMod));
            Console.WriteLine("");

            if (done)
            {
                Console.Write(FormsResource.Properties.Resources.STR_PRESS_ENTER_TO_EXIT);
            }
            else
            {
                Console.Write(FormsResource.Properties.Resources.STR_SYNCING_DOTS);
            }
        }
        private static void Synchronize(FormsModel.SharedContracts.IRoutingEngineServiceProxy res)
        {
            Console.WriteLine(FormsResource.Properties.Resources.STR_USR_SYNC_IN_PROGRESS);
            Console.WriteLine("");

            res.ManualSyncUsersIgnoreStatus(Obnevio.Forms.DataObjects.SyncUserType.Auto);
            

            // We can't call GetSyncStatus immediately after ManualSyncUserIgnoreStatus due to a race condition on a fast method
            System.Threading.Thread.Sleep(3000);
            bool done = false;

            // Update Console status while working
            while (res.GetSyncStatus() == Obnevio.Forms.DataObjects.SyncStatus.Syncing)
            {
                UpdateStatus(res, done);
                System.Threading.Thread.Sleep(sleepTime);
            }

            done = true;
            // The final redraw shows the completion text and the Enter prompt that Main's closing
            // ReadLine answers.
            UpdateStatus(res, done);
        }
        static void Main(string[] args)
        {
            Console.Clear();
            try
            {
                ParseArgs(args);
                var res = new FormsModel.SharedContracts.RoutingEngineServiceProxy();

                // Quiet mode hides the window and skips the already-running check, going straight
                // to Synchronize.
                if (quiet)
                {
                    // Hide the console window
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT) // elsewhere there is none to hide, nor kernel32 and user32
                        ShowWindow(GetConsoleWindow(), SW_HIDE);
                }
                else if (res.GetSyncStatus() == Obnevio.Forms.DataObjects.SyncStatus.Syncing)
                {
                    // A running sync is not restarted; after Enter, Main returns before reaching
                    // the closing ReadLine.
                    Console.Write(FormsResource.Properties.Resources.STR_USER_SYNC_ALREADY_IN_PROGRESS);
                    Console.ReadLine();
                    return;
                }

                Synchronize(res);
            }
            catch (IndexOutOfRangeException)
            {
                Console.Write(string.Format(FormsResource.Properties.Resources.ERR_INVALID_TIME_PARAM, int.MaxValue));
            }
            catch (Exception ex)
            {
                Console.Write(ex.Message);
            }

            // In quiet mode the program exits as soon as the sync finishes or fails.
            if (!quiet)
            {
                Console.ReadLine();
            }
        }
    }
}
