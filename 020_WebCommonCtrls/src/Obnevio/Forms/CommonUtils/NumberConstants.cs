namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The bounds of the numbers the database keeps: a decimal column holds 18 digits, 6 of them after the point.
    /// </summary>
    public static class NumberConstants
    {
        public const decimal MaxDecimalValue = 999999999999.999999m;

        public const decimal MinDecimalValue = -MaxDecimalValue;
    }
}
