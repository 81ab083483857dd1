/*
 * Declares the exception-creating calls the server uses, so CymeTixExceptionFactory.Current can be
 * set to another implementation. The overloads differ in which of inner exception, process ids and
 * format arguments they take, and in whether the result is marked for logging.
 */
using System;

namespace Obnevio.Forms.CommonUtils.Exceptions
{
    public interface ICymeTixExceptionFactory
    {
        CymeTixException NewException(FormsErrorCode errorCode, params object[] formatArgs);

        CymeTixException NewException(Exception innerException, FormsErrorCode errorCode, params object[] formatArgs);

        CymeTixException NewException(int? bpId, FormsErrorCode errorCode, params object[] formatArgs);

        CymeTixException NewExceptionToLog(FormsErrorCode errorCode, params object[] formatArgs);

        CymeTixException NewExceptionToLog(Exception innerException, FormsErrorCode errorCode = FormsErrorCode.GenericError, params object[] formatArgs);

        /// <summary>
        /// A bool third argument selects this overload rather than being taken as a format
        /// argument.
        /// </summary>
        CymeTixException NewExceptionToLog(Exception innerException, FormsErrorCode errorCode, bool includeInnerMessage);

        CymeTixException NewExceptionToLog(int? bpId, FormsErrorCode errorCode, params object[] formatArgs);

        CymeTixException NewExceptionToLog(int? instanceId, int? bpId, FormsErrorCode errorCode, params object[] formatArgs);

        /// <summary>
        /// The instance id comes before the bp id, and both are nullable ints, so arguments must be
        /// passed in that order.
        /// </summary>
        CymeTixException NewExceptionToLog(int? instanceId, int? bpId, Exception innerException, FormsErrorCode errorCode, params object[] formatArgs);

        CymeTixException UnexpectedError(string message);

        CymeTixException BadArgument(string argument);

        CymeTixException NewInvalidNumException(string value);

        CymeTixException NewInvalidLogicalValueException(string value);

        CymeTixException NewInvalidParameterValueException();

        CymeTixException NewDivByZeroException(double dividend);

        CymeTixException NewArgCountException(string functionName);
    }
}
