/*
 * The event-type settings kept as JSON in the option EventTypeSettings. No caller reads a member of it.
 */
namespace Obnevio.Forms.EntityModels
{
    public class EventTypeSettings
    {
    }
}
