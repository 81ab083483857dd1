using System.Linq;

namespace Obnevio.Forms.EntityModels.Utility
{
    /// <summary>
    /// Copies of entity rows that stay as they were while the row itself changes: every column (value, text and
    /// byte-array properties) is copied, arrays into new arrays; navigation properties are left out.
    /// </summary>
    public static class EntityCloneExtensions
    {
        public static T DeepClone<T>(this T entity) where T : class, new()
        {
            if (entity == null)
            {
                return null;
            }
            var copy = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                var type = property.PropertyType;
                if (type.IsValueType || type == typeof(string))
                {
                    property.SetValue(copy, property.GetValue(entity));
                }
                else if (type == typeof(byte[]))
                {
                    property.SetValue(copy, ((byte[])property.GetValue(entity))?.Clone());
                }
            }
            return copy;
        }
    }
}
