/*
 * Describes a form field's serialized settings and names the XML elements used for lists of
 * fields, field rules and attributes. The rule and attribute items are FormGeneratorCtrl types.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using FormGeneratorCtrl;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>A form's field as a data contract (DataContractConverter turns it into the model's Field).</summary>
    [DataContract(Name = "field", Namespace = "")]
    public class FieldDC
    {
        /// <summary>
        /// Every member is nullable, so a value missing from the incoming data stays null instead
        /// of becoming zero or false.
        /// </summary>
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "attributeMapped")]
        public int? AttributeMapped { get; set; }

        [DataMember(Name = "columns")]
        public int? Columns { get; set; }

        [DataMember(Name = "useValue")]
        public bool? UseValue { get; set; }

        [DataMember(Name = "characterLimit")]
        public int? CharacterLimit { get; set; }

        [DataMember(Name = "allowOther")]
        public bool? AllowOther { get; set; }

        [DataMember(Name = "defaultValue")]
        public string DefaultValue { get; set; }
    }

    /// <summary>
    /// Each list wrapper only sets the collection and item element names. Its items serialize
    /// through their own contracts.
    /// </summary>
    [CollectionDataContract(Name = "fields", Namespace = "", ItemName = "field")]
    public class FieldDCList : List<FieldDC>
    {
    }

    [CollectionDataContract(Name = "fieldRules", Namespace = "", ItemName = "fieldRule")]
    public class FieldRuleDCList : List<FieldRuleDCFormGen>
    {
    }

    [CollectionDataContract(Name = "attributes", Namespace = "", ItemName = "attribute")]
    public class AttributeDCList : List<AttributeDCFormGen>
    {
    }
}
