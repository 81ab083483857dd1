/*
 * Once registered with the serializer, it is called for each property typed as a node, so a whole
 * tree is read recursively: each object is loaded, its kind is chosen from its keys, and Populate
 * fills it, reaching the children through this converter again.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// Reads a DataFilterNode from JSON: a node with an "operator" is a DataFilterOperator, one with a
    /// "type" is a DataFilterField. Writing needs no converter.
    /// </summary>
    public class DataFilterNodeConverter : JsonConverter
    {
        /// <summary>
        /// With CanWrite false, Json.NET writes nodes with its default serialization, so WriteJson
        /// below is never reached.
        /// </summary>
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return typeof(DataFilterNode).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // A null child, such as a field's leftChild, reads back as null.
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var json = JObject.Load(reader);
            DataFilterNode node;
            // Keys are matched case-insensitively, and an object with both keys becomes an
            // operator.
            if (json.GetValue("operator", StringComparison.OrdinalIgnoreCase) != null)
            {
                node = new DataFilterOperator();
            }
            else if (json.GetValue("type", StringComparison.OrdinalIgnoreCase) != null)
            {
                node = new DataFilterField();
            }
            else
            {
                throw new JsonSerializationException("A data filter node has neither an operator nor a type: " + json.ToString(Formatting.None));
            }

            serializer.Populate(json.CreateReader(), node);
            return node;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
