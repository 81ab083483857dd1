/*
 * Two notification email kinds: process suspended and process terminated.
 */
namespace Obnevio.Forms.Routing
{
    public enum NotificationEmailType
    {
        ProcessSuspendedNotification,
        ProcessTerminatedNotification
    }
}
