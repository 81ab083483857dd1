using System;

namespace WebCommonCtrls
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// True once a logger has written the exception (LogKey.AlreadyLogged).
        /// </summary>
        public static bool HasBeenLogged(this Exception error)
        {
            return error.Data[LogKey.AlreadyLogged] is bool logged && logged;
        }
    }
}
