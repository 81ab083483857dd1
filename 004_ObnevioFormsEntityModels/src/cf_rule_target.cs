/*
 * One action of a form rule on a field or button, ordered by position, with optional CSS classes
 * and validation settings.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_rule_target
    {
        public int rule_id { get; set; }
        public string action { get; set; }
        public string button_name { get; set; }
        public string css_classes { get; set; }
        public int field_id { get; set; }
        /// <summary>
        /// Both enum columns are nullable, so a target may leave its hidden behavior and its
        /// validation type unset.
        /// </summary>
        public HiddenFieldValidationType? hidden_behavior { get; set; }
        public int position { get; set; }
        public string type { get; set; }
        public string validation_requirement { get; set; }
        public DynamicFieldValidationType? validation_type { get; set; }
    }
}
