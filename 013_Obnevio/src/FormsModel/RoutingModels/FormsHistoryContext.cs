using System;

namespace FormsModel.RoutingModels
{
    /// <summary>
    /// Represents the base context used to view the history of an instance or submission.
    ///
    /// Note: FormsHistoryContext contains properties to identify a submission or instance.
    /// Child classes of FormsHistoryContext may be used to differentiate on the source and filtering criteria.
    /// </summary>
    [Serializable]
    public abstract class FormsHistoryContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormsHistoryContext" /> class.
        /// </summary>
        protected FormsHistoryContext()
        {
        }
    }
}
