/*
 * Describes a form as sent over the wire: its identity and type, field, rule, formula, lookup and
 * attribute lists, settings, theme, custom CSS and script text, and file-upload limits. Each
 * property opts in through DataMember, whose Name sets the serialized key. The empty Namespace
 * keeps XML output free of a contract namespace. Nested contracts such as FormSettingsDC and
 * FieldDCList carry their own member mapping.
 */
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "form", Namespace = "")]
    public class FormDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// DefaultValue is metadata only. It does not initialise Name, which stays null until set,
        /// and it matters only to a serializer configured to compare values against their defaults.
        /// </summary>
        [DataMember(Name = "name")]
        [DefaultValue("__NA")]
        public string Name { get; set; }

        [DataMember(Name = "formType")]
        public string FormType { get; set; }

        [DataMember(Name = "updatedAt")]
        public DateTime? DateUpdated { get; set; }

        [DataMember(Name = "fields")]
        public FieldDCList FieldDCList { get; set; }

        [DataMember(Name = "fieldRules")]
        public FieldRuleDCList FieldRuleDCList { get; set; }

        [DataMember(Name = "setting")]
        public FormSettingsDC FormSettings { get; set; }

        /// <summary>
        /// Carried as a raw string, so any JSON inside is not parsed by this contract.
        /// </summary>
        [DataMember(Name = "data")]
        public string JsonData { get; set; }

        [DataMember(Name = "formulas")]
        public FormulaDCList FormulaList { get; set; }

        [DataMember(Name = "attributes")]
        public AttributeDCList Attributes { get; set; }

        [DataMember(Name = "customErrorMsg")]
        public string CustomErrorMsg { get; set; }

        [DataMember(Name = "paginationOptions")]
        public string paginationOptions { get; set; }

        [DataMember(Name = "lookUpRules")]
        public global::SharedServices.DataContracts.LookupRuleDCList LookUpRulesList { get; set; }

        [DataMember(Name = "formCustomCss")]
        public string FormCustomCss { get; set; }

        [DataMember(Name = "formCustomScript")]
        public string FormCustomScript { get; set; }

        [DataMember(Name = "theme")]
        public ThemeDC Theme { get; set; }

        [DataMember(Name = "blockedFileExtension")]
        public string BlockedFileExtension { get; set; }


        [DataMember(Name = "allowedFileExtension")]
        public string AllowedFileExtension { get; set; }

        /// <summary>
        /// This int is not nullable, so a payload without this key leaves it at 0.
        /// </summary>
        [DataMember(Name = "globalMaxFileSize")]
        public int GlobalMaxFileSize { get; set; }

        /// <summary>
        /// Include makes Json.NET write this enum even when it holds its default value, overriding
        /// a serializer-wide setting that would otherwise drop it.
        /// </summary>
        [DataMember(Name = "fileStorageLocation")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public CommonUtils.Attachments.AttachmentStorageType FileStorageLocation { get; set; }

    }
}
