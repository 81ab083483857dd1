/*
 * Parses formulas with the generated FormulaParser and checks the shape of the resulting context
 * tree. The checks cover operator precedence, labelled operand and operator lists, function
 * arguments and the token kinds of variable names. A small FormulaBaseVisitor subclass confirms
 * the contexts dispatch into a visitor.
 */
using System.Linq;
using Antlr4.Runtime;
using Obnevio.Forms.FormulaParser;
using Xunit;

namespace Obnevio.Forms.Tests
{
    using FormulaParser = Obnevio.Forms.FormulaParser.FormulaParser;

    // The formula grammar (012's Formula.g4) as both visitors read it: the parser generated at build time, with the
    // shipped visitor files, parsing as FormulaEvaluatorVisitor and FormulaGeneratorVisitor do (BailErrorStrategy).
    public class FormulaTests
    {
        /// <summary>
        /// BailErrorStrategy makes a syntax error throw instead of letting the parser recover and
        /// return a partial tree.
        /// </summary>
        static FormulaParser.FormulaContext Parse(string expression)
        {
            var parser = new FormulaParser(new CommonTokenStream(new FormulaLexer(new AntlrInputStream(expression))))
            {
                ErrorHandler = new BailErrorStrategy(),
            };
            return parser.formula();
        }

        /// <summary>
        /// This goes from the formula's expression to its and/or level, then to the first
        /// comparison operand, then to that operand's first additive expression.
        /// </summary>
        static FormulaParser.AddExprContext AddExpr(string expression) =>
            Parse(expression).expr().andOrExpr()._e[0]._e[0];

        /// <summary>
        /// The base visitor visits every child and folds the results through AggregateResult. With
        /// only numbers answering, the visit adds up every literal and ignores operators and signs.
        /// </summary>
        class NumberSum : FormulaBaseVisitor<double>
        {
            public override double VisitNumber(FormulaParser.NumberContext context) => double.Parse(context.NUM().GetText());
            protected override double AggregateResult(double aggregate, double nextResult) => aggregate + nextResult;
        }

        [Fact]
        public void ArithmeticBindsPowerOverProductOverSumAndContextsDispatchToTheShippedVisitor()
        {
            var sum = Assert.IsType<FormulaParser.AddSubContext>(AddExpr("1 + 2 * 3 ^ 2 - 4"));
            Assert.Equal(new[] { FormulaParser.ADD, FormulaParser.MINUS }, sum._op.Select(t => t.Type));
            var product = sum._e[1];
            Assert.Equal(FormulaParser.MULT, Assert.Single(product._op).Type);
            // In 3 ^ 2 the left 3 is the exponentExpr child and the right 2 is the unaryExpr
            // child.
            var power = Assert.IsType<FormulaParser.ExponentContext>(product._e[1]);
            Assert.Equal("3", power.exponentExpr().GetText());
            Assert.Equal("2", power.unaryExpr().GetText());

            // The numbers are 1, 2, 3 and 4; the minus signs are ignored, so the sum is 10.
            Assert.Equal(10, new NumberSum().Visit(Parse("1 + 2 * (3 - -4)")));
        }

        [Fact]
        public void StringConcatenationAndComparisonsJoinedByAndOr()
        {
            var andOr = Parse("\"a\" & Name <> \"ab\" AND TRUE OR !Done").expr().andOrExpr();
            Assert.Equal(new[] { FormulaParser.AND, FormulaParser.OR }, andOr._op.Select(t => t.Type));
            Assert.Equal(FormulaParser.NOT_EQUAL, Assert.Single(andOr._e[0]._op).Type);
            var concatenation = Assert.IsType<FormulaParser.StringExprContext>(andOr._e[0]._e[0]);
            Assert.Equal(new[] { "\"a\"", "Name" }, concatenation._e.Select(e => e.GetText()));
            // !Done sits in the third and/or operand, under its additive and product levels, as a
            // NotContext.
            Assert.IsType<FormulaParser.NotContext>(((FormulaParser.UnaryExpressionContext)((FormulaParser.AddSubContext)andOr._e[2]._e[0])._e[0]._e[0]).unaryExpr());
        }

        [Fact]
        public void FunctionCallTakesEmptyArgumentsAndFieldOperands()
        {
            var function = Assert.IsType<FormulaParser.FunctionContext>(
                Assert.IsType<FormulaParser.FunctionExpressionContext>(Operand("if(Price > 1, Items.Amount, )")).funcExpr());
            // The FUNC token includes the opening parenthesis.
            Assert.Equal("if(", function.FUNC().GetText());
            Assert.Equal(3, function._e.Count);
            // The comma before the closing parenthesis gives a third argument with no expression
            // in it.
            Assert.Null(function._e[2].andOrExpr());
            Assert.Equal("Items.Amount", function._e[1].GetText());

            Assert.Empty(((FormulaParser.FunctionContext)((FormulaParser.FunctionExpressionContext)Operand("TODAY()")).funcExpr())._e);
            // A plain VAR name may contain an apostrophe and a hyphen.
            Assert.Equal("first'-name", Assert.IsType<FormulaParser.VariableContext>(Operand("first'-name")).VAR().GetText());
            Assert.Equal("Items.Amount", Assert.IsType<FormulaParser.CollectionContext>(Operand("Items.Amount")).CVAL().GetText());
            // A name with one dot lexes as CVAL and one with two dots as DCVAL.
            Assert.Equal("A.B.c", Assert.IsType<FormulaParser.DoubleComplexContext>(Operand("A.B.c")).DCVAL().GetText());
        }

        /// <summary>
        /// This follows the first additive term down through its unary expression to the operand
        /// itself.
        /// </summary>
        static FormulaParser.OperandContext Operand(string expression) =>
            ((FormulaParser.OperandExpressionContext)((FormulaParser.UnaryExpressionContext)((FormulaParser.AddSubContext)AddExpr(expression))._e[0]._e[0]).unaryExpr()).operand();
    }
}
