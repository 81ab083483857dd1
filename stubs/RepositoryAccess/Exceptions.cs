/*
 * Stand-in for the repository client SDK's exceptions (not served).
 */
using System;

namespace Obnevio.RepositoryAccess
{
    public class ObnevioRepositoryException : Exception
    {
        public int ErrorCode { get; private set; }

        public ObnevioRepositoryException(int errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }
    }

    /// <summary>The account is refused, or may not do what it asked.</summary>
    public class AccessDeniedException : ObnevioRepositoryException
    {
        public AccessDeniedException(string message) : base(9013, message)
        {
        }
    }

    /// <summary>The server or the repository can't be reached.</summary>
    public class NoConnectionException : ObnevioRepositoryException
    {
        public NoConnectionException(string message) : base(9005, message)
        {
        }
    }
}

namespace Obnevio.HttpClient
{
    /// <summary>Stand-in for the SDK's HTTP transport error; the store on disk raises none.</summary>
    public class HttpException : Exception
    {
        public HttpException(string message) : base(message)
        {
        }
    }
}
