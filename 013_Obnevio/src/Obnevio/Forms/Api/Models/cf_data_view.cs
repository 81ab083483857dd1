namespace Obnevio.Forms.Api.Models
{
    using Obnevio.Forms.Api.DataContract;

    public class cf_data_view
    {
        //
        // Summary:
        //     The data id to which current data record belongs.
        public int data_id { get; set; }

        //
        // Summary:
        //     The id of the attribute to which current value refers to.
        public int attribute_id { get; set; }

        //
        // Summary:
        //     The id of the field to which current value refers to.
        public int field_id { get; set; }

        //
        // Summary:
        //     The repeating section id to which the current row of data belongs.
        public int? repeat_id { get; set; }

        //
        // Summary:
        //     The json-serialized string of the data value.
        public string value { get; set; }
    }
}
