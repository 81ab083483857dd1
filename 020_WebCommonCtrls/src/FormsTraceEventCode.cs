/*
 * Trace event codes marking where a method is entered and exited.
 */
namespace WebCommonCtrls
{
    public enum FormsTraceEventCode
    {
        MethodEnter = 1,
        MethodExit = 2
    }
}
