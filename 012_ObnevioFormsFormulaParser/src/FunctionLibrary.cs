using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;

namespace Obnevio.Forms.FormulaParser
{
    /// <summary>
    /// The functions a formula may call, found by name through reflection: every public method whose name is in
    /// upper case and that returns an <see cref="EvaluationResult"/>. A trailing params array takes the rest of the
    /// arguments; optional parameters may be left out. TODAY, NOW, ROW and COLUMN take values that the evaluator
    /// fills in, not the user. The values follow the spreadsheet conventions: a date is a serial number of days.
    /// </summary>
    public class FunctionLibrary
    {
        private const int _MaxParameterCount = 255;

        private static readonly DateTime _SerialNumberEpoch = new DateTime(1899, 12, 30);

        public static FunctionLibrary Current { get; } = new FunctionLibrary();

        private readonly Dictionary<string, MethodInfo> _Functions;

        private FunctionLibrary()
        {
            _Functions = typeof(FunctionLibrary)
                .GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => m.ReturnType == typeof(EvaluationResult) && m.Name == m.Name.ToUpperInvariant())
                .ToDictionary(m => m.Name);
        }

        #region Helpers used by the visitors.
        public MethodInfo GetFunction(string name)
        {
            return _Functions.TryGetValue(name.ToUpperInvariant(), out var function) ? function : null;
        }

        public int GetRequiredParameterCount(ParameterInfo[] parameters)
        {
            return parameters.Count(p => !p.IsOptional && !_IsParamArray(p));
        }

        public int GetMaxParameterCount(ParameterInfo[] parameters)
        {
            return parameters.Length > 0 && _IsParamArray(parameters.Last()) ? _MaxParameterCount : parameters.Length;
        }

        /// <summary>
        /// The text of a value, or null for a value that has none (an array).
        /// </summary>
        public string ConvertResultToString(EvaluationResult result)
        {
            switch (result.Type)
            {
                case EvalType.String:
                    return result.SVal ?? string.Empty;
                case EvalType.Number:
                    return result.DVal.ToString("G15", CultureInfo.InvariantCulture);
                case EvalType.Boolean:
                    return result.BVal ? "TRUE" : "FALSE";
                case EvalType.Undefined:
                    return string.Empty;
                default:
                    return null;
            }
        }

        /// <summary>
        /// An empty field read from the form counts as 0 where a number is expected.
        /// </summary>
        public void ConvertBlankToNumberIfFromVisitVariable(ref EvaluationResult result)
        {
            if (result.FromVisitVariable && result.Type == EvalType.String && string.IsNullOrEmpty(result.SVal))
            {
                result.Type = EvalType.Number;
                result.DVal = 0;
                result.ConvertedBlanktoZero = true;
            }
        }

        public double DateToSerialNumber(DateTime date)
        {
            return (date - _SerialNumberEpoch).TotalDays;
        }
        #endregion Helpers used by the visitors.

        #region Functions.
        public EvaluationResult ADD(EvaluationResult left, EvaluationResult right)
        {
            return _ToNumber(left) + _ToNumber(right);
        }

        public EvaluationResult SUB(EvaluationResult left, EvaluationResult right)
        {
            return _ToNumber(left) - _ToNumber(right);
        }

        public EvaluationResult POWER(EvaluationResult number, EvaluationResult power)
        {
            var baseValue = _ToNumber(number);
            var exponent = _ToNumber(power);
            if (baseValue == 0 && exponent < 0)
                throw CymeTixExceptionFactory.Current.NewDivByZeroException(baseValue);

            return Math.Pow(baseValue, exponent);
        }

        /// <summary>
        /// The second value when the condition holds, else the third; FALSE when the third is left out.
        /// </summary>
        public EvaluationResult IF(EvaluationResult condition, EvaluationResult valueIfTrue, EvaluationResult valueIfFalse = default(EvaluationResult))
        {
            if (_ToBoolean(condition))
                return valueIfTrue;

            return valueIfFalse.Type == EvalType.Undefined ? false : valueIfFalse;
        }

        public EvaluationResult TODAY(string timeZone = null)
        {
            return DateToSerialNumber(_Now(timeZone).Date);
        }

        public EvaluationResult NOW(string timeZone = null)
        {
            return DateToSerialNumber(_Now(timeZone));
        }

        /// <summary>
        /// The row of the repeat the formula stands in (repeat IDs count from 1); a field outside a repeat is row 1.
        /// </summary>
        public EvaluationResult ROW(int repeatId = -1)
        {
            return (double)Math.Max(repeatId, 1);
        }

        /// <summary>
        /// The place, counted from 1, of the calling field among the form's fields in their order on the form.
        /// </summary>
        public EvaluationResult COLUMN(int attributeId = 0, List<cf_fields> fields = null)
        {
            var ordered = (fields ?? new List<cf_fields>()).OrderBy(f => f.position).ToList();
            return (double)(ordered.FindIndex(f => f.attribute_id == attributeId) + 1);
        }

        /// <summary>
        /// How many values of the range meet the criterion.
        /// </summary>
        public EvaluationResult COUNTIF(EvaluationResult range, EvaluationResult criterion)
        {
            var matches = _CriterionMatcher(criterion);
            return (double)_Values(range).Count(matches);
        }

