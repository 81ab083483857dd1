namespace FormsConfig.Infrastructure
{
    public static class CommitStatusConvertor
    {
        /// <summary>
        /// The warnings of a saved change as the page shows them: the names of the flags set, or NoWarning.
        /// </summary>
        public static string ConvertStatusToString(ConfigChangeCommitStatus status) => status.ToString();
    }
}
