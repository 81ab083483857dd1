namespace Obnevio.Forms.FormulaParser
{
    using Antlr4.Runtime.Misc;
    using Interval = Antlr4.Runtime.Misc.Interval;

    /// <summary>
    /// This interface defines a complete listener for a parse tree produced by
    /// <see cref="FormulaParser"/>.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.4")]
    [System.CLSCompliant(false)]
    public interface IFormulaListener : Antlr4.Runtime.Tree.IParseTreeListener {
        /// <summary>
        /// Enter a <see cref="FormulaParser.ExponentContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterExponent([NotNull] FormulaParser.ExponentContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.ExponentContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitExponent([NotNull] FormulaParser.ExponentContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.UnaryExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterUnaryExpression([NotNull] FormulaParser.UnaryExpressionContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.UnaryExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitUnaryExpression([NotNull] FormulaParser.UnaryExpressionContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.NotContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterNot([NotNull] FormulaParser.NotContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.NotContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitNot([NotNull] FormulaParser.NotContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.PlusContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterPlus([NotNull] FormulaParser.PlusContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.PlusContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitPlus([NotNull] FormulaParser.PlusContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.MinusContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterMinus([NotNull] FormulaParser.MinusContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.MinusContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitMinus([NotNull] FormulaParser.MinusContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.OperandExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterOperandExpression([NotNull] FormulaParser.OperandExpressionContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.OperandExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitOperandExpression([NotNull] FormulaParser.OperandExpressionContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.FunctionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterFunction([NotNull] FormulaParser.FunctionContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.FunctionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitFunction([NotNull] FormulaParser.FunctionContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.StringExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterStringExpr([NotNull] FormulaParser.StringExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.StringExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitStringExpr([NotNull] FormulaParser.StringExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.AddSubContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterAddSub([NotNull] FormulaParser.AddSubContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.AddSubContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitAddSub([NotNull] FormulaParser.AddSubContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.ArrayContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterArray([NotNull] FormulaParser.ArrayContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.ArrayContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitArray([NotNull] FormulaParser.ArrayContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.FieldContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterField([NotNull] FormulaParser.FieldContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.FieldContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitField([NotNull] FormulaParser.FieldContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.FunctionExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterFunctionExpression([NotNull] FormulaParser.FunctionExpressionContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.FunctionExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitFunctionExpression([NotNull] FormulaParser.FunctionExpressionContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.DoubleComplexContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterDoubleComplex([NotNull] FormulaParser.DoubleComplexContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.DoubleComplexContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitDoubleComplex([NotNull] FormulaParser.DoubleComplexContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.VariableContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterVariable([NotNull] FormulaParser.VariableContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.VariableContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitVariable([NotNull] FormulaParser.VariableContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.AttributeContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterAttribute([NotNull] FormulaParser.AttributeContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.AttributeContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitAttribute([NotNull] FormulaParser.AttributeContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.ParensContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterParens([NotNull] FormulaParser.ParensContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.ParensContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitParens([NotNull] FormulaParser.ParensContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.LiteralExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterLiteralExpression([NotNull] FormulaParser.LiteralExpressionContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.LiteralExpressionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitLiteralExpression([NotNull] FormulaParser.LiteralExpressionContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.CollectionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterCollection([NotNull] FormulaParser.CollectionContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.CollectionContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitCollection([NotNull] FormulaParser.CollectionContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.NumberContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterNumber([NotNull] FormulaParser.NumberContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.NumberContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitNumber([NotNull] FormulaParser.NumberContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.StringContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterString([NotNull] FormulaParser.StringContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.StringContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitString([NotNull] FormulaParser.StringContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.BooleanContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterBoolean([NotNull] FormulaParser.BooleanContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.BooleanContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitBoolean([NotNull] FormulaParser.BooleanContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.FormulaContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterFormula([NotNull] FormulaParser.FormulaContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.FormulaContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitFormula([NotNull] FormulaParser.FormulaContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.ExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterExpr([NotNull] FormulaParser.ExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.ExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitExpr([NotNull] FormulaParser.ExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.AndOrExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterAndOrExpr([NotNull] FormulaParser.AndOrExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.AndOrExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitAndOrExpr([NotNull] FormulaParser.AndOrExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.BoolExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterBoolExpr([NotNull] FormulaParser.BoolExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.BoolExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitBoolExpr([NotNull] FormulaParser.BoolExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.AddExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterAddExpr([NotNull] FormulaParser.AddExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.AddExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitAddExpr([NotNull] FormulaParser.AddExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.MultExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterMultExpr([NotNull] FormulaParser.MultExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.MultExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitMultExpr([NotNull] FormulaParser.MultExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.ExponentExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterExponentExpr([NotNull] FormulaParser.ExponentExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.ExponentExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitExponentExpr([NotNull] FormulaParser.ExponentExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.UnaryExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterUnaryExpr([NotNull] FormulaParser.UnaryExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.UnaryExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitUnaryExpr([NotNull] FormulaParser.UnaryExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.OperandContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterOperand([NotNull] FormulaParser.OperandContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.OperandContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitOperand([NotNull] FormulaParser.OperandContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.LiteralContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterLiteral([NotNull] FormulaParser.LiteralContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.LiteralContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitLiteral([NotNull] FormulaParser.LiteralContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.FuncExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterFuncExpr([NotNull] FormulaParser.FuncExprContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.FuncExprContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitFuncExpr([NotNull] FormulaParser.FuncExprContext context);
        /// <summary>
        /// Enter a <see cref="FormulaParser.OptionalParamContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void EnterOptionalParam([NotNull] FormulaParser.OptionalParamContext context);
        /// <summary>
        /// Exit a <see cref="FormulaParser.OptionalParamContext"/> parse tree node.
        /// </summary>
        /// <param name="context">The parse tree.</param>
        void ExitOptionalParam([NotNull] FormulaParser.OptionalParamContext context);
    }
} // namespace Obnevio.Forms.FormulaParser
