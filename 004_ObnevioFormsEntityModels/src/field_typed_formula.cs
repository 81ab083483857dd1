/*
 * A formula whose result fills form fields; populated_fields lists those fields and starts empty
 * so CreateFieldTypedFormula can add to it straight away.
 */
namespace Obnevio.Forms.EntityModels
{
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class field_typed_formula : formula
  {
    public field_typed_formula()
    {
      this.populated_fields = new HashSet<cf_fields>();
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public virtual ICollection<cf_fields> populated_fields { get; set; }
  }
}
