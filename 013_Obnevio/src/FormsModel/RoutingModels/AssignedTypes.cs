namespace FormsModel.RoutingModels
{
    public enum AssignedTypes
    {
        /// <summary>
        /// Gets the latest record.
        /// </summary>
        /// <remarks>deprecated after V5 April preview, use GetByStep or GetLatest instead</remarks>
        DeprecatedGetLatest = 0,
        /// <summary>
        /// x steps back
        /// </summary>
        GetByStep = 1,
        /// <summary>
        /// Gets the latest record.
        /// </summary>
        GetLatest = 2,
        /// <summary>
        /// Gets the current step.
        /// </summary>
        CurrentStep = 3
    }
}
