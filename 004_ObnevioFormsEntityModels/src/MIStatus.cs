/*
 * The main instance status as the timer contexts compare it (cf_bp_main_instances.status): STARTED is a running instance.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum MIStatus
    {
        STARTED = (int)RoutingMainInstanceStatus.Running
    }
}
