/*
 * A formula operand that points at one form field through trigger_form_id and trigger_field_id;
 * AddOrUpdateFieldTypedOperand matches existing operands by the loaded trigger_field's form and
 * field IDs.
 */
namespace Obnevio.Forms.EntityModels
{
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class field_typed_operand : formula_operand
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int trigger_form_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int trigger_field_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public virtual cf_fields trigger_field { get; set; }
  }
}
