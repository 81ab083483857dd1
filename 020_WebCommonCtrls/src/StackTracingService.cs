/*
 * Renders an exception and its chain of inner exceptions as plain text capped at 16384 characters,
 * and offers an HTML-encoded e-mail variant built from the same text.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace WebCommonCtrls
{
    public class StackTracingService : IStackTracingService
    {
        private const int _MAX_MESSAGE_LENGTH = 16384;

        public string GenerateTrace(
            Exception exception)
        {
            StringBuilder trace = new StringBuilder();
            trace.AppendLine("Caught exception: " + exception.GetType().ToString());
            // The length check runs before each exception, so one long stack trace can still push
            // past the cap; the cut below enforces it.
            while (exception != null
                    && trace.Length < StackTracingService._MAX_MESSAGE_LENGTH)
            {
                trace.AppendLine("Message: " + exception.Message);
                trace.AppendLine(exception.StackTrace);

                exception = exception.InnerException;

                if (exception != null)
                {
                    trace.AppendLine();
                    trace.AppendLine("Inner exception: " + exception.GetType().ToString());
                }
            }

            int length = Math.Min(
                            trace.Length,
                            StackTracingService._MAX_MESSAGE_LENGTH);

            return trace.ToString(0, length);
        }

        /// <summary>
        /// The same trace, HTML-encoded with a line break tag at each line end, for an e-mail body.
        /// </summary>
        public string GenerateTraceForEmail(
            Exception exception)
        {
            string trace = System.Web.HttpUtility.HtmlEncode(this.GenerateTrace(exception));
            // Line break tags are added after encoding so that the tags themselves are not
            // escaped.
            return trace.Replace(Environment.NewLine, "<br>" + Environment.NewLine);
        }
    }
}
