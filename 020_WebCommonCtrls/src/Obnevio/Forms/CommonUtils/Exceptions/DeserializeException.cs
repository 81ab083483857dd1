using System;

namespace Obnevio.Forms.CommonUtils.Exceptions
{
    /// <summary>
    /// Thrown when a stored text can't be read back as the object it describes.
    /// </summary>
    [Serializable]
    public class DeserializeException : Exception
    {
        public string TypeName { get; private set; }

        public DeserializeException(string typeName, string message)
            : base(string.Format("Unable to deserialize {0}: {1}", typeName, message))
        {
            this.TypeName = typeName;
        }
    }
}
