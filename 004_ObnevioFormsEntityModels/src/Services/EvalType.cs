namespace Obnevio.Forms.EntityModels.Services
{
    /// <summary>
    /// The kind of an <see cref="EvaluationResult"/>. The formula evaluator tests String, Number, Boolean, Array and
    /// Undefined; EvaluationResult's conversions set STRING, DOUBLE, BOOL, ARRAY and DATE: the two sets name the same
    /// values. Undefined is the default, the kind of an omitted function argument.
    /// </summary>
    public enum EvalType
    {
        Undefined = 0,
        String,
        Number,
        Boolean,
        Array,
        Date,
        STRING = String,
        DOUBLE = Number,
        BOOL = Boolean,
        ARRAY = Array,
        DATE = Date,
    }
}
