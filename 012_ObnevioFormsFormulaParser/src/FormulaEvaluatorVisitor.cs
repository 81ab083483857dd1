/*
 * Evaluates the formula stored on a form field against the form's data, which is held as an XML
 * document, and returns a typed EvaluationResult. Evaluate stores per-call state (the expression,
 * the time zone, the calling field and repeat id, and the form's field list), parses the text with
 * the ANTLR lexer and parser, and walks the tree with the Visit methods below. Evaluation descends
 * from the formula and and/or levels through comparisons, concatenation, arithmetic and unary
 * operators down to literals, variables, collection references, arrays and function calls.
 * Variable and collection references are resolved by case-insensitive XPath under /dataset and
 * typed from each node's type attribute; functions are found by name in FunctionLibrary and
 * invoked through reflection. The constructor must run first to supply the XML document, and each
 * Evaluate call replaces the state that the visitors read.
 */
using System.Collections.Generic;
using System.Xml;
using Antlr4.Runtime;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Script.Serialization;
using System.Xml.XPath;
using Antlr4.Runtime.Misc;
using WebCommonCtrls;

using IToken = Antlr4.Runtime.IToken;

namespace Obnevio.Forms.FormulaParser
{
    /// <summary>
    /// Tree visitor that computes an EvaluationResult for each parse node and also serves as the
    /// evaluation service. The private properties hold the state of the current evaluation, so one
    /// instance works on one formula at a time.
    /// </summary>
    public class FormulaEvaluatorVisitor : FormulaBaseVisitor<EvaluationResult>, IFormulaEvaluationService
    {
        #region Error mappings.
        /// <summary>
        /// Maps back-end error codes to the short error strings shown in a formula field. Several
        /// codes share one string: both argument-count codes map to the same text, and so do
        /// division and modulo by zero. Codes not listed here are rethrown by
        /// ConvertBackendErrorToFrontendError.
        /// </summary>
        static readonly Dictionary<FormsErrorCode, string> _ErrorMappings = new Dictionary<FormsErrorCode, string>
        {
            #region Error: NumError
            {FormsErrorCode.NumError , "#!NUM" },
            #endregion Error: NumError

            #region Error: InvalidDateTimeFormatException
            {FormsErrorCode.InvalidDateTimeFormatException , "#!DATE" },
            #endregion Error: InvalidDateTimeFormatException

            #region Errors: Args
            {FormsErrorCode.TooFewArgsException , "#ARGS" },
            {FormsErrorCode.TooManyArgsException , "#ARGS" },
            #endregion Errors: Args

            #region Error: DivByZeroError
            {FormsErrorCode.ModByZeroException , "#DIV/0"},
            {FormsErrorCode.DivByZeroException , "#DIV/0" },
            #endregion Error: DivByZeroError

            #region Errors: Value
            {FormsErrorCode.InvalidParameterValueException , "#VALUE" },
            #endregion Errors: Value

            #region Errors: Name
            {FormsErrorCode.InvalidExpressionException, "#INDEX"},
            #endregion Errors: Name
            #region InvalidIntError
            {FormsErrorCode.InvalidIntException , "#!INT" },
            #endregion InvalidIntError

            #region InvalidLogicalValueError
            {FormsErrorCode.InvalidLogicalValueException , "#!LOGICAL" },
            #endregion InvalidLogicalValueError
        };

        #endregion Error mappings.

        #region Public methods that are invoked by the calling class.
        /// <summary>
        /// Form data supplied to the constructor; every variable, collection and double-complex
        /// reference is looked up in it under the /dataset root.
        /// </summary>
        private XmlDocument _XmlDoc { get; set; }
        /// <summary>
        /// FunctionLibrary instance taken in the constructor; it converts results to strings,
        /// supplies function metadata and is the target object of every reflected function call.
        /// </summary>
        private FunctionLibrary _FunctionLibrary { get; set; }
        /// <summary>
        /// Text of the formula being evaluated, set by Evaluate and attached to the generic parse
        /// and lookup errors.
        /// </summary>
        private string _FormulaExpression { get; set; }
        /// <summary>
        /// Time zone of the form's top-level process; NotPopulatedByUser passes it to TODAY and NOW
        /// in place of user arguments.
        /// </summary>
        private string _TimeZone { get; set; }
        /// <summary>
        /// Repeat id of the calling field, handed to ROW by NotPopulatedByUser.
        /// </summary>
        private int _CallingRepeatId { get; set; }
        /// <summary>
        /// Field whose formula is being evaluated; COLUMN receives its attribute_id.
        /// </summary>
        private Obnevio.Forms.EntityModels.cf_fields _CallingField { get; set; }
        /// <summary>
        /// Field definitions of the form, matched to XML nodes by comparing cf_bp_dataset.member_id
        /// with the node's m_id attribute to read IsNumberStringUsedAsText, and passed whole to
        /// COLUMN.
        /// </summary>
        private IEnumerable<Obnevio.Forms.EntityModels.cf_fields> _FieldListOfForm { get; set; }

