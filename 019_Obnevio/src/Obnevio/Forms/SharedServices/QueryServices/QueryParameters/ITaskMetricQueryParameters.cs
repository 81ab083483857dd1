/*
 * Declares task metric query parameters: a task metric filter and a TaskRetrievalMode such as a
 * drilldown or monitoring.
 */
using Obnevio.Forms.EntityModels.DataModels;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface ITaskMetricQueryParameters : IApiQueryParameters
    {
        EntityModels.DataModels.TaskMetricFilter Filter { get; }
        TaskRetrievalMode RetrievalMode { get; }
    }
}
