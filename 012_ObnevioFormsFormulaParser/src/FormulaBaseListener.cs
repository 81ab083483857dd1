namespace Obnevio.Forms.FormulaParser
{
    using Antlr4.Runtime.Misc;
    using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;
    using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;
    [System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.6.4")]
    [System.CLSCompliant(false)]
    public class FormulaBaseListener : IFormulaListener
    {
        public virtual void EnterExponent([NotNull] FormulaParser.ExponentContext context) { }

        public virtual void ExitExponent([NotNull] FormulaParser.ExponentContext context) { }

        public virtual void EnterUnaryExpression([NotNull] FormulaParser.UnaryExpressionContext context) { }

        public virtual void ExitUnaryExpression([NotNull] FormulaParser.UnaryExpressionContext context) { }

        public virtual void EnterNot([NotNull] FormulaParser.NotContext context) { }

        public virtual void ExitNot([NotNull] FormulaParser.NotContext context) { }

        public virtual void EnterPlus([NotNull] FormulaParser.PlusContext context) { }

        public virtual void ExitPlus([NotNull] FormulaParser.PlusContext context) { }

        public virtual void EnterMinus([NotNull] FormulaParser.MinusContext context) { }

        public virtual void ExitMinus([NotNull] FormulaParser.MinusContext context) { }

        public virtual void EnterOperandExpression([NotNull] FormulaParser.OperandExpressionContext context) { }

        public virtual void ExitOperandExpression([NotNull] FormulaParser.OperandExpressionContext context) { }

        public virtual void EnterFunction([NotNull] FormulaParser.FunctionContext context) { }

        public virtual void ExitFunction([NotNull] FormulaParser.FunctionContext context) { }

        public virtual void EnterStringExpr([NotNull] FormulaParser.StringExprContext context) { }

        public virtual void ExitStringExpr([NotNull] FormulaParser.StringExprContext context) { }

        public virtual void EnterAddSub([NotNull] FormulaParser.AddSubContext context) { }

        public virtual void ExitAddSub([NotNull] FormulaParser.AddSubContext context) { }

        public virtual void EnterArray([NotNull] FormulaParser.ArrayContext context) { }

        public virtual void ExitArray([NotNull] FormulaParser.ArrayContext context) { }

        public virtual void EnterField([NotNull] FormulaParser.FieldContext context) { }

        public virtual void ExitField([NotNull] FormulaParser.FieldContext context) { }

        public virtual void EnterFunctionExpression([NotNull] FormulaParser.FunctionExpressionContext context) { }

        public virtual void ExitFunctionExpression([NotNull] FormulaParser.FunctionExpressionContext context) { }

        public virtual void EnterDoubleComplex([NotNull] FormulaParser.DoubleComplexContext context) { }

        public virtual void ExitDoubleComplex([NotNull] FormulaParser.DoubleComplexContext context) { }

        public virtual void EnterVariable([NotNull] FormulaParser.VariableContext context) { }

        public virtual void ExitVariable([NotNull] FormulaParser.VariableContext context) { }

        public virtual void EnterAttribute([NotNull] FormulaParser.AttributeContext context) { }

        public virtual void ExitAttribute([NotNull] FormulaParser.AttributeContext context) { }

        public virtual void EnterParens([NotNull] FormulaParser.ParensContext context) { }

        public virtual void ExitParens([NotNull] FormulaParser.ParensContext context) { }

        public virtual void EnterLiteralExpression([NotNull] FormulaParser.LiteralExpressionContext context) { }

        public virtual void ExitLiteralExpression([NotNull] FormulaParser.LiteralExpressionContext context) { }

        public virtual void EnterCollection([NotNull] FormulaParser.CollectionContext context) { }

        public virtual void ExitCollection([NotNull] FormulaParser.CollectionContext context) { }

        public virtual void EnterNumber([NotNull] FormulaParser.NumberContext context) { }

        public virtual void ExitNumber([NotNull] FormulaParser.NumberContext context) { }

        public virtual void EnterString([NotNull] FormulaParser.StringContext context) { }

        public virtual void ExitString([NotNull] FormulaParser.StringContext context) { }

        public virtual void EnterBoolean([NotNull] FormulaParser.BooleanContext context) { }

        public virtual void ExitBoolean([NotNull] FormulaParser.BooleanContext context) { }

        public virtual void EnterFormula([NotNull] FormulaParser.FormulaContext context) { }

        public virtual void ExitFormula([NotNull] FormulaParser.FormulaContext context) { }

        public virtual void EnterExpr([NotNull] FormulaParser.ExprContext context) { }

        public virtual void ExitExpr([NotNull] FormulaParser.ExprContext context) { }

        public virtual void EnterAndOrExpr([NotNull] FormulaParser.AndOrExprContext context) { }

        public virtual void ExitAndOrExpr([NotNull] FormulaParser.AndOrExprContext context) { }

        public virtual void EnterBoolExpr([NotNull] FormulaParser.BoolExprContext context) { }

        public virtual void ExitBoolExpr([NotNull] FormulaParser.BoolExprContext context) { }

        public virtual void EnterAddExpr([NotNull] FormulaParser.AddExprContext context) { }

        public virtual void ExitAddExpr([NotNull] FormulaParser.AddExprContext context) { }

        public virtual void EnterMultExpr([NotNull] FormulaParser.MultExprContext context) { }

        public virtual void ExitMultExpr([NotNull] FormulaParser.MultExprContext context) { }

        public virtual void EnterExponentExpr([NotNull] FormulaParser.ExponentExprContext context) { }

        public virtual void ExitExponentExpr([NotNull] FormulaParser.ExponentExprContext context) { }

        public virtual void EnterUnaryExpr([NotNull] FormulaParser.UnaryExprContext context) { }

        public virtual void ExitUnaryExpr([NotNull] FormulaParser.UnaryExprContext context) { }

        public virtual void EnterOperand([NotNull] FormulaParser.OperandContext context) { }

        public virtual void ExitOperand([NotNull] FormulaParser.OperandContext context) { }

        public virtual void EnterLiteral([NotNull] FormulaParser.LiteralContext context) { }

        public virtual void ExitLiteral([NotNull] FormulaParser.LiteralContext context) { }

        public virtual void EnterFuncExpr([NotNull] FormulaParser.FuncExprContext context) { }

        public virtual void ExitFuncExpr([NotNull] FormulaParser.FuncExprContext context) { }

        public virtual void EnterOptionalParam([NotNull] FormulaParser.OptionalParamContext context) { }

        public virtual void ExitOptionalParam([NotNull] FormulaParser.OptionalParamContext context) { }

        public virtual void EnterEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }

        /// <inheritdoc />
        ///
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void ExitEveryRule([NotNull] Antlr4.Runtime.ParserRuleContext context) { }

        public virtual void VisitTerminal([NotNull] ITerminalNode node) { }

        /// <inheritdoc />
        ///
        /// <remarks>The default implementation does nothing.</remarks>
        public virtual void VisitErrorNode([NotNull] IErrorNode node) { }
    } // This code was generated by ANTLR 4.6.4
} // namespace Obnevio.Forms.FormulaParser
