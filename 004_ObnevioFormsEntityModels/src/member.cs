/*
 * A member of a data entity, with its name, display name, primitive or list type, multiplicity,
 * owning entity and any entity it points to, plus its relationships, dataset operands and
 * datasets. Instance methods add, remove or detach the row in the shared context without saving.
 * Static helpers find a member by ID or pull a resume ID out of a member path.
 */
namespace Obnevio.Forms.EntityModels
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Data.Entity.Spatial;
  using System.Diagnostics.CodeAnalysis;
  using System.Linq;
  using System.Text.RegularExpressions;

  [ExcludeFromCodeCoverage]
  public class member : IAggregateRoot
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int member_type_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> list_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> entity_associated_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<int> multiplicity { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public bool is_deleted { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string display_name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int parent_entity_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<Guid> unique_id { get; set; }
    public virtual list list { get; set; }
    public virtual ICollection<relationship> relationships_on_member_from { get; set; }
    public virtual ICollection<relationship> relationships_on_member_to { get; set; }
    public virtual entity entity_associated { get; set; }
    public virtual entity parent_entity { get; set; }
    public virtual ICollection<dataset_typed_operand> dataset_operands { get; set; }
    public virtual ICollection<cf_bp_dataset> cf_bp_dataset { get; set; }

    public member()
    {
      this.relationships_on_member_from = new HashSet<relationship>();
      this.relationships_on_member_to = new HashSet<relationship>();
      this.dataset_operands = new HashSet<dataset_typed_operand>();
      this.cf_bp_dataset = new HashSet<cf_bp_dataset>();
    }

    public primitive_type GetEntityType()
    {
      // The cast has no range check, so an ID with no matching enum name gives an unnamed
      // primitive_type value.
      return (primitive_type)member_type_id;
    }

    /// <summary>
    /// Sets only the name, type ID and parent entity ID; everything else keeps its default.
    /// </summary>
    public member(string varName, int memberType, int parentEntity)
    {
      this.name = varName;
      this.member_type_id = memberType;
      this.parent_entity_id = parentEntity;
    }

    public primitive_type GetPrimitiveType()
    {
      return (primitive_type)member_type_id;
    }

    public string GetDataTypeString()
    {
      // Gives the enum name in lower case; an ID with no enum name gives its digits as a string.
      return ((primitive_type)this.member_type_id).ToString().ToLower();
    }

    public void Add(IEntityContext appContext)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);

      _db.member.Add(this);
    }

    public void Remove(IEntityContext appContext)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);

      _db.member.Remove(this);
    }

    public void Detach(IEntityContext appContext)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      // Detaching through the ObjectContext stops tracking this instance, so later changes to it
      // are not saved unless it is attached again.
      _db.ConvertToObjectContext().Detach(this);
    }

    /// <summary>
    /// Get a member row by member ID.
    /// </summary>
    public static member GetMemberById(IEntityContext appContext, int memId)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      // Null when no member has the ID.
      return _db.member.FirstOrDefault(m => m.id == memId);
    }

    /// <summary>
    /// Get the dataset given a typed member path
    /// </summary>
    /// <param name="memberPath">The member path</param>
    /// <returns>The dataset or null</returns>
    public cf_bp_dataset GetDatasetByMemberPath(string memberPath)
    {
      // Keeps each number and the underscore after it but drops the digits after the underscore.
      // For example, 12_3.name becomes 12_.name, while 5.7 stays 5.7. Only the datasets already on
      // this member are searched, and null comes back when none match.
      Regex pattern = new Regex(@"([0-9]+)(_?)([0-9]*)");
      string datasetMemberPath = pattern.Replace(memberPath, "$1$2");
      return this.cf_bp_dataset.FirstOrDefault(d => d.member_path == datasetMemberPath);
    }

    public static int GetResumeIdFromMemberPath(string memberPath)
    {
      int resumeId = 0;
      // Reads the digits between the first underscore and the first dot after it, so 3_17.name
      // gives 17. No underscore, no later dot or text that is not a number all give 0, since
      // TryParse writes 0 on failure.
      int firstUnderscore = memberPath.IndexOf("_");
      if (firstUnderscore != -1)
      {
        int firstDotAfterUnderScore = memberPath.IndexOf(".", firstUnderscore);
        if (firstDotAfterUnderScore != -1)
        {
          int.TryParse(memberPath.Substring(firstUnderscore + 1, firstDotAfterUnderScore - firstUnderscore - 1), out resumeId);
        }
      }

      return resumeId;
    }
  }
}
