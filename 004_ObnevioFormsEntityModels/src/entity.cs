/*
 * Describes a data entity, such as a system default Address or Geolocation type or a custom
 * collection or table. It carries its members, the members that reference it, relationships in
 * both directions, its tenant and an optional top-level process. The class holds no database
 * logic, and its helpers only read the loaded type, name and members collection.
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
  public class entity : IAggregateRoot
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string @namespace { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public entity_type type { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public bool is_deleted { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> top_level_process_id { get; set; }
    public virtual ICollection<member> references { get; set; }
    public virtual ICollection<member> members { get; set; }
    public virtual ICollection<relationship> relationships_on_entity_from { get; set; }
    public virtual ICollection<relationship> relationships_on_entity_to { get; set; }
    public virtual cf_tenants tenant { get; set; }
    public virtual cf_bp_processes top_level_process { get; set; }

    /// <summary>
    /// Creates empty collections so a new entity can be filled in before it is saved, with no null
    /// checks.
    /// </summary>
    public entity()
    {
      this.references = new HashSet<member>();
      this.members = new HashSet<member>();
      this.relationships_on_entity_from = new HashSet<relationship>();
      this.relationships_on_entity_to = new HashSet<relationship>();
    }

    public entity_type getEntityType()
    {
      return this.type;
    }

    /// <summary>
    /// Exact, case-sensitive match on the member name; returns the first match when names repeat
    /// and null when none matches, and deleted members count because is_deleted is not checked.
    /// </summary>
    public member GetChildMemberByName(string name)
    {
      return this.members.FirstOrDefault(m => m.name == name);
    }

    /// <summary>
    /// Is a "Address" entity that created by the system.
    /// </summary>
    public bool IsSystemDefaultAddressEntity()
    {
      // Both conditions must hold, so a custom entity named "Address" returns false.
      return this.type == entity_type.SystemDefault && this.name == "Address";
    }

    /// <summary>
    /// Is a "Geolocation" entity that created by the system.
    /// </summary>
    public bool IsSystemDefaultGeolocationEntity()
    {
      return this.type == entity_type.SystemDefault && this.name == "Geolocation";
    }

    /// <summary>
    /// Checks only the type, so every Custom entity passes whatever its name.
    /// </summary>
    public bool IsCustomDefaultCollectionOrTableEntity()
    {
      return this.type == entity_type.Custom;
    }
  }
}
