/*
 * One variable value of a process instance, stored in typed columns: text in value_string, plus
 * nullable decimal, time, date-time and repeat columns. It is linked to its process data, dataset
 * and main instance rows through bp_data_id, attribute_id and bp_instance_id. The class is a plain
 * mapped row with no behaviour.
 */
namespace Obnevio.Forms.EntityModels
{
  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Common;
  using System.Data.Entity;
  using System.Data.Entity.Infrastructure;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;


  [ExcludeFromCodeCoverage]
  public class formatted_variables
  {

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int bp_data_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int attribute_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int bp_instance_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string value_string { get; set; }
    /// <summary>
    /// The nullable columns let a row leave unused types empty; null here means no value of that
    /// type, not zero.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<decimal> value_decimal { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<TimeSpan> value_time { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<System.DateTime> value_datetime { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> value_repeat { get; set; }

    public virtual cf_bp_data cf_bp_data { get; set; }
    public virtual cf_bp_dataset cf_bp_dataset { get; set; }
    public virtual cf_bp_main_instances cf_bp_main_instances { get; set; }
  }
}
