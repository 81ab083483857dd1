/*
 * An uploaded image used as a logo, tied to its stored file and to the themes and the modern form
 * and theme image mappings that use it. The public Add and Remove resolve the context and pass it
 * to private overloads, and neither saves. logo_serializable_object is a flat shape for sending
 * logo details out.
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
  public class logo : IAggregateRoot
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int logo_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public System.Guid unique_id { get; set; }
    public virtual ICollection<cf_theme> cf_theme { get; set; }
    public virtual file_table file_table { get; set; }
    public virtual ICollection<modern_form_image_mapping> modern_form_image_mapping { get; set; }
    public virtual ICollection<modern_theme_image_mapping> modern_theme_image_mapping { get; set; }

    public logo()
    {
      this.cf_theme = new HashSet<cf_theme>();
      this.modern_form_image_mapping = new HashSet<modern_form_image_mapping>();
      this.modern_theme_image_mapping = new HashSet<modern_theme_image_mapping>();
    }

    /// <summary>
    /// Uses nothing from this instance and returns null when no logo has the ID.
    /// </summary>
    public logo GetLogoById(IEntityContext appContext, int logoId)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      return _db.logo.FirstOrDefault(l => l.logo_id == logoId);
    }

    public bool IsUsedInTheme()
    {
      // True if any of the three collections has an entry, so a new logo gives false. The
      // collections must be loaded for the answer to hold.
      return this.cf_theme.Any() || this.modern_form_image_mapping.Any() || this.modern_theme_image_mapping.Any();
    }

    public void Add(IEntityContext appContext)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      this.Add(_db);
    }

    public void Remove(IEntityContext appContext)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      this.Remove(_db);
    }

    private void Add(IFormsEntities _db)
    {
      _db.logo.Add(this);
    }

    private void Remove(IFormsEntities _db)
    {
      _db.logo.Remove(this);
    }

    public class logo_serializable_object
    {
      public int logo_id;
      public Guid unique_id;
      public string file_name;
      public string created_by;
      public DateTime created_on;
      /// <summary>
      /// Not created with the object, so it stays null until set.
      /// </summary>
      public List<string> theme_names;
    }
  }
}
