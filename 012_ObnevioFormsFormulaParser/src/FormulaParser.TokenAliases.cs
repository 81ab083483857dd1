namespace Obnevio.Forms.FormulaParser
{
    /// <summary>
    /// FormulaEvaluatorVisitor names the operator tokens of Formula.g4 by their long names;
    /// FormulaGeneratorVisitor uses the grammar's own (GT, PLUS ...). Both resolve to the same token types.
    /// </summary>
    public partial class FormulaParser
    {
        public const int GREATER_THAN = GT;
        public const int GREATER_THAN_OR_EQUAL = GTE;
        public const int LESS_THAN = LT;
        public const int LESS_THAN_OR_EQUAL = LTE;
        public const int EQUAL = EQ;
        public const int NOT_EQUAL = NEQ;
        public const int ADD = PLUS;
        public const int SUB = MINUS;
    }
}
