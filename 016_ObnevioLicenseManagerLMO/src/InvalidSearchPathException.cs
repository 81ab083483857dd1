namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Exception raised when the operation was called with an invalid search path.
    /// </summary>
    public class InvalidSearchPathException : System.Exception
    {
        /// <summary>
        /// Initializes the exception
        /// </summary>
        public InvalidSearchPathException()
            : base()
        { }
    }
}