        /// <summary>
        /// Evaluates the specified expression
        /// </summary>
        /// <param name="callingField">
        /// The field that has the expression that is being evaluated.
        /// </param>
        /// <param name="callingRepeatId">
        /// The repeat Id of the repeat in which the expression is being evaluated.
        /// Is -1 if the expression is not within a repeat.
        /// </param>
        public EvaluationResult Evaluate(Obnevio.Forms.EntityModels.cf_fields callingField, int callingRepeatId, IEnumerable<Obnevio.Forms.EntityModels.cf_fields> fieldListOfForm)
        {
            // callingField and its field_typed_formula are dereferenced here, so both must be
            // non-null.
            _FormulaExpression = callingField.field_typed_formula.expression;
            
            // The time zone comes from the top-level process of the field's form, not from the
            // field itself.
            _TimeZone = callingField
                .cf_forms.FindTopLevelProcess().tz_setting;
            // These assignments overwrite the previous call's state, so they must come before the
            // visit that reads them.
            _CallingField = callingField;
            _CallingRepeatId = callingRepeatId;
            _FieldListOfForm = fieldListOfForm;

            // Standard ANTLR pipeline: character stream, then lexer, then token stream, then
            // parser.
            var inputStream = new AntlrInputStream(_FormulaExpression);
            var exprLexer = new FormulaLexer(inputStream);
            var commonTokenStream = new CommonTokenStream(exprLexer);
            // BailErrorStrategy stops at the first syntax error and throws a
            // ParseCanceledException that wraps the RecognitionException instead of recovering, so
            // a malformed formula reaches the first catch block below rather than producing a
            // partial tree.
            var formulaParser = new FormulaParser(commonTokenStream)
            {
                ErrorHandler = new BailErrorStrategy(),
            };

            try
            {
                // formula() is the start rule and does the parsing; Visit then dispatches to
                // VisitFormula.
                var formulaContext = formulaParser.formula();
                var result = Visit(formulaContext);

                // Only numeric results are checked and rounded; strings, booleans and arrays are
                // returned exactly as the visitors produced them.
                if (result.Type == EvalType.Number)
                {
                    // A NaN result, for example from (-8)^0.5 where Math.Pow returns NaN, is
                    // reported as an invalid parameter value, which the error table shows as
                    // #VALUE. NaN is checked only on the final result, not on intermediate values.
                    if (double.IsNaN(result.DVal))
                    {
                        var ex = CymeTixExceptionFactory.Current.NewInvalidParameterValueException();
                        ex.AddDataToError("NaN", "The input caused the number result to be NaN.");
                        throw ex;
                    }

                    // Rounding hides binary floating-point noise: 0.1+0.2 is 0.30000000000000004
                    // as a double and comes back as 0.3.
                    result.DVal = _RoundTo15Digits(result.DVal);
                }
                return result;
            }
            catch (ParseCanceledException pce)
            {
                // A syntax error, whose base exception is a RecognitionException, becomes the
                // generic forms error carrying the expression; any other cancellation is wrapped
                // for logging with the expression attached.
                if (pce.GetBaseException() is RecognitionException)
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);
                else
                {
                    var ex = CymeTixExceptionFactory.Current.NewExceptionToLog(pce);
                    ex.AddDataToError("Input expression", _FormulaExpression);
                    throw ex;
                }
            }
            catch (CymeTixException e)
            {
                // Errors raised on purpose by the visitors and the function library pass through
                // unchanged, keeping their error codes for ConvertBackendErrorToFrontendError.
                throw;
            }
            catch(Exception e) 
            {
                // Any other failure is wrapped for logging and tagged with the expression text.
                var ex = CymeTixExceptionFactory.Current.NewExceptionToLog(e);
                ex.AddDataToError("Input expression", _FormulaExpression);
                throw ex;
            }
        }
        /// <summary>
        /// Rounds to 15 significant digits: it divides by the power of ten just above the number's
        /// magnitude so every digit falls after the decimal point, rounds to 15 decimals (the most
        /// Math.Round allows), and scales back. For 12345.678, Log10 is about 4.09, the floor plus
        /// one is 5, d is 100000, and 0.12345678 is rounded and multiplied back.
        /// </summary>
        private double _RoundTo15Digits(double num)
        {
            // Zero is returned at once because Log10(0) is negative infinity and the scaling below
            // would not work.
            if (num == 0)
                return 0;

            double d = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(num))) + 1);
            // For very large magnitudes, for example near 1e308, the scale factor 10^309 overflows
            // to infinity; an infinite input also gives infinity here. Both cases return the
            // number unrounded.
            if (double.IsInfinity(d))
                return num;
            return d * Math.Round(num / d, 15);
        }
        /// <summary>
        /// Coerces one array element to the type of the scalar it is compared with in
        /// VisitBoolExpr. Equal types are returned as is. Any value can become a string if
        /// ConvertResultToString yields non-null. Only a string can become a number, parsed with
        /// the invariant culture and thousands separators, so "1,234.5" becomes 1234.5. Every other
        /// case returns the value unchanged, which sends the comparison to the mismatched-type
        /// branch.
        /// </summary>
        private EvaluationResult _ConvertElementToType(EvaluationResult value, EvalType type)
        {
            if (value.Type == type)
                return value;
            if (type == EvalType.String)
            {
                var str = _FunctionLibrary.ConvertResultToString(value);
                if (str != null)
                    return new EvaluationResult { Type = EvalType.String, SVal = str };
            }
            else if (type == EvalType.Number && value.Type == EvalType.String
                && double.TryParse(value.SVal, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var num))
            {
                return new EvaluationResult { Type = EvalType.Number, DVal = num };
            }
            return value;
        }
        /// <summary>
        /// Convert a back-end error into the appropriate front-end error.
        /// </summary>
        /// <param name="backendError">
        /// The error that should be returned in the formula field.
        /// </param>
        public string ConvertBackendErrorToFrontendError(CymeTixException backendError)
        {
            // The code is looked up in the error table. An unmapped code is rethrown as the same
            // exception, so the caller receives the original error instead of a string.
            if (_ErrorMappings.ContainsKey(backendError.GetErrorCode()))
            {
                return _ErrorMappings[backendError.GetErrorCode()];
            }
            else
            {
                throw backendError;
            }
        }
        #endregion Public methods that are invoked by the calling class.

        /// <summary>
        /// Constructor for the calculator visitor.
        /// </summary>
        /// <param name="xDocument">
        /// An XML Document which has been prefilled with the form's data.
        /// </param>
        public FormulaEvaluatorVisitor(XmlDocument xDocument)
        {
            // The static FunctionLibrary.Current instance is used for every evaluation made by
            // this visitor.
            _FunctionLibrary = FunctionLibrary.Current;

            // The document must already hold the form's values; this class only reads it.
            _XmlDoc = xDocument;
        }

        /// <summary>
        /// A formula context without an expression child is reported as the generic forms error for
        /// the current expression.
        /// </summary>
        public override EvaluationResult VisitFormula(FormulaParser.FormulaContext context)
        {
            if (context.expr() == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);
            }
            return Visit(context.expr());
        }
        /// <summary>
        /// As in VisitFormula, a missing child is reported as the generic error rather than
        /// visited.
        /// </summary>
        public override EvaluationResult VisitExpr(FormulaParser.ExprContext context)
        {
            if (context.andOrExpr() == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);
            }
            return Visit(context.andOrExpr());
        }
        /// <summary>
        /// Evaluates a chain of AND and OR operators from left to right, where _e holds the
        /// operands and _op the operators. AND binds tighter than OR, and operands that cannot
        /// change the result are not visited. Trace for "false AND x OR y": the AND with a false
        /// result is not the last operator, so i jumps to the OR at index 1; that OR sees false and
        /// visits y, which becomes the result. x is never evaluated.
        /// </summary>
        public override EvaluationResult VisitAndOrExpr(FormulaParser.AndOrExprContext context)
        {
            var result = Visit(context._e[0]);

            // With no operators the single operand is returned whatever its type, so a plain
            // number or string formula passes through this level.
            if (context._op.Count == 0)
                return result; //Short circuit if there are no n-array nodes.

            // Once operators are present, every operand that is evaluated must be Boolean;
            // otherwise an invalid logical value error is raised (#!LOGICAL in the error table).
            if (result.Type != EvalType.Boolean)
            {
                throw CymeTixExceptionFactory.Current.NewInvalidLogicalValueException(_FunctionLibrary.ConvertResultToString(result));
            }

            EvaluationResult tempResult;

            var i = 0;
            while (i < context._op.Count && i + 1 < context._e.Count)
            {
                // OR with a true left side returns at once, so "true OR 5" yields true and the
                // non-boolean 5 is never checked.
                if (context._op[i].Type == FormulaParser.OR)
                {
                    if (result.BVal)
                        return result;
                    else
                    {
                        result = Visit(context._e[i + 1]);
                        if (result.Type != EvalType.Boolean)
                        {
                            throw CymeTixExceptionFactory.Current.NewInvalidLogicalValueException(_FunctionLibrary.ConvertResultToString(result));
                        }
                        i++;
                    }
                }
                else if (context._op[i].Type == FormulaParser.AND && result.BVal)
                {
                    tempResult = Visit(context._e[i + 1]);

                    if (tempResult.Type != EvalType.Boolean)
                    {
                        throw CymeTixExceptionFactory.Current.NewInvalidLogicalValueException(_FunctionLibrary.ConvertResultToString(tempResult));
                    }

                    result.BVal = result.BVal && tempResult.BVal;
                    i++;
                }
                else
                {
                    // Reached by an AND whose left side is already false. If this is the last
                    // operator, false is the answer; otherwise the AND group is skipped up to the
                    // next OR.
                    if (i+1 == context._op.Count) //if we are on the last operator, a false AND decides the result
                        return result;
                    else
                    {
                        //skip to the next OR, because AND binds tighter than OR
                        i = context._op.ToList().FindIndex(i + 1, o => o.Type == FormulaParser.OR);
                        
                        // With no later OR, the false AND group decides the whole chain; otherwise
                        // the loop resumes at that OR, which then evaluates the operand after it.
                        if (i == -1) //no OR operators were found
                            return result;
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Evaluates a chain of comparison operators. Each step compares the running left value
        /// with the next operand, and the Boolean outcome becomes the left value for the next step.
        /// So "1 &lt; 2 &lt; 3" first gives true, then compares true with the number 3: mismatched
        /// types with "&lt;" give false.
        /// </summary>
        public override EvaluationResult VisitBoolExpr(FormulaParser.BoolExprContext context)
        {
            // With no operators the operand is returned unchanged, so the result need not be
            // Boolean.
            if (context._op.Count == 0)
                return Visit(context._e[0]); //Short circuit if there are no n-array nodes.

            var result = new EvaluationResult { Type = EvalType.Boolean };

            var tempResult = Visit(context._e[0]);

            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                var nextResult = Visit(context._e[i + 1]);

                // When one side is a non-empty array and the other is not, the array's first
                // element is coerced to the other side's type. A collection holding "5" compared
                // with 5 thus compares 5 with 5. Empty arrays are left alone and fall to the
                // mismatched-type branch.
                if (tempResult.Type == EvalType.Array && tempResult.ArrayVal.Count > 0 && nextResult.Type != EvalType.Array)
                {
                    tempResult = _ConvertElementToType(tempResult.ArrayVal[0], nextResult.Type);
                }

                else if (tempResult.Type != EvalType.Array && nextResult.Type == EvalType.Array && nextResult.ArrayVal.Count > 0)
                {
                    nextResult = _ConvertElementToType(nextResult.ArrayVal[0], tempResult.Type);
                }

                if (tempResult.Type == EvalType.String && nextResult.Type == EvalType.String)
                {
                    // Strings are compared ordinally, by UTF-16 code unit and case-sensitively:
                    // "a" > "B" is true because 'a' is 97 and 'B' is 66.
                    var comparison = string.CompareOrdinal(tempResult.SVal, nextResult.SVal);

                    switch (context._op[i].Type)
                    {
                        case FormulaParser.GREATER_THAN:
                            result.BVal = comparison > 0;
                            break;
                        case FormulaParser.GREATER_THAN_OR_EQUAL:
                            result.BVal = (comparison > 0 || comparison == 0);
                            break;
                        case FormulaParser.LESS_THAN:
                            result.BVal = comparison < 0;
                            break;
                        case FormulaParser.LESS_THAN_OR_EQUAL:
                            result.BVal = (comparison < 0 || comparison == 0);
                            break;
                        case FormulaParser.EQUAL:
                            result.BVal = (comparison == 0);
                            break;
                        case FormulaParser.NOT_EQUAL:
                            result.BVal = (comparison < 0 || comparison > 0);
                            break;
                    }
                }
                else if (tempResult.Type == EvalType.Number && nextResult.Type == EvalType.Number)
                {
                    switch (context._op[i].Type)
                    {
                        case FormulaParser.GREATER_THAN:
                            result.BVal = tempResult.DVal > nextResult.DVal;
                            break;
                        case FormulaParser.GREATER_THAN_OR_EQUAL:
                            result.BVal = tempResult.DVal >= nextResult.DVal;
                            break;
                        case FormulaParser.LESS_THAN:
                            result.BVal = tempResult.DVal < nextResult.DVal;
                            break;
                        case FormulaParser.LESS_THAN_OR_EQUAL:
                            result.BVal = tempResult.DVal <= nextResult.DVal;
                            break;
                        case FormulaParser.EQUAL:
                            result.BVal = tempResult.DVal == nextResult.DVal;
                            break;
                        case FormulaParser.NOT_EQUAL:
                            result.BVal = tempResult.DVal != nextResult.DVal;
                            break;
                    }
                }
                else if (tempResult.Type == EvalType.Boolean && nextResult.Type == EvalType.Boolean)
                {
                    // Booleans are compared as 1 and 0, so true > false holds.
                    tempResult.DVal = Convert.ToDouble(tempResult.BVal);
                    nextResult.DVal = Convert.ToDouble(nextResult.BVal);

                    switch (context._op[i].Type)
                    {
                        case FormulaParser.GREATER_THAN:
                            result.BVal = tempResult.DVal > nextResult.DVal;
                            break;
                        case FormulaParser.GREATER_THAN_OR_EQUAL:
                            result.BVal = tempResult.DVal >= nextResult.DVal;
                            break;
                        case FormulaParser.LESS_THAN:
                            result.BVal = tempResult.DVal < nextResult.DVal;
                            break;
                        case FormulaParser.LESS_THAN_OR_EQUAL:
                            result.BVal = tempResult.DVal <= nextResult.DVal;
                            break;
                        case FormulaParser.EQUAL:
                            result.BVal = tempResult.DVal == nextResult.DVal;
                            break;
                        case FormulaParser.NOT_EQUAL:
                            result.BVal = tempResult.DVal != nextResult.DVal;
                            break;
                    }
                }
                else if ((tempResult.Type == EvalType.String && string.IsNullOrEmpty(tempResult.SVal) &&
                    nextResult.Type == EvalType.Number && nextResult.DVal == 0 && nextResult.ConvertedBlanktoZero)
                    ||
                    (nextResult.Type == EvalType.String && string.IsNullOrEmpty(nextResult.SVal) &&
                    tempResult.Type == EvalType.Number && tempResult.DVal == 0 && tempResult.ConvertedBlanktoZero))
                {
                    result.BVal = context._op[i].Type == FormulaParser.EQUAL ||
                    context._op[i].Type == FormulaParser.GREATER_THAN_OR_EQUAL ||
                    context._op[i].Type == FormulaParser.LESS_THAN_OR_EQUAL;
                }
                else
                {
                    // Any other type mix, for example the string "5" against the number 5, is
                    // unequal: only <> gives true.
                    switch (context._op[i].Type)
                    {
                        case FormulaParser.NOT_EQUAL:
                            result.BVal = true;
                            break;
                        default:
                            //For all other operators, operands which differ in type can't be compared.
                            result.BVal = false;
                            break;
                    }
                }

                tempResult = result;
            }
            return result;
        }
        /// <summary>
        /// Folds + and - from left to right, so "1-2+3" is (1-2)+3 = 2. Any operator other than ADD
        /// is treated as subtraction, and type handling is left to FunctionLibrary.ADD and SUB.
        /// </summary>
        public override EvaluationResult VisitAddSub(FormulaParser.AddSubContext context)
        {
            var result = Visit(context._e[0]);

            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                var tempResult = Visit(context._e[i + 1]);

                if (context._op[i].Type == FormulaParser.ADD)
                    result = _FunctionLibrary.ADD(result, tempResult);
                else
                    result = _FunctionLibrary.SUB(result, tempResult);
            }

            return result;
        }
        /// <summary>
        /// Concatenates every operand as a string. The result reuses the first operand's result,
        /// with its type forced to String. An operand that ConvertResultToString cannot turn into a
        /// string makes the call fail with an invalid parameter value (#VALUE).
        /// </summary>
        private EvaluationResult _AddExpressionsAsStrings(FormulaParser.StringExprContext context)
        {
            var result = Visit(context._e[0]);

            // An operand whose first token begins with a double quote is a string literal. The
            // flag is set before the conversion so ConvertResultToString can see it.
            result.isSValConst = context._e[0].Start.Text.StartsWith("\"");
            result.SVal = _FunctionLibrary.ConvertResultToString(result);
            result.Type = EvalType.String;

            if (result.SVal == null)
            {
                throw CymeTixExceptionFactory.Current.NewInvalidParameterValueException(); //Parameter cannot be a datatype which can't be converted to string.
            }

            // Starts at 1 because the first operand already seeded the result.
            for (int i = 1; i < context._e.Count; i++)
            {
                var tempResult = Visit(context._e[i]);

                tempResult.isSValConst = context._e[i].Start.Text.StartsWith("\"");

                var str = _FunctionLibrary.
                    ConvertResultToString(tempResult);

                if (str == null)
                {
                    throw CymeTixExceptionFactory.Current.NewInvalidParameterValueException(); //Parameter cannot be a datatype which can't be converted to string.
                }

                result.SVal += str;
            }

            return result;
        }

        public override EvaluationResult VisitStringExpr(FormulaParser.StringExprContext context)
        {
            return _AddExpressionsAsStrings(context);
        }
        /// <summary>
        /// Applies *, /, MOD and IDIV from left to right to numeric operands. A blank coming from a
        /// variable is first turned into a number by ConvertBlankToNumberIfFromVisitVariable; any
        /// other non-number raises an invalid number error (#!INT in the error table).
        /// </summary>
        public override EvaluationResult VisitMultExpr(FormulaParser.MultExprContext context)
        {
            var result = Visit(context._e[0]);
            FunctionLibrary.Current.ConvertBlankToNumberIfFromVisitVariable(ref result);

            // The first operand is type-checked only when an operator follows, so a lone operand
            // passes through whatever its type.
            if (context._op.Count > 0 && result.Type != EvalType.Number)
                throw CymeTixExceptionFactory.Current.NewInvalidNumException(_FunctionLibrary.ConvertResultToString(result));

            for (int i = 0; i < context._op.Count && i + 1 < context._e.Count; i++)
            {
                var tempResult = Visit(context._e[i + 1]);
                FunctionLibrary.Current.ConvertBlankToNumberIfFromVisitVariable(ref tempResult);

                if (tempResult.Type != EvalType.Number)
                    throw CymeTixExceptionFactory.Current.NewInvalidNumException(_FunctionLibrary.ConvertResultToString(tempResult));

                switch (context._op[i].Type)
                {
                    case FormulaParser.MULT:
                        result.DVal *= tempResult.DVal;
                        break;
                    case FormulaParser.DIV:
                        // A zero divisor raises a division-by-zero error for DIV, MOD and IDIV
                        // alike, carrying the dividend.
                        if (tempResult.DVal == 0)
                            throw CymeTixExceptionFactory.Current.NewDivByZeroException(result.DVal);

                        result.DVal /= tempResult.DVal;
                        break;
                    case FormulaParser.MOD:
                        if (tempResult.DVal == 0)
                            throw CymeTixExceptionFactory.Current.NewDivByZeroException(result.DVal);

                        // C# % keeps the sign of the dividend: -7 MOD 2 gives -1.
                        result.DVal %= tempResult.DVal;
                        break;
                    case FormulaParser.IDIV:
                        if (tempResult.DVal == 0)
                            throw CymeTixExceptionFactory.Current.NewDivByZeroException(result.DVal);

                        // Integer division truncates toward zero: -7 IDIV 2 is -3.5 truncated to
                        // -3.
                        result.DVal = Math.Truncate(result.DVal / tempResult.DVal);
                        break;
                }
            }

            return result;
        }
        /// <summary>
        /// Raises the base from exponentExpr to the power from unaryExpr. Both go through the same
        /// blank-to-number conversion and number check as multiplication, and the result is a new
        /// Number. Math.Pow can return NaN, as in (-8)^(1/3); Evaluate rejects that only when it is
        /// the final result.
        /// </summary>
        public override EvaluationResult VisitExponent(FormulaParser.ExponentContext context)
        {
            var result = Visit(context.exponentExpr());
            FunctionLibrary.Current.ConvertBlankToNumberIfFromVisitVariable(ref result);

            if (result.Type != EvalType.Number)
                throw CymeTixExceptionFactory.Current.NewInvalidNumException(_FunctionLibrary.ConvertResultToString(result));

            var exponentResult = Visit(context.unaryExpr());

            FunctionLibrary.Current.ConvertBlankToNumberIfFromVisitVariable(ref exponentResult);

            if (exponentResult.Type != EvalType.Number)
                throw CymeTixExceptionFactory.Current.NewInvalidNumException(_FunctionLibrary.ConvertResultToString(exponentResult));

            return new EvaluationResult
            {
                Type = EvalType.Number,
                DVal = Math.Pow(result.DVal, exponentResult.DVal)
            };
        }
        /// <summary>
        /// This and the other one-line Visit overrides forward to their only child so that the
        /// typed visitors are reached.
        /// </summary>
        public override EvaluationResult VisitUnaryExpression(FormulaParser.UnaryExpressionContext context)
        {
            return Visit(context.unaryExpr());
        }
        /// <summary>
        /// Unary minus needs a number (blanks from variables are converted first) and negates the
        /// operand in place.
        /// </summary>
        public override EvaluationResult VisitMinus(FormulaParser.MinusContext context)
        {
            var result = Visit(context.operand());
            FunctionLibrary.Current.ConvertBlankToNumberIfFromVisitVariable(ref result);

            if (result.Type != EvalType.Number)
                throw CymeTixExceptionFactory.Current.NewInvalidNumException(_FunctionLibrary.ConvertResultToString(result));

            result.DVal = -1 * result.DVal;
            return result;
        }
        /// <summary>
        /// Unary plus only enforces the number check; the value is returned unchanged.
        /// </summary>
        public override EvaluationResult VisitPlus(FormulaParser.PlusContext context)
        {
            var result = Visit(context.operand());
            FunctionLibrary.Current.ConvertBlankToNumberIfFromVisitVariable(ref result);

            if (result.Type != EvalType.Number)
                throw CymeTixExceptionFactory.Current.NewInvalidNumException(_FunctionLibrary.ConvertResultToString(result));

            return result;
        }
        /// <summary>
        /// NOT requires a Boolean operand and flips it; any other type raises the invalid logical
        /// value error.
        /// </summary>
        public override EvaluationResult VisitNot(FormulaParser.NotContext context)
        {
            var result = Visit(context.operand());

            if (result.Type != EvalType.Boolean)
                throw CymeTixExceptionFactory.Current.NewInvalidLogicalValueException(_FunctionLibrary.ConvertResultToString(result));

            result.BVal = !result.BVal;
            return result;
        }
        public override EvaluationResult VisitOperandExpression(FormulaParser.OperandExpressionContext context)
        {
            return Visit(context.operand());
        }
        public override EvaluationResult VisitLiteralExpression(FormulaParser.LiteralExpressionContext context)
        {
            return Visit(context.literal());
        }
        public override EvaluationResult VisitFunctionExpression(FormulaParser.FunctionExpressionContext context)
        {
            return Visit(context.funcExpr());
        }
        /// <summary>
        /// Resolves a choice reference such as an "other" entry or a named choice on a list node (a
        /// radio or checkbox group) and returns a Boolean for a named choice, or the typed text of
        /// the "other" entry. The node's m_id attribute is used to find the field definition, so
        /// the node is expected to carry that attribute.
        /// </summary>
        EvaluationResult VisitListChoice(XmlNode node, string choiceName)
        {
            var isNumberStringUsedAsText = false;

            // A node with no matching field keeps the defaults: numeric text is parsed as a
            // number, and the radio branch below is skipped.
            var field = _FieldListOfForm
                .Where(i => i.cf_bp_dataset?.member_id?.ToString() == node.Attributes["m_id"].Value)
                .FirstOrDefault();

            if(field != null)
                isNumberStringUsedAsText = field.IsNumberStringUsedAsText;

            // "other" refers to a real choice only when the field's choices JSON has an entry
            // whose first value is "other" (case-insensitively). Otherwise it is rewritten to
            // "_other_data", the free text typed into the other box. Without a field definition,
            // the rewrite always happens.
            if (choiceName.Equals("other", StringComparison.OrdinalIgnoreCase))
            {
                var otherExists = false;
                if (field != null)
                {
                    var js = new JavaScriptSerializer();
                    var choices = js.Deserialize<List<Dictionary<string, string>>>(field.choices);
                    for (var i = 0; i < choices.Count && !otherExists; i++)
                    {
                        var choice = choices[i].FirstOrDefault();
                        if (choice.Value.Equals("other", StringComparison.OrdinalIgnoreCase))
                        {
                            otherExists = true;
                        }
                    }
                }

                if (!otherExists)
                {
                    choiceName = "_other_data";
                }
            }

            // Free text counts only when the ./_other child reads "checked"; otherwise, or when
            // that text is blank, an empty string is returned.
            if (choiceName.Equals("_other_data", StringComparison.OrdinalIgnoreCase))
            {
                if (node.SelectSingleNode("./_other").InnerText == "checked")
                {
                    var otherDataNode = node.SelectSingleNode("./_other_data");
                    if (string.IsNullOrEmpty(otherDataNode.InnerText))
                    {
                        // Interpret a blank other as a string because the field may require at least one radio or checkbox
                        // to be marked.
                        return new EvaluationResult { Type = EvalType.String, SVal = string.Empty };
                    }
                    else
                    {
                        // Non-blank text becomes a Number unless the field marks number strings as
                        // text: "1,250" yields 1250, while "abc" stays a string.
                        if (!isNumberStringUsedAsText && double.TryParse(otherDataNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var otherData))
                        {
                            // Number
                            return new EvaluationResult { Type = EvalType.Number, DVal = otherData };
                        }
                        else
                        {
                            // Just string
                            return new EvaluationResult { Type = EvalType.String, SVal = otherDataNode.InnerText };
                        }
                    }
                }
                else
                {
                    return new EvaluationResult { Type = EvalType.String, SVal = string.Empty };
                }
            }
            else if (field != null && field.type == "radio")
            {
                return new EvaluationResult { Type = EvalType.Boolean, BVal = node.InnerText.ToLower() == choiceName.ToLower() };
            }

            // Select where the child checkbox with the name *choiceName* is checked. Because this XPath would match things in a repeat nested inside a checkbox,
            // we use the "./" to resolve ambiguity and make sure it's direct decedents of this checkbox matched.
            var XPath = $"./node()[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{choiceName.ToLower()}']";
            // The XPath matches only direct children and folds A to Z to lower case, so the choice
            // element is found whatever its case; its text "checked" means selected.
            var checkBoxNode = node.SelectSingleNode(XPath);
            if (checkBoxNode != null)
            {
                return new EvaluationResult { Type = EvalType.Boolean, BVal = checkBoxNode.InnerText == "checked" };
            }
            else
            {
                // Without a child element of that name, the node's own text is compared with the
                // choice name.
                return new EvaluationResult { Type = EvalType.Boolean, BVal = node.InnerText.ToLower() == choiceName.ToLower() };
            }
        }
        /// <summary>
        /// Resolves a two-part reference, container and child, into an array holding the child's
        /// value from every matching top-level node, ordered by numeric repeat_id with a missing id
        /// counted as 0. The values are typed as in VisitVariable and flagged FromVisitVariable. No
        /// matching node gives an empty array.
        /// </summary>
        public override EvaluationResult VisitCollection(FormulaParser.CollectionContext context)
        {
            // SplitReference is expected to yield at least two parts: [0] names the container and
            // [1] the child.
            var ruleText = FormulaGeneratorVisitor.SplitReference(context.CVAL().GetText());

            var XPath = $"/dataset/*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{ruleText[0].ToLower()}']";
            
            var nodeList = _XmlDoc.SelectNodes(XPath);

            var result = new EvaluationResult { Type = EvalType.Array, ArrayVal = new List<EvaluationResult>() };

            if (nodeList.Count == 0)
            {
                return result;
            }

            foreach (XmlNode node in nodeList.Cast<XmlNode>().OrderBy(r => Convert.ToDecimal(r.Attributes["repeat_id"] == null ? "0" : r.Attributes["repeat_id"].Value)))
            {

                var isNumberStringUsedAsText = false;

                // A single matching node of type list is a choice reference, not a repeat, so it
                // returns the VisitListChoice result directly instead of an array.
                if (node.Attributes["type"].Value == "list" && nodeList.Count == 1)
                {
                    return VisitListChoice(node, ruleText[1]);
                }

                XmlNode childNode;

                {
                    var childXPath = $"./node()[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{ruleText[1].ToLower()}']";
                    childNode = node.SelectSingleNode(childXPath);
                }

                // A container without the named child is treated as an invalid reference.
                if (childNode == null)
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);

                var field = _FieldListOfForm
                    .Where(i => i.cf_bp_dataset?.member_id?.ToString() == childNode.Attributes["m_id"].Value)
                    .FirstOrDefault();

                if (field != null)
                    isNumberStringUsedAsText = field.IsNumberStringUsedAsText;

                // A blank non-text value adds an empty string so later elements keep their
                // positions across repeats. A blank text value goes through the switch and is
                // stored as an empty string too.
                if (string.IsNullOrEmpty(childNode.InnerText) && childNode.Attributes["type"].Value != "text")
                {
                    result.ArrayVal.Add(new EvaluationResult {
                        Type = EvalType.String,
                        SVal = string.Empty,
                        FromVisitVariable = true
                    }); //Keep the position in which the empty string node occured.
                }
                else
                {
                    var tempResult = new EvaluationResult
                    {
                        FromVisitVariable = true
                    };

                    switch (childNode.Attributes["type"].Value)
                    {
                        case "text":
                            tempResult.Type = EvalType.String;
                            tempResult.SVal = childNode.InnerText;
                            break;
                        case "currency":
                        case "float":
                            // Number parsing uses the invariant culture with thousands separators;
                            // text that does not parse is kept as a string rather than raising an
                            // error.
                            if (double.TryParse(childNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempResult.DVal))
                                tempResult.Type = EvalType.Number;
                            else
                            {
                                tempResult.Type = EvalType.String;
                                tempResult.SVal =childNode.InnerText;
                            }
                            break;
                        case "list":
                            // "_other" as the stored value becomes an empty string.
                            if(childNode.InnerText == "_other")
                            {
                                tempResult.Type = EvalType.String;
                                tempResult.SVal = string.Empty;
                            }
                            else if(!isNumberStringUsedAsText && double.TryParse(childNode.InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempResult.DVal))
                                tempResult.Type = EvalType.Number;
                            else
                            {
                                tempResult.Type = EvalType.String;
                                tempResult.SVal = childNode.InnerText;
                            }
                            break;
                        case "time":
                            // DateTime.TryParse uses the current culture, unlike the
                            // invariant-culture number parses. For a time value, % 1 keeps only
                            // the fractional part of the serial number: 45000.75 becomes 0.75.
                            if (DateTime.TryParse(childNode.InnerText, out tempResult.DateVal))
                            {
                                tempResult.Type = EvalType.Number;
                                tempResult.DVal = _FunctionLibrary.DateToSerialNumber(tempResult.DateVal) % 1;
                            }
                            else
                            {
                                tempResult.Type = EvalType.String;
                                tempResult.SVal = childNode.InnerText;
                            }
                            break;
                        case "datetime":
                            if (DateTime.TryParse(childNode.InnerText, out tempResult.DateVal))
                            {
                                tempResult.Type = EvalType.Number;
                                tempResult.DVal = _FunctionLibrary.DateToSerialNumber(tempResult.DateVal);
                            }
                            else
                            {
                                tempResult.Type = EvalType.String;
                                tempResult.SVal = childNode.InnerText;
                            }
                            break;
                        default:
                            // An unrecognised type attribute makes the whole reference fail with
                            // the generic error.
                            throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);
                    }

                    result.ArrayVal.Add(tempResult);
                }
            }

            return result;
        }
        /// <summary>
        /// Resolves a three-part reference (collection, checkbox, choice) into an array holding one
        /// VisitListChoice result per repeat, ordered by repeat_id. Unlike VisitCollection, no
        /// matching node is an error here, not an empty array.
        /// </summary>
        public override EvaluationResult VisitDoubleComplex(FormulaParser.DoubleComplexContext context)
        {
            var ruleText = FormulaGeneratorVisitor.SplitReference(context.DCVAL().GetText());

            var XPath = $"/dataset/*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{ruleText[0].ToLower()}']"; ;
            var nodeList = _XmlDoc.SelectNodes(XPath);

            if (nodeList.Count == 0)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);

            var result = new EvaluationResult { Type = EvalType.Array };

            result.ArrayVal = new List<EvaluationResult>();

            foreach (XmlNode r in nodeList.Cast<XmlNode>().OrderBy(r => Convert.ToDecimal(r.Attributes["repeat_id"] == null ? "0" : r.Attributes["repeat_id"].Value)))
            {
                // Every matching node must be of type complex, and the named child must be of type
                // list; otherwise a plain exception is thrown, which Evaluate wraps for logging.
                if (r.Attributes["type"].Value != "complex")
                {
                    throw new Exception("PH: XML Node that was expected to be a collection node did not have a complex type.");
                }

                {
                    var XPath2 = $"./node()[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{ruleText[1].ToLower()}']";
                    var node = r.SelectSingleNode(XPath2);
                    if (node == null)
                        throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);
                    if (node.Attributes["type"].Value != "list")
                    {
                        throw new Exception("PH: XML Node that was expected to be a checkbox within a collection did not have a list type.");
                    }
                    
                    // Part [2] of the reference names the choice tested in each repeat.
                    result.ArrayVal.Add(VisitListChoice(node, ruleText[2]));
                }
            }

            return result;
        }
        /// <summary>
        /// Reads one field from the form data and types it from the node's type attribute. Single
        /// quotes are removed from the variable text before it goes into the XPath.
        /// </summary>
        public override EvaluationResult VisitVariable(FormulaParser.VariableContext context)
        {
            var XPath = $"/dataset/*[translate(name(), 'ABCDEFGHIJKLMNOPQRSTUVWXYZ', 'abcdefghijklmnopqrstuvwxyz') = '{context.VAR().GetText().Replace("'", "").ToLower()}']";
            var nodeList = _XmlDoc.SelectNodes(XPath);
            // Exactly one node must match; none, or several as with a field inside a repeat, is
            // reported as the generic error.
            if (nodeList.Count != 1)
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);

            // An empty value becomes an empty string flagged FromVisitVariable, whatever the type.
            // The arithmetic visitors use the flag to convert the blank to a number.
            if (nodeList[0].InnerText.Length == 0)
            {
                return new EvaluationResult
                {
                    Type = EvalType.String,
                    SVal = string.Empty,
                    FromVisitVariable = true
                }; //Keep the position in which the empty string node occured.
            }

            var isNumberStringUsedAsText = false;

            // The matching field definition decides whether numeric-looking list values stay text.
            var field = _FieldListOfForm
                .Where(i => i.cf_bp_dataset?.member_id?.ToString() == nodeList[0].Attributes["m_id"].Value)
                .FirstOrDefault();

            if (field != null)
                isNumberStringUsedAsText = field.IsNumberStringUsedAsText;

            var result = new EvaluationResult
            {
                FromVisitVariable = true
            };

            switch (nodeList[0].Attributes["type"].Value)
            {
                case "text":
                    result.Type = EvalType.String;
                    result.SVal = nodeList[0].InnerText;
                    break;
                case "currency":
                case "float":
                    // Uses the invariant culture with thousands separators, so "1,234.50" gives
                    // 1234.5; unparseable text is kept as a string.
                    if (double.TryParse(nodeList[0].InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result.DVal))
                    {
                        result.Type = EvalType.Number;
                    }
                    else
                    {
                        result.Type = EvalType.String;
                        result.SVal = nodeList[0].InnerText;
                    }
                    break;
                case "list":
                    // For a list the stored value "_other" becomes an empty string; numeric values
                    // become numbers unless the field keeps number strings as text.
                    if (nodeList[0].InnerText == "_other")
                    {
                        result.Type = EvalType.String;
                        result.SVal = string.Empty;
                    }
                    else if (!isNumberStringUsedAsText && double.TryParse(nodeList[0].InnerText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result.DVal))
                        result.Type = EvalType.Number;
                    else
                    {
                        result.Type = EvalType.String;
                        result.SVal = nodeList[0].InnerText;
                    }
                    break;
                case "time":
                    // DateTime.TryParse uses the current culture. A time keeps only the fractional
                    // part of its serial number, while a datetime keeps the full serial number.
                    if (DateTime.TryParse(nodeList[0].InnerText, out result.DateVal))
                    {
                        result.Type = EvalType.Number;
                        result.DVal = _FunctionLibrary.DateToSerialNumber(result.DateVal) % 1;
                    }
                    else
                    {
                        result.Type = EvalType.String;
                        result.SVal = nodeList[0].InnerText;
                    }
                    break;
                case "datetime":
                    if (DateTime.TryParse(nodeList[0].InnerText, out result.DateVal))
                    {
                        result.Type = EvalType.Number;
                        result.DVal = _FunctionLibrary.DateToSerialNumber(result.DateVal);
                    }
                    else
                    {
                        result.Type = EvalType.String;
                        result.SVal = nodeList[0].InnerText;
                    }
                    break;
                default:
                    // An unknown type attribute fails the whole evaluation with the generic error.
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.GenericFormsErrorMessage, _FormulaExpression);
            }

            return result;
        }
        /// <summary>
        /// Parentheses re-enter at the and/or level, so any expression can appear inside them,
        /// whatever the surrounding precedence.
        /// </summary>
        public override EvaluationResult VisitParens(FormulaParser.ParensContext context)
        {
            return Visit(context.andOrExpr());
        }
        public override EvaluationResult VisitNumber(FormulaParser.NumberContext context)
        {
            var result = new EvaluationResult { Type = EvalType.Number };
            // Parsed with the invariant culture, so "." is the decimal point and "," is accepted
            // as a thousands separator.
            if (!double.TryParse(context.NUM().GetText(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out result.DVal))
            {
                //This shouldn't happen because this is caught by the parser, but just in case.
                throw new Exception("Parser matched an invalid token as a number.");
            }
            return result;
        }
        public override EvaluationResult VisitString(FormulaParser.StringContext context)
        {
            // Every double quote in the token is removed, not only the two delimiters: "ab" gives
            // ab.
            return new EvaluationResult { Type = EvalType.String, SVal = context.STR().GetText().Replace("\"", "") };
        }
        public override EvaluationResult VisitBoolean(FormulaParser.BooleanContext context)
        {
            // Only "true", in any case, gives true; any other BOOL text gives false.
            return new EvaluationResult { Type = EvalType.Boolean, BVal = String.Equals(context.BOOL().GetText(), "true", StringComparison.OrdinalIgnoreCase) ? true : false };
        }

        /// <summary>
        /// For TODAY and NOW, ROW and COLUMN, fills the first parameter slots from the evaluator's
        /// state instead of the formula's arguments and returns true, so VisitFunction does not
        /// copy user arguments. The array has the method's parameter count, so these methods need
        /// at least one parameter (two for COLUMN). Arguments written in the formula are still
        /// evaluated and count-checked but not passed.
        /// </summary>
        private bool NotPopulatedByUser(MethodInfo method, ref object[] realParameters)
        {
            if (method.Name == "TODAY" || method.Name == "NOW")
            {
                realParameters[0] = _TimeZone;
                return true;
            }
            else if (method.Name == "ROW")
            {
                realParameters[0] = _CallingRepeatId;
                return true;
            }
            else if (method.Name == "COLUMN")
            {
                realParameters[0] = _CallingField.attribute_id;
                realParameters[1] = _FieldListOfForm.ToList();
                return true;
            }
            return false;
        }
        public override EvaluationResult VisitFunction(FormulaParser.FunctionContext context)
        {
            // The FUNC token includes the opening parenthesis, which is trimmed before the name is
            // upper-cased for lookup.
            var functionName = context.FUNC().GetText().TrimEnd('(').ToUpper();
            var function = _FunctionLibrary.GetFunction(functionName);
            
            if (function == null)
            {
                // An unknown function name is raised as an unknown error to be logged, carrying
                // the name.
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.UnknownException, functionName);
            }

            // A three-argument IF evaluates only its condition, asks the library's IF to choose
            // between the markers "0" and "1", and then visits only the chosen branch. So IF(x=0,
            // 0, 1/x) with x equal to 0 returns 0 instead of a division-by-zero error.
            if (string.Compare(functionName, "IF", true) == 0 && context._e.Count == 3) {
                var parameters = new object[] {
                    Visit(context._e[0]),
                    new EvaluationResult { Type = EvalType.String, SVal = "0" },
                    new EvaluationResult { Type = EvalType.String, SVal = "1" },
                };
                return ((EvaluationResult)function.Invoke(_FunctionLibrary, parameters)).SVal == "0"
                    ? Visit(context._e[1])
                    : Visit(context._e[2]);
            }

            // Every other function evaluates all its arguments first, left to right.
            var inputParams = new EvaluationResult[context._e.Count];

            var expressionParamCount = context._e.Count;

            for (int i = 0; i < context._e.Count; i++)
            {
                inputParams[i] = Visit(context._e[i]);

                // An argument whose first token contains a double quote is marked as a string
                // constant.
                if (context._e[i].Start.Text.Contains('\"'))
                {
                    inputParams[i].isSValConst = true;
                }
                // An omitted optional argument evaluates to Undefined; it is not counted for the
                // argument check but still takes its slot in inputParams.
                if (inputParams[i].Type == EvalType.Undefined)
                {
                    expressionParamCount--;
                }
            }

            var methodParams = function.GetParameters();

            var realParameters = new object[methodParams.Length];


            // The last parameter is a params array when it carries ParamArrayAttribute.
            var hasParamArray = false;
            if (methodParams.Length > 0)
            {
                //Selecting CustomAttributes returns an array of attributes assigned to the paramater with
                //type ParamArray; therefore, at index 0 it will be available to be selected when params are being used and will have a length greater than 0.
                hasParamArray = methodParams.Last().GetCustomAttributes(typeof(ParamArrayAttribute), false).Length > 0;
            }

            // The count of supplied arguments must lie between the method's required and maximum
            // counts, as computed by the library; otherwise an argument-count error naming the
            // function is raised.
            if ((_FunctionLibrary.GetRequiredParameterCount(methodParams) > expressionParamCount)
                || (_FunctionLibrary.GetMaxParameterCount(methodParams) < expressionParamCount))
                throw CymeTixExceptionFactory.Current.NewArgCountException(functionName);

            if (NotPopulatedByUser(function, ref realParameters) == false)
            {
                if (hasParamArray)
                {
                    // The params array is the last parameter. Earlier arguments are copied by
                    // position and the rest are packed into an EvaluationResult array: for a
                    // method (a, params rest) called with 4 arguments, a gets argument 0 and rest
                    // gets arguments 1 to 3.
                    var indexOfFirstParam = methodParams.Length - 1;

                    var paramArray = new EvaluationResult[context._e.Count - indexOfFirstParam];

                    for (var i = 0; i < indexOfFirstParam; i++)
                    {
                        realParameters[i] = inputParams[i];
                    }

                    for (var i = 0; i < paramArray.Length; i++)
                    {
                        paramArray[i] = inputParams[i + indexOfFirstParam];
                    }

                    realParameters[indexOfFirstParam] = paramArray;

                }
                else if (realParameters.Length > 0)
                {
                    // Arguments are copied by position; parameter slots beyond the supplied
                    // arguments remain null.
                    for (var i = 0; i < inputParams.Length; i++)
                    {
                        realParameters[i] = inputParams[i];
                    }
                }
            }

            try
            {
                // Functions are instance methods called on the library through reflection.
                return (EvaluationResult)function.Invoke(_FunctionLibrary, realParameters);
            }
            catch(Exception e)
            {
                // Reflection wraps exceptions thrown by the method; a CymeTixException inside is
                // unwrapped so its error code survives. Both paths tag the error with the function
                // name.
                if(e.InnerException is CymeTixException)
                {
                    throw e.InnerException.AddDataToError("Function", function.Name);
                }
                else 
                {
                    throw e.AddDataToError("Function", function.Name);
                }
                
            }
        }
        /// <summary>
        /// An empty optional argument position yields Undefined, which VisitFunction leaves out of
        /// the argument count.
        /// </summary>
        public override EvaluationResult VisitOptionalParam(FormulaParser.OptionalParamContext context)
        {
            if (context.andOrExpr() != null)
            {
                return Visit(context.andOrExpr());
            }
            return new EvaluationResult { Type = EvalType.Undefined };
        }
        /// <summary>
        /// Evaluates each element in order into an Array result; elements keep their own types and
        /// may themselves be arrays.
        /// </summary>
        public override EvaluationResult VisitArray(FormulaParser.ArrayContext context)
        {
            var result = new EvaluationResult
            {
                Type = EvalType.Array,
                ArrayVal = new List<EvaluationResult>()
            };
            foreach (var arrayElementContext in context._e)
            {
                result.ArrayVal.Add(Visit(arrayElementContext));
            }
            return result;
        }
    }
} // end namespace Obnevio.Forms.FormulaParser
