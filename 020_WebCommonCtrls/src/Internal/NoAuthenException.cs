using System;

namespace WebCommonCtrls.Internal
{
    /// <summary>
    /// Thrown when there is no signed-in user to act for.
    /// </summary>
    [Serializable]
    public class NoAuthenException : Exception
    {
        public NoAuthenException(string message)
            : base(string.IsNullOrEmpty(message) ? "No user is signed in." : message)
        {
        }
    }
}
