/*
 * Serializes a value with a DataContractSerializer built for the compile-time type T and writes it
 * to a memory stream. It then rewinds the stream so the reader starts at the first byte, and
 * returns the whole XML as a string.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Obnevio.Forms.EntityModels.Helper
{
  public class DataContractSerializeHelper
  {
    public static string DataContractSerializeObject<T>(T objectToSerialize)
    {
      using (var memoryStream = new MemoryStream())
      {
        DataContractSerializer serializer = new DataContractSerializer(typeof(T));

        serializer.WriteObject(memoryStream, objectToSerialize);
        memoryStream.Seek(0, SeekOrigin.Begin);

        using (StreamReader reader = new StreamReader(memoryStream))
        {
          return reader.ReadToEnd();
        }
      }
    }
  }
}
