namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// What a DataFilterOperator does: AND and OR join conditions, the others compare a column with a value.
    /// </summary>
    public enum OperatorType
    {
        AND,
        OR,
        EQUALS,
        CONTAINS,
        GREATER_THAN_OR_EQUAL,
        LESS_THAN_OR_EQUAL
    }
}
