namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Fires right before service respond to client with response object
    /// Event for request debugging purpose in Routing Engine
    /// </summary>
    internal delegate void ServiceOperationStartedHandler(object sender, ServiceOperationEventArgs e);
}
