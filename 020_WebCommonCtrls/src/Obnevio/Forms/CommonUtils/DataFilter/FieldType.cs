namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// What a DataFilterField holds in its Value.
    /// </summary>
    public enum FieldType
    {
        /// <summary>The name of a ReportRegularColumnName.</summary>
        REGULAR_COLUMN,
        /// <summary>The GUID of an attributes grouping key (a variable column of the report).</summary>
        GUID,
        /// <summary>A list of variable (attribute) ids, as the client sends it.</summary>
        FORM_VARIABLE_LIST,
        /// <summary>The variable (attribute) ids of one variable group.</summary>
        VARIABLE_GROUP,
        STRING,
        NUMBER,
        DATE
    }
}
