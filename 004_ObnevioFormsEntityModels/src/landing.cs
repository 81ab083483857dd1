/*
 * A named record with a friendly name and a JSON payload kept as a string in json_data; this class
 * neither parses nor checks it and has no database logic.
 */
namespace Obnevio.Forms.EntityModels
{
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class landing : IAggregateRoot
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int landing_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string friendly_name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string json_data { get; set; }
  }
}
