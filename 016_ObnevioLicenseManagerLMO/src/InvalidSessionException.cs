using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Exception raised when the session is not valid for the requested operation.
    /// </summary>
    public class InvalidSessionException : Exception
    {
        /// <summary>
        /// Initializes the exception
        /// </summary>
        public InvalidSessionException()
            : base()
        { }
    }
}
