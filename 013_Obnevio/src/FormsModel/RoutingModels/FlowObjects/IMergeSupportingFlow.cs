using Obnevio.Forms.Routing;


namespace FormsModel.RoutingModels.FlowObjects
{
    /// <summary>
    /// base interface for flows when need merge is required
    /// </summary>
    public interface IMergeSupportingFlow
    {
        int PreviousStepId { get; set; }
        GatewayDirection GatewayDirection { get; set; }
    }
}
