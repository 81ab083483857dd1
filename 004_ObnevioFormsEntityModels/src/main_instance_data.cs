/*
 * One process instance with its process, status, error and archive flags, dates, title, initiator
 * IP address and the user who began it, plus its worker instance rows and variable values. The
 * user's ID, name, display name, SID and e-mail sit in the row's own columns, so they can be read
 * without another lookup. snapshot_user_id may be null. The constructor starts both collections
 * empty.
 */
namespace Obnevio.Forms.EntityModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;

  [ExcludeFromCodeCoverage]
  public class main_instance_data
  {
    public main_instance_data()
    {
      this.worker_instance_data = new HashSet<worker_instance_data>();
      this.main_instance_variable_data = new HashSet<main_instance_variable_data>();
    }

    /// <summary>
    /// Instance ID; variable value rows carry the same value in their bp_instance_id.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int bp_instance_id { get; set; }

    /// <summary>
    /// has_error and is_archived are separate flags, and nothing in this class ties them to status.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public bool has_error { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int process_id { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string process_name { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int bp_id { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string initiator_ip_address { get; set; }

    /// <summary>
    /// The dates are nullable, and null means no value has been set.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<DateTime> last_updated { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<DateTime> start_date { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<DateTime> end_date { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public bool is_archived { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string title { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> snapshot_user_id { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string snapshot_username { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string snapshot_displayname { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string snapshot_sid { get; set; }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string snapshot_email { get; set; }

    /// <summary>
    /// The state is held as the RoutingMainInstanceStatus enum, stored by its number.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public RoutingMainInstanceStatus status { get; set; }

    public virtual ICollection<worker_instance_data> worker_instance_data { get; set; }
    public virtual ICollection<main_instance_variable_data> main_instance_variable_data { get; set; }
  }
}
