/*
 * Maps a FormsServiceType value to a new host object derived from FormsServiceHostBase. The caller
 * then starts and stops the returned host.
 */
using System.Diagnostics.CodeAnalysis;
using Obnevio.Forms.Service.FormsServiceHosts;

namespace Obnevio.Forms.Service
{
    internal enum FormsServiceType
    {
        RoutingService,
        AutoTriggerService,
        FormExportService,
        FormGenerationService,
        FormSubmissionService,
        LookupService,
        AttachmentTransferService,
        InstanceProcessingService,
    }
    
    [SuppressMessage("Microsoft.ReliabilityApi", "CA2000:DisposeObjectsBeforeLosingScope")]
    internal static class FormsServiceHostFactory
    {
        static internal FormsServiceHostBase CreateService(FormsServiceType serviceType)
        {
            // Values with no case below, such as FormGenerationService and FormSubmissionService,
            // leave this null and the method returns null. Callers must check the result before
            // calling StartService.
            FormsServiceHostBase serviceHost = null;
            switch (serviceType)
            {
                // Each call creates a fresh host, so asking twice for the same type yields two
                // independent hosts with separate threads and ServiceHost instances.
                case FormsServiceType.RoutingService:
                    serviceHost = new RoutingServiceHost();
                    break;
                case FormsServiceType.AutoTriggerService:
                    serviceHost = new AutoTriggerServiceHost();
                    break;
                case FormsServiceType.FormExportService:
                    serviceHost = new FormExportServiceHost();
                    break;
                case FormsServiceType.AttachmentTransferService:
                    serviceHost = new AttachmentTransferServiceHost();
                    break;
                case FormsServiceType.InstanceProcessingService:
                    serviceHost = new InstanceProcessingServiceHost();
                    break;
                case FormsServiceType.LookupService:
                    serviceHost = new FormsServiceHosts.LookupServiceHost();
                    break;
            }
            return serviceHost;
        }
    }
}
