/*
 * Bundles everything an export request carries into one data contract: the host and session
 * values, numeric ids, and the output format, data kind and mode. It also holds display settings
 * (time zone, date formats, culture, columns, sorting, title) and the requesting user. Members
 * have no explicit names, so each serializes under its property name.
 */
using System;
using System.Runtime.Serialization;
using Obnevio.Forms.DataObjects;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    [DataContract]
    public class ReportingExportParameters
    {
        /// <summary>
        /// Download is a string here, unlike the ExportFileType-based FileType below.
        /// </summary>
        [DataMember]
        public string Download { get; set; }
        [DataMember]
        public string FormsHost { get; set; }
        [DataMember]
        public string SID { get; set; }
        /// <summary>
        /// These ids stay 0 when not set, because they are plain ints rather than nullable.
        /// </summary>
        [DataMember]
        public int BpId { get; set; }
        [DataMember]
        public int ViewId { get; set; }
        [DataMember]
        public int SubViewId { get; set; }
        [DataMember]
        public int SrId { get; set; }
        [DataMember]
        public int TenantId { get; set; }
        [DataMember]
        public ExportFileType FileType { get; set; }
        /// <summary>
        /// Because of the ExportDataType aliases, InProcessForms and Instances serialize as the
        /// same value.
        /// </summary>
        [DataMember]
        public ExportDataType DataType { get; set; }
        [DataMember]
        public ExportModeType ExportMode { get; set; }
        [DataMember]
        public bool IncludeChoices { get; set; }
        [DataMember]
        public bool SendEmail { get; set; }
        /// <summary>
        /// EmailTo is a single string, unlike the AuthorizedViewer list in ReportEmailParameters.
        /// </summary>
        [DataMember]
        public string EmailTo { get; set; }
        /// <summary>
        /// Filter, Columns and the sort settings arrive as raw strings, and this class does not
        /// parse them.
        /// </summary>
        [DataMember]
        public string Filter { get; set; }
        [DataMember]
        public string TimeZone { get; set; }
        [DataMember]
        public string DateTimeFormat { get; set; }
        [DataMember]
        public string DateFormat { get; set; }
        [DataMember]
        public string Culture { get; set; }
        [DataMember]
        public string Columns { get; set; }
        [DataMember]
        public string SortBy { get; set; }
        [DataMember]
        public string SortType { get; set; }
        [DataMember]
        public string ThenSortBy { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public bool WithStar { get; set; }
        [DataMember]
        public bool ShowDataMarker { get; set; }
        /// <summary>
        /// Carries the requesting identity along with the request.
        /// </summary>
        [DataMember]
        public ObnevioIdentity CurrentUser { get; set; }
        [DataMember]
        public string RetrievalMode { get; set; }
    }
}
