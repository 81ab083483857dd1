/*
 * Declares an abstract subclass of TriggerContextBase that adds no members of its own.
 */
namespace FormsModel.AutoTriggerModels.MessageAutoTrigger
{
    public abstract class MessageContext : TriggerContextBase
    {
    }
}
