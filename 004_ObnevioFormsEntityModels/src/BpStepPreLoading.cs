/*
 * Chooses BP step preloading: None (0, also NONE), Processes (1) or StepFormMapping (2, also INCLUDE_FORM: the step's form).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BpStepPreLoading
    {
        None,
        Processes,
        StepFormMapping,
        NONE = None,
        INCLUDE_FORM = StepFormMapping,
    }
}
