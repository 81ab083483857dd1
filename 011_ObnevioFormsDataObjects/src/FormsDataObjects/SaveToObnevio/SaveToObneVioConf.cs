/*
 * Holds a save-to-repository configuration as data contracts. STLConfigurationObj wraps one
 * STLConf, which carries document naming, folder, format, history and template-mapping settings,
 * plus an optional STLConfDocLink and two lists of FieldMapping pairs. Serialized keys come from
 * each DataMember Name, so renaming a property leaves the stored form alone but changing a Name
 * does not. Members with EmitDefaultValue=false are left out of the output at zero, null or the
 * first enum value, and a reader sees them as the type default.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace FormsDataObjects.SaveToObnevio
{
    /// <summary>
    /// Pairs a field with a variable; either side is dropped from the output when null.
    /// </summary>
    [DataContract(Name="fieldMapping", Namespace="")]
    public class FieldMapping
    {
        [DataMember(Name="field", EmitDefaultValue=false)]
        public string Field { get; set; }

        [DataMember(Name="variable", EmitDefaultValue=false)]
        public string Variable { get; set; }
    }

    /// <summary>
    /// Written by member name through EnumMember.
    /// </summary>
    [DataContract]
    public enum ActionHistorySavedPlace
    {
        /// <summary>
        /// AsSeparatedFiles is the zero value, so actionHistorySavedPlace, which omits defaults,
        /// never writes it, and a reader gets it whenever the key is absent.
        /// </summary>
        [EnumMember]
        AsSeparatedFiles,
        [EnumMember]
        AsersionHistoryFile
    }

    [DataContract(Name="stlConf", Namespace="")]
    public class STLConf
    {
        /// <summary>
        /// Constants are not data members, so these marker strings are not part of the serialized
        /// contract.
        /// </summary>
        public const string STR_NO_TEMPLATE = "<STR_NO_TEMPLATE>";
        public const string STR_SAME_FORM_TEMPLATE = "<STR_SAME_FORM_TEMPLATE>";
        public const string STR_LEAVE_TEMPLATE = "<STR_LEAVE_TEMPLATE>";

        /// <summary>
        /// Profile id 0 is left out of the output and reads back as 0.
        /// </summary>
        [DataMember(Name = "lfProfileId", EmitDefaultValue = false)]
        public int LfProfileId { get; set; }

        /// <summary>
        /// Nullable so three states survive: null is omitted, while false and true are both written
        /// because only null is the default here.
        /// </summary>
        [DataMember(Name = "saveToRepository", EmitDefaultValue = false)]
        public bool? SaveToRepository { get; set; } //value = 0 or 1

        #region Document
        [DataMember(Name = "docName", EmitDefaultValue = false)]
        public string DocumentName { get; set; }

        [DataMember(Name = "folderPath", EmitDefaultValue = false)]
        public string FolderPath { get; set; }

        /// <summary>
        /// EmitDefaultValue=true is the serializer default, so false is still written; the same
        /// holds for every flag marked this way below.
        /// </summary>
        [DataMember(Name = "saveInDifferentPath", EmitDefaultValue = true)]
        public bool SaveInDifferentPath { get; set; }//value = 0 or 1      

        [DataMember(Name = "volume", EmitDefaultValue = false)]
        public string Volume { get; set; }
        #endregion

        [DataMember(Name = "saveAs", EmitDefaultValue=true)]
        public bool SaveAs { get; set; } //value = 0 or 1

        [DataMember(Name = "saveFormat", EmitDefaultValue=false)]
        public string SaveFormat { get; set; } //doc, pdf, rtf

        [DataMember(Name = "saveBPtoXML", EmitDefaultValue = true)]
        public bool SaveBPtoXML { get; set; } //value = 0 or 1

        [DataMember(Name = "saveHistory", EmitDefaultValue = true)]
        public bool SaveHistory { get; set; } //value = 0 or 1 (value = 0 -> history indexing disabled)

        [DataMember(Name = "actionHistoryName", EmitDefaultValue = false)]
        public string ActionHistoryName { get; set; }

        /// <summary>
        /// A first-value setting is omitted here; see the note on ActionHistorySavedPlace.
        /// </summary>
        [DataMember(Name = "actionHistorySavedPlace", EmitDefaultValue = false)]
        public ActionHistorySavedPlace ActionHistorySavedPlace { get; set; }

        [DataMember(Name = "actionHistoryTitle", EmitDefaultValue = false)]
        public string ActionHistoryTitle { get; set; }

        [DataMember(Name = "excludeAttachmentWhenSave", EmitDefaultValue = true)]
        public bool ExcludeAttachmentWhenSave { get; set; } //value = 0 or 1

        [DataMember(Name = "useFormFieldSettings", EmitDefaultValue = true)]
        public bool UseFormFieldSettings { get; set; } //value = 0 or 1

        [DataMember(Name = "ignorePageError", EmitDefaultValue = true)]
        public bool IgnorePageError { get; set; } //value = 0 or 1 => Forms can't convert to PDF -> fail. Take default BP instead BP of this step

        [DataMember(Name = "saveRTFAsPlainText", EmitDefaultValue = true)]
        public bool SaveRTFAsPlainText { get; set; } //value = 0 or 1

        [DataMember(Name = "folderSaveRTFAsPlainText", EmitDefaultValue = true)]
        public bool FolderSaveRTFAsPlainText { get; set; } //value = 0 or 1

        /// <summary>
        /// A nested link object; null leaves the docRelationship key out entirely.
        /// </summary>
        [DataMember(Name = "docRelationship", EmitDefaultValue = false)]
        public STLConfDocLink DocumentRelationship { get; set; }

        [DataMember(Name = "saveToLinkGroup", EmitDefaultValue = true)]
        public bool SaveToLinkGroup { get; set; } //value = 0 or 1

        /// <summary>
        /// Order 10 to 14 place these five members after every member with no Order set; members
        /// without an Order are written first, sorted by name.
        /// </summary>
        [DataMember(Name = "mapToTemplate", EmitDefaultValue = false, Order = 10)]
        public string MapToTemplate { get; set; }

        [DataMember(Name = "folderTemplate", EmitDefaultValue = false, Order = 11)]
        public string FolderTemplate { get; set; }

        /// <summary>
        /// A null list is omitted, but an empty list is still written, since only null counts as
        /// the default for a list.
        /// </summary>
        [DataMember(Name = "MTTlist", EmitDefaultValue = false, Order = 12)]
        public List<FieldMapping> MTTlist { get; set; }

        [DataMember(Name = "FTlist", EmitDefaultValue = false, Order = 13)]
        public List<FieldMapping> FTlist { get; set; }

        [DataMember(Name = "geography", EmitDefaultValue = false, Order = 14)]
        public string Geography { get; set; }
    }

    [DataContract(Name = "stlConfObj", Namespace = "")]
    public class STLConfigurationObj
    {
        /// <summary>
        /// Written even when 0, unlike the other two members of this class.
        /// </summary>
        [DataMember(Name="attachmentId", EmitDefaultValue = true)]
        public int AttachmentId { get; set; }

        /// <summary>
        /// Keeps the collectionId key in the contract so input carrying it still maps onto this
        /// property; 0 is omitted on output.
        /// </summary>
        [DataMember(Name="collectionId", EmitDefaultValue = false)]
        public int DEPRICATED_COLLECTIONID { get; set; }

        [DataMember(Name="stlConf", EmitDefaultValue = false)]
        public STLConf STLConf { get; set; }
    }

    [DataContract(Name="stlConfDocLink", Namespace="")]
    public class STLConfDocLink
    {
        /// <summary>
        /// Both members drop out at their defaults, so a link with id 0 and no rl serializes as an
        /// empty object.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }

        [DataMember(Name = "rl", EmitDefaultValue = false)]
        public string RightLink { get; set; } //Manage, Edit, Full
    }
}
