/*
 * Base class for formulas, storing the user's expression, its parsed form, an evaluation order and
 * the operands the formula depends on. Error state is read from the data alone: an empty parsed
 * expression is a syntax error and an order of -1 is a dependency cycle. Marker strings inside the
 * parsed expression flag bad variable names, function names and parameter counts. Static factories
 * create field-typed and dataset-typed formulas. The AddOrUpdate methods match operands against a
 * set of existing operand IDs, and the caller then deletes the IDs left in that set.
 */
namespace Obnevio.Forms.EntityModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;

  [ExcludeFromCodeCoverage]
  public abstract class formula : IAggregateRoot
  {
    /// <summary>
    /// Marker strings that the Has...Error methods search for in parsed_expression;
    /// MarkWithInvalidVariable writes InvalidVariable behind FunctionPrefix.
    /// </summary>
    public const string InvalidVariable = "_UNKNOWNVAR";

    public const string InvalidFunction = "_UNKNOWNFUNC";

    public const string InvalidFunctionParamCount = "FUNCPARAMCOUNT";

    public const string FunctionPrefix = "LF.f.";

    public const string CountIf = "COUNTIF";

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string expression { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string parsed_expression { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> order { get; set; }
    public virtual ICollection<formula_operand> operands { get; set; }

    public formula()
    {
      this.operands = new HashSet<formula_operand>();
    }

    /// <summary>
    /// Checks run in a fixed priority and the first hit wins, so only one type is ever reported.
    /// For example, an empty parsed_expression with order -1 reports Syntax, not DependencyCycle.
    /// </summary>
    public FormulaErrorType GetErrorType()
    {
      if (this.HasSyntaxError())
      {
        return FormulaErrorType.Syntax;
      }

      if (this.HasCycleError())
      {
        return FormulaErrorType.DependencyCycle;
      }

      if (this.HasVariableNameError())
      {
        return FormulaErrorType.VariableName;
      }

      if (this.HasFunctionNameError())
      {
        return FormulaErrorType.FunctionName;
      }

      if (this.HasFunctionParameterCountError())
      {
        return FormulaErrorType.FunctionParameterCount;
      }

      return FormulaErrorType.None;
    }

    public bool HasSyntaxError()
    {
      // Null and empty both count; the later checks guard against null themselves so they can also
      // be called alone.
      return string.IsNullOrEmpty(this.parsed_expression);
    }

    public bool HasCycleError()
    {
      return this.order == -1;
    }

    /// <summary>
    /// A plain case-sensitive substring search, so the marker anywhere in the text, even inside a
    /// string literal, sets the error.
    /// </summary>
    public bool HasVariableNameError()
    {
      return this.parsed_expression != null && this.parsed_expression.Contains(InvalidVariable);
    }

    public bool HasFunctionNameError()
    {
      return this.parsed_expression != null && this.parsed_expression.Contains(InvalidFunction);
    }

    public bool HasFunctionParameterCountError()
    {
      return this.parsed_expression != null && this.parsed_expression.Contains(InvalidFunctionParamCount);
    }

    public bool HasError()
    {
      return this.HasSyntaxError() || this.HasCycleError() || this.HasVariableNameError() || this.HasFunctionNameError() || this.HasFunctionParameterCountError();
    }

    public void MarkWithInvalidVariable(string variableName)
    {
      // For a variable named total the result is LF.f._UNKNOWNVAR('total'), which makes
      // HasVariableNameError true; the expression property is left unchanged.
      this.parsed_expression = FunctionPrefix + InvalidVariable + "('" + variableName + "')";
    }

    /// <summary>
    /// Create a field-typed formula associated to a populated field
    /// </summary>
    /// <param name="expression">The formula expression</param>
    /// <param name="populatedField">The populated field</param>
    /// <returns>The field-typed formula</returns>
    public static field_typed_formula CreateFieldTypedFormula(string expression, cf_fields populatedField)
    {
      // Links both ends: the field joins the formula's populated fields and points back to the
      // formula. A null field throws.
      field_typed_formula fieldTypedFormula = new field_typed_formula();
      fieldTypedFormula.expression = expression;
      fieldTypedFormula.populated_fields.Add(populatedField);
      populatedField.field_typed_formula = fieldTypedFormula;
      return fieldTypedFormula;
    }

    /// <summary>
    /// Create a dataset-typed formula associated to a dataset
    /// </summary>
    /// <param name="expression">The formula expression</param>
    /// <returns>The dataset-typed expression</returns>
    public static dataset_typed_formula CreateDatasetTypedFormula(string expression)
    {
      dataset_typed_formula datasetTypedFormula = new dataset_typed_formula();
      datasetTypedFormula.expression = expression;

      return datasetTypedFormula;
    }

    /// <summary>
    /// Add or update a field-typed operand for a field-typed formula.
    /// </summary>
    /// <param name="field">The field operand</param>
    /// <param name="operandIds">The operand IDs that should be queued for deletion.</param>
    public void AddOrUpdateFieldTypedOperand(cf_fields field, HashSet<int> operandIds)
    {
      // Dereferences trigger_field on every field-typed operand, so those must be loaded; other
      // operand kinds are skipped.
      formula_operand operand = this.operands.FirstOrDefault(o => (o is field_typed_operand testedOperand)
        && testedOperand.trigger_field.form_id == field.form_id
        && testedOperand.trigger_field.field_id == field.field_id);
      if (operand != null)
      {
        // Removing the ID keeps this operand from deletion; the IDs still in the set after all
        // calls are the ones the caller removes.
        operandIds.Remove(operand.id);
      }
      else
      {
        field_typed_operand newOperand = new field_typed_operand();
        newOperand.trigger_field = field;
        this.operands.Add(newOperand);
      }
    }

    /// <summary>
    /// Add or update a dataset-typed operand for a dataset-typed formula.
    /// </summary>
    /// <param name="memberRow">The member row of the operand</param>
    /// <param name="xpath">The typed xpath</param>
    /// <param name="operandIds">The operand IDs that should be queued for deletion.</param>
    public void AddOrUpdateDataTypedOperand(member memberRow, string xpath, HashSet<int> operandIds)
    {
      // Every dot becomes a slash: xpath customer.address.city becomes
      // /dataset/customer/address/city.
      string typedXpath = "/dataset/" + xpath.Replace('.', '/');
      dataset_typed_operand operand = this.operands
        .FirstOrDefault(o => (o is dataset_typed_operand testedOperand) && testedOperand.member_id == memberRow.id)
        as dataset_typed_operand;
      if (operand != null)
      {
        // An existing operand for the member keeps its row but takes the new path.
        operand.xpath_expression = typedXpath;
        operandIds.Remove(operand.id);
      }
      else
      {
        dataset_typed_operand newOperand = new dataset_typed_operand();
        newOperand.member = memberRow;
        newOperand.xpath_expression = typedXpath;
        this.operands.Add(newOperand);
      }
    }
  }
}
