/*
 * Lists the file formats an export can produce, serialized by enum member name.
 */
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [DataContract]
    public enum ExportFileType
    {
        [EnumMember]
        Csv,
        [EnumMember]
        Xlsx,
        [EnumMember]
        Jpeg,
        [EnumMember]
        Pdf
    }
}
