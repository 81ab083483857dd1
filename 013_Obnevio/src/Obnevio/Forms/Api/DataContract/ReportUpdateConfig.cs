/*
 * Shapes for report updates. ReportUpdateConfig names a target report, an uploaded report and an
 * action, with both ids optional. ReportMatchInfo pairs a report's view id, name and unique id
 * with a match flag and the view id and name found in the database.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "reportUpdateConfig", Namespace = "")]
    public class ReportUpdateConfig
    {
        [DataMember(Name = "targetReportId")]
        public Guid? TargetReportId { get; set; }

        [DataMember(Name = "uploadReportId")]
        public Guid? UploadReportId { get; set; }

        /// <summary>
        /// With Json.NET the action is written and read as its enum name rather than its number;
        /// the data contract serializers ignore this converter.
        /// </summary>
        [DataMember(Name="action")]
        [JsonConverter(typeof(StringEnumConverter))]
        public ReportAction Action { get; set; }
    }

    public class ReportMatchInfo
    {
        [DataMember(Name = "viewid")]
        public int ViewId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "uniqueId")]
        public Guid UniqueId { get; set; }

        [DataMember(Name = "hasMatch")]
        public bool HasMatch { get; set; }

        [DataMember(Name = "viewIdInDb")]
        public int ViewIdInDb { get; set; }

        [DataMember(Name = "nameInDb")]
        public string NameInDb { get; set; }
    }
}
