/*
 * Base of all formula operands, holding an id and the owning formula through formula_id;
 * field-typed and dataset-typed operands derive from it.
 */
namespace Obnevio.Forms.EntityModels
{
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public abstract class formula_operand
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int formula_id { get; set; }
    public virtual formula formula { get; set; }
  }
}
