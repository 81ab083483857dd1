/*
 * One option of a list, identified by list_id and the string option_id, with its display text.
 * Besides the text, an option can carry a value in a string, nullable date or nullable decimal
 * column, with calculated_value_type stored beside them. The class holds no logic that picks among
 * them.
 */
namespace Obnevio.Forms.EntityModels
{
  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class list_option
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int list_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string option_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string text { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public option_value_type calculated_value_type { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string string_value { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public System.DateTime? date_value { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public decimal? numeric_value { get; set; }
    public virtual list list { get; set; }
  }
}
