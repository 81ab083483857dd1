/*
 * Holds a type name paired with its count as one result row.
 */
namespace Obnevio.Forms.EntityModels
{
    public class CountByType
    {
        public string Type { get; set; }
        public int Count { get; set; }
    }
}
