/*
 * Authentication modes for forms: Forms, Windows and Obnevio.
 */
namespace WebCommonCtrls
{
    public enum FormsAuthType
    {
        Forms,
        Windows,
        Obnevio
    }
}
