namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Exception raised when the requested search does not result in any objects being found.
    /// </summary>
    public class InvalidSearchResultException : System.Exception
    {
        /// <summary>
        /// Initializes the exception
        /// </summary>
        public InvalidSearchResultException()
            : base()
        { }
    }
}
