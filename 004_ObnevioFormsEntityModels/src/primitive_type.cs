/*
 * Values of primitive_type, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    /// <summary>
    /// Each member has an explicit value, 0 to 33 in alphabetical order, so inserting a new member
    /// between others changes the number of every member after it.
    /// </summary>
    public enum primitive_type
    {
        ATTACHMENT = 0,
        attachments = 1,
        Boolean = 2,
        bp_boolean = 3,
        bp_date = 4,
        bp_double = 5,
        BP_ENTITY_INSTANCE = 6,
        bp_file_attachment = 7,
        bp_integer = 8,
        bp_repeatable = 9,
        bp_string = 10,
        bp_time = 11,
        Complex = 12,
        ctAttachment = 13,
        ctCurrency = 14,
        ctFormsCheckBox = 15,
        ctFormsSection = 16,
        /// <summary>
        /// Currency and currency differ only in case and are separate members, 17 and 18, as are
        /// Time and time, 32 and 33.
        /// </summary>
        Currency = 17,
        currency = 18,
        Custom = 19,
        DATASET = 20,
        date = 21,
        DateTime = 22,
        File = 23,
        Float = 24,
        List = 25,
        mchoice = 26,
        number = 27,
        RichText = 28,
        schoice = 29,
        Set = 30,
        Text = 31,
        Time = 32,
        time = 33
    }
}
