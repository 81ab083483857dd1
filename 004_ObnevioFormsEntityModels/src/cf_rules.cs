/*
 * A rule on a form, made of criteria and targets joined by a criteria expression and an operator;
 * is_disabled is a plain bool, not a short.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_rules
    {
        public int category { get; set; }
        public virtual ICollection<cf_rule_criterion> cf_rule_criterion { get; set; }
        public virtual ICollection<cf_rule_target> cf_rule_target { get; set; }
        public string criteria_expression { get; set; }
        public int form_id { get; set; }
        public bool is_disabled { get; set; }
        public int num { get; set; }
        public int rule_id { get; set; }
            /// <summary>
            /// The @ prefix escapes the keyword operator as a name.
            /// </summary>
            public string @operator { get; set; }
    }
}
