/*
 * Local date conversion: No (0, the default), OnlySystemVariables (1), or one of the formats the token
 * parsers read; None and NOT_CONVERT_TO_LOCAL_DATE_FORMAT are other spellings of No.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ConvertToLocalDateFormat
    {
        No,
        OnlySystemVariables,
        ConvertToLocalDate,
        MMDDYYYY,
        Relative,
        ServerConvertToThreeDates,
        ToTimeStamp,
        ToUTC,
        None = No,
        NOT_CONVERT_TO_LOCAL_DATE_FORMAT = No,
    }
}
