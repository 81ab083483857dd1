/*
 * Type-driven JSON conversion, implemented by DataContractJsonSerialization with UTF-8 text.
 */
using System;

namespace WebCommonCtrls
{
    public interface IJsonSerialization
    {
        string SerializeObject(Type type, object value);

        object DeserializeObject(Type type, string json);
    }
}
