/*
 * A formula operand bound to a member by member_id, with an XPath expression held as a string.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class dataset_typed_operand : formula_operand
    {
        public virtual member member { get; set; }
        public int member_id { get; set; }
        public string xpath_expression { get; set; }
    }
}
