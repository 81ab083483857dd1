/*
 * A task's priority as stored (cf_bp_worker_instances.current_priority): the highest of the user task's active
 * priorities that apply, 0 when none does.
 */
namespace Obnevio.Forms.EntityModels
{
    using FormsResource.Properties;

    public enum Priority
    {
        NotSet = 0,
        Medium = 1,
        High = 2,
        Urgent = 3
    }

    public static class PriorityExtension
    {
        public static string AsDisplayString(this Priority priority)
        {
            switch (priority)
            {
                case Priority.Medium:
                    return Resources.STR_PRIORITY_MEDIUM;
                case Priority.High:
                    return Resources.STR_PRIORITY_HIGH;
                case Priority.Urgent:
                    return Resources.STR_PRIORITY_URGENT;
                default:
                    return Resources.STR_PRIORITY_NO_PRIORITY;
            }
        }
    }
}
