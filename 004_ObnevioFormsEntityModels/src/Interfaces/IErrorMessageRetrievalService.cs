/*
 * Declares a lookup from a FormsErrorCode to the message text for it, with or without a
 * CultureInfo argument, and to the HTTP status code that goes with it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using System.Globalization;

namespace Obnevio.Forms.EntityModels.Interfaces
{
    public interface IErrorMessageRetrievalService
    {
        string GetErrorMessage(FormsErrorCode errorCode);

        string GetErrorMessage(FormsErrorCode errorCode, CultureInfo cultureInfo);

        int GetHttpStatusCode(FormsErrorCode errorCode);
    }
}
