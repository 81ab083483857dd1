namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Encapsulates a single import of a user or group.
    /// </summary>
    public class UserImportResult
    {
        private LicenseManagerService.UserImportResult m_Result;

        internal UserImportResult(LicenseManagerService.UserImportResult result)
        {
            m_Result = result;
        }

        /// <summary>
        /// Gets the SID of the user that was imported
        /// </summary>
        public string SID { get { return m_Result.SID; } }
        /// <summary>
        /// Gets the name of the user that was imported
        /// </summary>
        public string Name { get { return m_Result.Name; } }
        /// <summary>
        /// Gets the error for this particular import.
        /// </summary>
        public string Error { get { return m_Result.Error; } }
    }
}
