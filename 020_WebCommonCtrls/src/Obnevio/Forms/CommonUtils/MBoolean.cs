namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// A yes/no flag as the database stores it in a number column.
    /// </summary>
    public enum MBoolean
    {
        MFALSE = 0,
        MTRUE = 1
    }
}
