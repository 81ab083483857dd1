/*
 * An option list with its name, the options it offers and the members typed by it. Both
 * collections start empty so a new list can take options before it is saved.
 */
namespace Obnevio.Forms.EntityModels
{
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class list : IAggregateRoot
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string name { get; set; }
    public virtual ICollection<member> list_typed_members { get; set; }
    public virtual ICollection<list_option> options { get; set; }

    public list()
    {
      this.list_typed_members = new HashSet<member>();
      this.options = new HashSet<list_option>();
    }
  }
}
