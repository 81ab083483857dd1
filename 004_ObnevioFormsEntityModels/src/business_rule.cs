/*
 * Holds a business rule: a label, a script and an optional team link. Whether the rule counts as
 * an XPath rule is decided only by the shape of its script text.
 */
using System;
using System.Text.RegularExpressions;

namespace Obnevio.Forms.EntityModels
{
    public class business_rule : IAggregateRoot
    {
        public int id { get; set; }
        public string label { get; set; }
        public string script { get; set; }
        public Nullable<int> team_id { get; set; }
    
    
        /// <summary>
        /// Gets or sets the team based upon the business rule identifier.
        /// </summary>
        /// <value>
        /// The <see cref="EntityModels.team"/> element for this <see cref="EntityModels.business_rule"/>.
        /// </value>
        public virtual team team
        {
            get;
            set;
        }

        /// <summary>
        /// Gets whether this instance is x path rule.
        /// </summary>
        public bool IsXPathRule
        {
            get
            {
                // True when the trimmed script begins with { and ends with }, so "  {a/b} "
                // matches. Because '.' does not match a newline, a braced script that spans lines
                // returns false. A null script throws.
                return Regex.IsMatch(script.Trim(), @"^\{.*\}$");
            }
        }
    }
}
