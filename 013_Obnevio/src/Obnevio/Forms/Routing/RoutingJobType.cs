/*
 * Internal enum whose only job type, SetUserTaskPriority, has the value 0.
 */
namespace Obnevio.Forms.Routing
{
    enum RoutingJobType
    {
        SetUserTaskPriority = 0
    }
}
