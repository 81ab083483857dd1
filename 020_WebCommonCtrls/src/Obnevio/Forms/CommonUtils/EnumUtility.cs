using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Maps enum members to and from the text of their [Description] attribute.
    /// </summary>
    public static class EnumUtility
    {
        /// <summary>
        /// The member whose description, or else whose name, equals the text (ignoring case).
        /// </summary>
        public static T GetValueFromDescription<T>(string description) where T : struct
        {
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var attribute = field.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
                if (string.Equals(attribute?.Description, description, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)field.GetValue(null);
                }
            }
            if (Enum.TryParse(description, true, out T value))
            {
                return value;
            }
            throw new ArgumentException(string.Format("'{0}' is no description of {1}.", description, typeof(T).Name), nameof(description));
        }

        /// <summary>
        /// The member's description, or its name when it has none.
        /// </summary>
        public static string GetDescriptionFromEnumValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;
            return attribute?.Description ?? value.ToString();
        }
    }
}
