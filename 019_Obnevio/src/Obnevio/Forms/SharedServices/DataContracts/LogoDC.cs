/*
 * Provides two serialized views of a logo record: LogoDC with its ids and file name and type, and
 * LogoData adding creator, creation time and theme use. Both copy their values from a logo entity
 * once, at construction.
 */
using System;
using System.Web;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    using System;
    using System.Runtime.Serialization;
    using Obnevio.Forms.EntityModels;

    [DataContract(
        Name = "logo",
        Namespace = "")]
    public class LogoDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }

        [DataMember(Name = "uniqueId")]
        public Guid UniqueId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "fileType")]
        public string FileType { get; set; }

        public LogoDC()
        {
        }

        public LogoDC(logo logo)
        {
            this.Id = logo.logo_id;
            this.UniqueId = logo.unique_id;
            // A missing file_table leaves FileName and FileType null instead of throwing.
            this.FileName = logo.file_table?.file_name;
            this.FileType = logo.file_table?.file_type;
        }
    }
    [DataContract(
        Name = "logoData",
        Namespace = "")]
    public class LogoData
    {
        [DataMember]
        public int logo_id { get; set; }
        [DataMember]
        public Guid unique_id { get; set; }
        [DataMember]
        public string file_name { get; set; }
        [DataMember]
        public string created_by { get; set; }
        [DataMember]
        public DateTime created_on { get; set; }
        [DataMember]
        public bool in_theme { get; set; }

        public LogoData(logo logo)
        {
            this.logo_id = logo.logo_id;
            this.unique_id = logo.unique_id;
            // Unlike LogoDC, this reads file_table and its cf_user_snapshot directly, so both must
            // be present or a NullReferenceException is thrown.
            this.file_name = logo.file_table.file_name;
            this.created_by = logo.file_table.cf_user_snapshot.username;
            this.created_on = logo.file_table.date_created;
            // Theme use is evaluated once here, so the instance does not follow later changes.
            this.in_theme = logo.IsUsedInTheme();

        }
    }
}
