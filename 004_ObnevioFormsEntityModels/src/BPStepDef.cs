/*
 * A step definition of a business process, as GetValidStepsByBPInstanceID lists them; no caller
 * reads a member of it yet.
 */
namespace Obnevio.Forms.EntityModels
{
    public class BPStepDef
    {
    }
}
