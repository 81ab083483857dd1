namespace Obnevio.Forms.FormulaParser
{
    using Antlr4.Runtime.Misc;
    using IToken = Antlr4.Runtime.IToken;

    /// <summary>
    /// This interface defines a complete generic visitor for a parse tree produced
    /// by <see cref="FormulaParser"/>.
    /// </summary>
    /// <typeparam name="Result">
    /// The return type of the visit operation.
    /// </typeparam>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.4")]
    [System.CLSCompliant(false)]
    public interface IFormulaVisitor<Result> : Antlr4.Runtime.Tree.IParseTreeVisitor<Result> {
        /// <summary>
        /// Visit a <see cref="FormulaParser.ExponentContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitExponent([NotNull] FormulaParser.ExponentContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.UnaryExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitUnaryExpression([NotNull] FormulaParser.UnaryExpressionContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.NotContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNot([NotNull] FormulaParser.NotContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.PlusContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitPlus([NotNull] FormulaParser.PlusContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.MinusContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitMinus([NotNull] FormulaParser.MinusContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.OperandExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitOperandExpression([NotNull] FormulaParser.OperandExpressionContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.FunctionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFunction([NotNull] FormulaParser.FunctionContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.StringExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitStringExpr([NotNull] FormulaParser.StringExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.AddSubContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAddSub([NotNull] FormulaParser.AddSubContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.ArrayContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitArray([NotNull] FormulaParser.ArrayContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.FieldContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitField([NotNull] FormulaParser.FieldContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.FunctionExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFunctionExpression([NotNull] FormulaParser.FunctionExpressionContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.DoubleComplexContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitDoubleComplex([NotNull] FormulaParser.DoubleComplexContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.VariableContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitVariable([NotNull] FormulaParser.VariableContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.AttributeContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAttribute([NotNull] FormulaParser.AttributeContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.ParensContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitParens([NotNull] FormulaParser.ParensContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.LiteralExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitLiteralExpression([NotNull] FormulaParser.LiteralExpressionContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.CollectionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitCollection([NotNull] FormulaParser.CollectionContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.NumberContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitNumber([NotNull] FormulaParser.NumberContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.StringContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitString([NotNull] FormulaParser.StringContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.BooleanContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitBoolean([NotNull] FormulaParser.BooleanContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.FormulaContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFormula([NotNull] FormulaParser.FormulaContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.ExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitExpr([NotNull] FormulaParser.ExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.AndOrExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAndOrExpr([NotNull] FormulaParser.AndOrExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.BoolExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitBoolExpr([NotNull] FormulaParser.BoolExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.AddExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitAddExpr([NotNull] FormulaParser.AddExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.MultExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitMultExpr([NotNull] FormulaParser.MultExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.ExponentExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitExponentExpr([NotNull] FormulaParser.ExponentExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.UnaryExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitUnaryExpr([NotNull] FormulaParser.UnaryExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.OperandContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitOperand([NotNull] FormulaParser.OperandContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.LiteralContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitLiteral([NotNull] FormulaParser.LiteralContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.FuncExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitFuncExpr([NotNull] FormulaParser.FuncExprContext context);
        /// <summary>
        /// Visit a <see cref="FormulaParser.OptionalParamContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        /// <return>The visitor result.</return>
        Result VisitOptionalParam([NotNull] FormulaParser.OptionalParamContext context);
    }
} // namespace Obnevio.Forms.FormulaParser
