using System;

namespace Obnevio.Forms.CommonUtils
{
    public interface IJsonSerialization
    {
        string SerializeObject(Type type, object value);

        object DeserializeObject(Type type, string json);
    }
}
