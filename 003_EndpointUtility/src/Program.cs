/*
 * Entry point that starts the message loop on the single EndpointUtility form.
 */
using System;
using System.Windows.Forms;

namespace EndpointUtility
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new EndpointUtility());
        }
    }
}
