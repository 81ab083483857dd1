using System.IO;
using System.Xml.Serialization;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The user-sync settings kept as XML in the sync row of cf_settings: how often users are synced (hours) and
    /// how long a synced user stays valid without a sync (hours).
    /// </summary>
    public class SyncParam
    {
        public int SyncInterval { get; set; }
        public int ExpiryLength { get; set; }

        public static string Serialize(SyncParam param)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(SyncParam)).Serialize(writer, param);
                return writer.ToString();
            }
        }

        public static SyncParam Deserialize(string setting)
        {
            using (var reader = new StringReader(setting))
            {
                return (SyncParam)new XmlSerializer(typeof(SyncParam)).Deserialize(reader);
            }
        }
    }
}
