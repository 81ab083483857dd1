/*
 * Which parts of a process instance a query loads with it; the values combine.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    [Flags]
    public enum InstancePreloadingMode
    {
        none = 0,
        Extract_RoutingXml = 1,
        Instance_Processes_StartingEntity = 2,
        Instance = 4,
        Submission = 8,
        BPVariable = 16,
        Steps = 32,
        Data = 64,
        Process = 128,
        Dataset = 256
    }
}
