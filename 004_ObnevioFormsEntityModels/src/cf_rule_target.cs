namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_rule_target
    {
        public string action { get; set; }
        public string button_name { get; set; }
        public string css_classes { get; set; }
        public int field_id { get; set; }
        public string hidden_behavior { get; set; }
        public int position { get; set; }
        public int type { get; set; }
        public string validation_requirement { get; set; }
        public int validation_type { get; set; }
    }
}
