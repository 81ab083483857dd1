/*
 * Produces stack trace text for an exception, for logs or e-mail.
 */
using System;

namespace WebCommonCtrls
{
    public interface IStackTracingService
    {
        string GenerateTrace(Exception exception);

        string GenerateTraceForEmail(Exception exception);
    }
}
