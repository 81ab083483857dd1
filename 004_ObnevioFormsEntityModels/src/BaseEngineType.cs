/*
 * Holds a single byte-sized engine kind; BaseClassification is 0, the same as the default value.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BaseEngineType : byte
    {
        BaseClassification = 0,
    }
}
