/*
 * Defines the form field types, each with an explicit number and a lowercase Description string
 * that System.ComponentModel can read. The numbers run from 0 to 18, with Unknown at -1, so
 * renumbering a member changes the meaning of any number already saved for it.
 */
using System.ComponentModel;

namespace Obnevio.Forms.EntityModels
{
    public enum AttributeType
    {
        /// <summary>
        /// Because Unknown is -1, default(AttributeType) is 0, which is Address, not Unknown.
        /// </summary>
        [Description("unknown")]
        Unknown = -1,
        [Description("address")]
        Address = 0,
        [Description("checkbox")]
        Checkbox = 1,
        [Description("collection")]
        Collection = 2,
        /// <summary>
        /// The description is hyphenated as "collection-end" while the member name is not, so the
        /// name and the description string are not interchangeable.
        /// </summary>
        [Description("collection-end")]
        CollectionEnd = 3,
        [Description("currency")]
        Currency = 4,
        [Description("date")]
        Date = 5,
        [Description("doc")]
        Doc = 6,
        [Description("email")]
        Email = 7,
        [Description("geolocation")]
        Geolocation = 8,
        [Description("longtext")]
        Longtext = 9,
        [Description("number")]
        Number = 10,
        [Description("radio")]
        Radio = 11,
        [Description("select")]
        Select = 12,
        [Description("signature")]
        Signature = 13,
        [Description("table")]
        Table = 14,
        [Description("table-end")]
        TableEnd = 15,
        [Description("text")]
        Text = 16,
        [Description("time")]
        Time = 17,
        [Description("richtext")]
        Richtext = 18,
    }
}
