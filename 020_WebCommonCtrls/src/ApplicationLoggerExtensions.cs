namespace WebCommonCtrls
{
    /// <summary>
    /// Holds the process-wide application logger: the event source of the application.
    /// </summary>
    public static class ApplicationLoggerExtensions
    {
        private static IApplicationLogger _Logger;

        public static IApplicationLogger Logger
        {
            get { return _Logger ?? (_Logger = new CymeTixLogger()); }
            set { _Logger = value; }
        }
    }
}
