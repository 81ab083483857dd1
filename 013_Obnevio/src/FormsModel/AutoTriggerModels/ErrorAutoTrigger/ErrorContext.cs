/*
 * Declares an abstract subclass of TriggerContextBase that adds no members of its own.
 */
namespace FormsModel.AutoTriggerModels.ErrorAutoTrigger
{
    public abstract class ErrorContext : TriggerContextBase
    {
    }
}
