/*
 * Local date conversion: No (0, the default) or OnlySystemVariables (1).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ConvertToLocalDateFormat
    {
        No,
        OnlySystemVariables,
    }
}
