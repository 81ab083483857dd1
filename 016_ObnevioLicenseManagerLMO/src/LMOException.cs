using System;

namespace Obnevio.LicenseManager.LMO
{
    /// <summary>
    /// Exception raised for a failure the license server reports; ErrorCode is the server's code.
    /// </summary>
    public class LMOException : Exception
    {
        public LMOException(int errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public LMOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The server's error code, or 0 when the failure carried none.
        /// </summary>
        public int ErrorCode { get; private set; }
    }
}
