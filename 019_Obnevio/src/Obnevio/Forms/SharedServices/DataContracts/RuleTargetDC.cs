/*
 * One target of a field rule: the field acted on, the action, position, type, button name, CSS
 * classes, hidden-field and dynamic validation behaviour, and nested validation limits.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "target", Namespace = "")]
    public class RuleTargetDC
    {
        [DataMember(Name = "targetFieldId")]
        public int? TargetFieldId { get; set; }

        [DataMember(Name = "action")]
        [DefaultValue("__NA")]
        public string Action { get; set; }

        [DataMember(Name = "position")]
        public int? Position { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "buttonName")]
        public string ButtonName { get; set; }

        /// <summary>
        /// The wire key is CSSClasses in capitals, unlike the camelCase keys around it.
        /// </summary>
        [DataMember(Name = "CSSClasses")]
        public string CssClasses { get; set; }

        /// <summary>
        /// Both enums are nullable, so an absent key stays null rather than taking the enum's zero
        /// value.
        /// </summary>
        [DataMember(Name = "hiddenBehavior")]
        public EntityModels.HiddenFieldValidationType? HiddenBehavior { get; set; }

        [DataMember(Name = "validationType")]
        public EntityModels.DynamicFieldValidationType? ValidationType { get; set; }

        [DataMember(Name = "validationRequirement")]
        public RuleTargetValidationRequirementDC ValidationRequirement { get; set; }

    }
}
