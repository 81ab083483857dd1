/*
 * Chooses BP step preloading: None (0), Processes (1) or StepFormMapping (2).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BpStepPreLoading
    {
        None,
        Processes,
        StepFormMapping,
    }
}
