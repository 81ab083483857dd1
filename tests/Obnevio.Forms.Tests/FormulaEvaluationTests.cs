/*
 * Runs formulas against a fixed XML dataset and checks the computed value, its type and the error
 * codes raised. Each evaluation loads a new document, builds a form field, creates the formula
 * against it and passes that field to FormulaEvaluatorVisitor. The last two tests send the formula
 * through FormulaFactory with FormulaGeneratorVisitor instead. They check the normalized
 * expression, the generated call string and the operands recorded from the process members
 * supplied.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.Forms.FormulaParser;
using Xunit;

namespace Obnevio.Forms.Tests
{
    // A calculated field's formula evaluated over a form's data by FormulaEvaluatorVisitor, and translated for the
    // browser by FormulaGeneratorVisitor through FormulaFactory, as 004's formula model joins them.
    public class FormulaEvaluationTests
    {
        /// <summary>
        /// Each element carries its member id in m_id and its type in type. Items repeats three
        /// times with distinct repeat_id values, which makes it a collection. Empty has no text, to
        /// test blank values.
        /// </summary>
        const string FormData = @"<dataset>
  <Price m_id='1' type='float'>2.5</Price>
  <Qty m_id='2' type='float'>4</Qty>
  <Name m_id='3' type='text'>Ada</Name>
  <Empty m_id='4' type='float'></Empty>
  <Items m_id='5' type='complex' repeat_id='1'><Amount m_id='6' type='float'>10</Amount><Kind m_id='7' type='text'>a</Kind></Items>
  <Items m_id='5' type='complex' repeat_id='2'><Amount m_id='6' type='float'>20</Amount><Kind m_id='7' type='text'>b</Kind></Items>
  <Items m_id='5' type='complex' repeat_id='3'><Amount m_id='6' type='float'>30</Amount><Kind m_id='7' type='text'>a</Kind></Items>
</dataset>";

        /// <summary>
        /// A fresh document is loaded on each call, so no evaluation sees data changed by another.
        /// </summary>
        static EvaluationResult Evaluate(string expression)
        {
            var data = new XmlDocument();
            data.LoadXml(FormData);
            var field = new cf_fields { field_id = 9, form_id = 1, cf_forms = new cf_forms { cf_bp_processes = new List<cf_bp_processes> { new cf_bp_processes() } } };
            // The formula is created against the field, and the evaluator below is handed that
            // same field as the one to evaluate and as the only field of the form.
            formula.CreateFieldTypedFormula(expression, field);
            return new FormulaEvaluatorVisitor(data).Evaluate(field, -1, new List<cf_fields> { field });
        }

        static string FrontendError(string expression)
        {
            var visitor = new FormulaEvaluatorVisitor(new XmlDocument());
            // The exception comes from a separate Evaluate call. The visitor over an empty
            // document is used only to convert that exception to its frontend code.
            return visitor.ConvertBackendErrorToFrontendError(Assert.ThrowsAny<CymeTixException>(() => Evaluate(expression)));
        }

        /// <summary>
        /// Worked values: 2^3^2 gives 64, so ^ groups left, as (2^3)^2, not 2^9 = 512. In the last
        /// case -2^2 is 4 because the minus binds before ^, 7 % 4 is 3 and 7 \ 2 is 3 by integer
        /// division, so the sum is 10.
        /// </summary>
        [Theory]
        [InlineData("1 + 2 * 3", 7)]
        [InlineData("(1 + 2) * 3 - 10 / 4", 6.5)]
        [InlineData("2 ^ 3 ^ 2", 64)]
        [InlineData("-2 ^ 2 + 7 % 4 + 7 \\ 2", 10)]
        public void ArithmeticFollowsPrecedence(string expression, double expected)
        {
            var result = Evaluate(expression);
            Assert.Equal(EvalType.Number, result.Type);
            Assert.Equal(expected, result.DVal);
        }

        [Fact]
        public void StringAndBooleanExpressions()
        {
            // & joins text, and the number 1 is written as "1".
            Assert.Equal("Ada is 1", Evaluate("Name & \" is \" & 1").SVal);
            Assert.True(Evaluate("1 < 2 AND \"x\" = \"x\"").BVal);
            // 1 / 0 raises #DIV/0 on its own (see the error test), so passing here shows the right
            // side of OR is not evaluated once the left is TRUE.
            Assert.True(Evaluate("TRUE OR 1 / 0 = 1").BVal);
            Assert.False(Evaluate("!(4 >= 3)").BVal);
        }

        [Fact]
        public void FunctionCallsComputeTheirValues()
        {
            Assert.Equal(1024, Evaluate("power(2, 10)").DVal);
            Assert.Equal("many", Evaluate("IF(Qty > 3, \"many\", \"few\")").SVal);
            // Rows whose Kind is "a" are the first and third, so the sum is 10 + 30 = 40.
            Assert.Equal(40, Evaluate("SUMIFS(Items.Amount, Items.Kind, \"a\")").DVal);
            // Of the amounts 10, 20 and 30, two are above 15.
            Assert.Equal(2, Evaluate("COUNTIF(Items.Amount, \">15\")").DVal);
        }

        [Fact]
        public void VariablesReadTheFormDataAndBlankCountsAsZero()
        {
            // qty matches Qty regardless of case: 2.5 * 4 = 10.
            Assert.Equal(10, Evaluate("Price * qty").DVal);
            // The blank Empty counts as 0, so the result is 0 + 1.
            Assert.Equal(1, Evaluate("Empty + 1").DVal);
        }

        [Fact]
        public void ErrorsMapToTheirFrontendCodes()
        {
            Assert.Equal("#DIV/0", FrontendError("1 / 0"));
            Assert.Equal("#!NUM", FrontendError("\"a\" + 1"));
            Assert.Equal("#!LOGICAL", FrontendError("IF(\"a\", 1)"));
            // An incomplete expression is a syntax error. It carries the generic error code rather
            // than one of the frontend codes above.
            Assert.Equal(FormsErrorCode.GenericFormsErrorMessage, Assert.ThrowsAny<CymeTixException>(() => Evaluate("Price *")).GetErrorCode());
        }

        [Fact]
        public void OperandsOfAnotherTypeAreReadNeitherAsZeroNorAsALogicalValue()
        {
            // A text value compared with 0 is not equal, so text is not read as zero.
            Assert.False(Evaluate("Items.Kind = 0").BVal);
            // The number 1 is not accepted as a logical operand, so OR raises #!LOGICAL.
            Assert.Equal("#!LOGICAL", FrontendError("FALSE OR 1"));
        }

        // A member of the process with its dataset entry and the form field of it.
        private static member MemberWithField(int id, string name, primitive_type type, cf_fields field)
        {
            // Links are set in both directions: member to dataset entry to field, and back from
            // field to dataset entry.
            var variable = new member { id = id, name = name, member_type_id = (int)type };
            var dataset = new cf_bp_dataset { member = variable, member_id = id, cf_fields = new List<cf_fields>() };
            variable.cf_bp_dataset.Add(dataset);
            field.cf_bp_dataset = dataset;
            dataset.cf_fields.Add(field);
            return variable;
        }

        [Fact]
        public void GeneratorTranslatesAFormulaAndRecordsItsOperands()
        {
            var price = MemberWithField(1, "Price", primitive_type.Float, new cf_fields { field_id = 12, form_id = 1 });
            var factory = new FormulaFactory();

            var result = factory.CreateFieldTypedFormula("price * 3 > power(2,3)", new cf_fields { field_id = 13, form_id = 1 },
                new List<member> { price }, new FormulaGeneratorVisitor(factory));

            // The name takes the member's own case and the function name is upper-cased. In the
            // generated calls the field reference becomes _NFIELD with the field id 12, and each
            // literal becomes _BN.
            Assert.Equal("Price * 3 > POWER(2,3)", result.expression);
            Assert.Equal("LF.f.GT(LF.f.MULT(LF.f._NFIELD(12),LF.f._BN('3')),LF.f.POWER(LF.f._BN('2'),LF.f._BN('3')))", result.parsed_expression);
            Assert.Equal(12, result.operands.OfType<field_typed_operand>().Single().trigger_field.field_id);
            Assert.Equal(FormulaErrorType.None, result.GetErrorType());
        }

        [Fact]
        public void GeneratorRewritesEachLaterReferenceInPlaceAndQuotesAnUnknownName()
        {
            var price = MemberWithField(1, "Price", primitive_type.Float, new cf_fields { field_id = 12, form_id = 1 });
            var colors = MemberWithField(2, "Colors", primitive_type.DATASET, new cf_fields { field_id = 14, form_id = 1, type = "checkbox", choices = "[{\"r\":\"Red\"}]", IsOtherAllowed = true });
            var factory = new FormulaFactory();

            // the checkbox's "other" is saved under its longer name, and the reference after it still in its place
            var result = factory.CreateFieldTypedFormula("colors.other & price", new cf_fields { field_id = 13, form_id = 1 },
                new List<member> { price, colors }, new FormulaGeneratorVisitor(factory));
            Assert.Equal("Colors._other_data & Price", result.expression);

            var unknown = factory.CreateFieldTypedFormula("first'-name + 1", new cf_fields { field_id = 15, form_id = 1 },
                new List<member>(), new FormulaGeneratorVisitor(factory));
            // A name matching no member stays in the output, quoted inside _UNKNOWNVAR with its
            // apostrophe escaped.
            Assert.Equal("LF.f.ADD(LF.f._UNKNOWNVAR('first\\'-name'),LF.f._BN('1'))", unknown.parsed_expression);
        }
    }
}