        /// <summary>
        /// The sum of the numbers in the sum range whose places meet every criterion on its criteria range.
        /// </summary>
        public EvaluationResult SUMIFS(EvaluationResult sumRange, EvaluationResult criteriaRange, EvaluationResult criterion, params EvaluationResult[] moreCriteria)
        {
            if (moreCriteria.Length % 2 != 0)
                throw CymeTixExceptionFactory.Current.NewArgCountException("SUMIFS");

            var values = _Values(sumRange);
            var conditions = new List<Tuple<List<EvaluationResult>, Func<EvaluationResult, bool>>>
            {
                Tuple.Create(_Values(criteriaRange), _CriterionMatcher(criterion))
            };
            for (var i = 0; i < moreCriteria.Length; i += 2)
            {
                conditions.Add(Tuple.Create(_Values(moreCriteria[i]), _CriterionMatcher(moreCriteria[i + 1])));
            }

            if (conditions.Any(c => c.Item1.Count != values.Count))
                throw CymeTixExceptionFactory.Current.NewInvalidParameterValueException();

            double sum = 0;
            for (var i = 0; i < values.Count; i++)
            {
                if (values[i].Type == EvalType.Number && conditions.All(c => c.Item2(c.Item1[i])))
                    sum += values[i].DVal;
            }
            return sum;
        }
        #endregion Functions.

        private static bool _IsParamArray(ParameterInfo parameter)
        {
            return parameter.GetCustomAttributes(typeof(ParamArrayAttribute), false).Length > 0;
        }

        private double _ToNumber(EvaluationResult value)
        {
            ConvertBlankToNumberIfFromVisitVariable(ref value);
            switch (value.Type)
            {
                case EvalType.Number:
                    return value.DVal;
                case EvalType.Boolean:
                    return value.BVal ? 1 : 0;
                case EvalType.String:
                    if (double.TryParse(value.SVal, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var number))
                        return number;
                    break;
            }
            throw CymeTixExceptionFactory.Current.NewInvalidNumException(ConvertResultToString(value));
        }

        private bool _ToBoolean(EvaluationResult value)
        {
            ConvertBlankToNumberIfFromVisitVariable(ref value);
            switch (value.Type)
            {
                case EvalType.Boolean:
                    return value.BVal;
                case EvalType.Number:
                    return value.DVal != 0;
            }
            throw CymeTixExceptionFactory.Current.NewInvalidLogicalValueException(ConvertResultToString(value));
        }

        private DateTime _Now(string timeZone)
        {
            return string.IsNullOrEmpty(timeZone)
                ? DateTime.Now
                : TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.UtcNow, timeZone);
        }

        /// <summary>
        /// The values of a range: an array's elements, or the one value.
        /// </summary>
        private static List<EvaluationResult> _Values(EvaluationResult range)
        {
            return range.Type == EvalType.Array ? range.ArrayVal ?? new List<EvaluationResult>() : new List<EvaluationResult> { range };
        }

        /// <summary>
        /// A criterion is a value to equal, or a text of a comparison operator (=, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=)
        /// and a number or a text; a text compares without case, and * and ? in it stand for any characters or one.
        /// </summary>
        private Func<EvaluationResult, bool> _CriterionMatcher(EvaluationResult criterion)
        {
            if (criterion.Type == EvalType.Number)
                return v => _NumberOf(v, out var n) && n == criterion.DVal;
            if (criterion.Type == EvalType.Boolean)
                return v => v.Type == EvalType.Boolean && v.BVal == criterion.BVal;

            var text = ConvertResultToString(criterion) ?? throw CymeTixExceptionFactory.Current.NewInvalidParameterValueException();
            var match = Regex.Match(text, "^(<=|>=|<>|<|>|=)?(.*)$", RegexOptions.Singleline);
            var op = match.Groups[1].Value;
            var operandText = match.Groups[2].Value;

            if (double.TryParse(operandText, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var number))
            {
                return v => _NumberOf(v, out var n) ? _Compare(op, n.CompareTo(number)) : op == "<>";
            }

            if (operandText.Length == 0)
            {
                return v => _IsBlank(v) == (op != "<>");
            }

            if (op == "" || op == "=" || op == "<>")
            {
                var pattern = new Regex("^" + Regex.Escape(operandText).Replace(@"\*", ".*").Replace(@"\?", ".") + "$",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return v => v.Type == EvalType.String && pattern.IsMatch(v.SVal ?? string.Empty) == (op != "<>") || (op == "<>" && v.Type != EvalType.String);
            }

            return v => v.Type == EvalType.String && _Compare(op, string.Compare(v.SVal, operandText, StringComparison.OrdinalIgnoreCase));
        }

        private static bool _Compare(string op, int comparison)
        {
            switch (op)
            {
                case "<": return comparison < 0;
                case "<=": return comparison <= 0;
                case ">": return comparison > 0;
                case ">=": return comparison >= 0;
                case "<>": return comparison != 0;
                default: return comparison == 0;
            }
        }

        private static bool _NumberOf(EvaluationResult value, out double number)
        {
            number = value.DVal;
            if (value.Type == EvalType.Number)
                return true;
            return value.Type == EvalType.String && !string.IsNullOrEmpty(value.SVal)
                && double.TryParse(value.SVal, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number);
        }

        private static bool _IsBlank(EvaluationResult value)
        {
            return value.Type == EvalType.Undefined || (value.Type == EvalType.String && string.IsNullOrEmpty(value.SVal));
        }
    }
}
