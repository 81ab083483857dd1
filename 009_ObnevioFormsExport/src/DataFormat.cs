/*
 * Holds the date and date-time format strings used for export formatting.
 */
namespace Obnevio.Forms.Export
{
    public class DataFormat
    {
        public string DateFormat { get; set; }
        public string DateTimeFormat { get; set; }
    }
}
