/*
 * The text a formula error type is sent as: its EnumMember value, such as "varName" for VariableName.
 */
using System.Reflection;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels
{
    public static class FormulaErrorTypeExtension
    {
        public static string GetTypeString(this FormulaErrorType errorType)
        {
            var member = typeof(FormulaErrorType).GetField(errorType.ToString())?.GetCustomAttribute<EnumMemberAttribute>();
            return member?.Value ?? errorType.ToString();
        }
    }
}
