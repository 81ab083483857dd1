/*
 * Picks the grid that a set of column widths belongs to. Numbering starts at 1, so the default
 * value 0 names no member.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum ColumnWidthType
    {
        MyTask = 1,
        MyHistory,
    }
}
