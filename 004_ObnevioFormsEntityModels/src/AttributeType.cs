/*
 * Defines the form field types, each with an explicit number and a lowercase Description string
 * that System.ComponentModel can read. The numbers run from 0 to 21 (other spellings share them), with Unknown at -1, so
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
        [Description("attachment")]
        ATTACHMENT = 19,
        [Description("datetime")]
        DATETIME = 20,
        [Description("list")]
        LIST = 21,

        // The other spellings callers use for the same types.
        [Description("unknown")]
        None = Unknown,
        [Description("address")]
        AddressBlock = Address,
        [Description("checkbox")]
        CHECKBOX = Checkbox,
        [Description("checkbox")]
        Checkboxes = Checkbox,
        [Description("checkbox")]
        Multiple = Checkbox,
        [Description("checkbox")]
        StringArray = Checkbox,
        [Description("currency")]
        CURRENCY = Currency,
        [Description("date")]
        DATE = Date,
        [Description("date")]
        DateTime_NoTime = Date,
        [Description("number")]
        NUMBER = Number,
        [Description("radio")]
        RADIOBUTTON = Radio,
        [Description("radio")]
        MultipleChoice = Radio,
        [Description("select")]
        Dropdown = Select,
        [Description("time")]
        TIME = Time,
        [Description("attachment")]
        Upload = ATTACHMENT,
        [Description("datetime")]
        DateTime = DATETIME,
        [Description("list")]
        LISTVAR = LIST,
    }
}
