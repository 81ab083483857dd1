/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, creating a serializer
 * for the given type on each call and passing the UTF-8 bytes through a memory stream.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;

namespace WebCommonCtrls
{
    /// <summary>
    /// JSON through the data contract serializer, in UTF-8.
    /// </summary>
    public class DataContractJsonSerialization : IJsonSerialization
    {
        public string SerializeObject(Type type, object value)
        {
            var serializer = new DataContractJsonSerializer(type);
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                // ToArray returns all written bytes whatever the stream position, and they decode
                // as UTF-8, the encoding WriteObject writes.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public object DeserializeObject(Type type, string json)
        {
            // Null or empty text yields null instead of reading an empty stream.
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            var serializer = new DataContractJsonSerializer(type);
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return serializer.ReadObject(stream);
            }
        }
    }
}
