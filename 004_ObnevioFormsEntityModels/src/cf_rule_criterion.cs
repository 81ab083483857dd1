/*
 * One condition of a form rule: the field it tests, its operator, answer and type, ordered by
 * position within the rule.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_rule_criterion
    {
        public int rule_id { get; set; }
        public string answer { get; set; }
        public int field_id { get; set; }
        public int position { get; set; }
        public string type { get; set; }
            /// <summary>
            /// The @ prefix lets the keyword operator serve as the property name.
            /// </summary>
            public string @operator { get; set; }
    }
}
