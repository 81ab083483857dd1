/*
 * Builds log text from an error template with code and name, or from an exception.
 */
using System;

namespace WebCommonCtrls
{
    public interface ILogMessageFormattingService
    {
        string FormatErrorMessage(string errorMessage, int errorCode, string errorName, params object[] formatArgs);

        string CreateLogMessage(Exception error);
    }
}
