/*
 * Holds the display and save settings nested inside a form under the setting key: title, name,
 * description, width, save mode, label layout, header visibility, validation level, component and
 * wrapper.
 */
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "setting", Namespace = "")]
    public class FormSettingsDC
    {
        /// <summary>
        /// This is a public field rather than a property, and DataMember still serializes it.
        /// Include makes Json.NET emit false instead of omitting it as a default.
        /// </summary>
        [DataMember(Name = "isResponsive")]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        public bool IsResponsive = false;

        [DataMember(Name = "title")]
        public string Title { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "desc")]
        public string Desc { get; set; }

        [DataMember(Name = "formwidth")]
        public int? FormWidth { get; set; }

        [DataMember(Name = "saveMode")]
        public Obnevio.Forms.EntityModels.SaveMode FormSaveMode { get; set; }

        [DataMember(Name = "labelPos")]
        public string LabelPos { get; set; }

        [DataMember(Name = "labelWidth")]
        public int? LabelWidth { get; set; }

        /// <summary>
        /// A plain bool without Include, so under a default-ignoring Json.NET setting a false value
        /// is left out.
        /// </summary>
        [DataMember(Name = "showheader")]
        public bool ShowHeader { get; set; }

        [DataMember(Name = "validationLevel")]
        public ValidationLevel? ValidationLevel { get; set; }

        [DataMember(Name = "component")]
        public string Component { get; set; }

        [DataMember(Name = "wrapper")]
        public string Wrapper { get; set; }
    }
}
