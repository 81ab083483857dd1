/*
 * An email template row: subject and body text, the integer type that GetEmailTemplate matches,
 * and an optional bizprocess_applied id.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_templates
    {
        public int id { get; set; }
        public int? bizprocess_applied { get; set; }
        public string body { get; set; }
        public string subject { get; set; }
        public int templates_type { get; set; }
    }
}
