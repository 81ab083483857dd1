/*
 * Holds an uploaded file's bytes, name, type, creation time and creating user snapshot, keyed by a
 * GUID, along with the logos that use it. Rows are added through _Add, found by GUID string with
 * getFileByGuid and removed with removeFileByGuid. None of these save, so the caller commits the
 * context.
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
  public class file_table : IAggregateRoot
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public System.Guid unique_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string file_name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string file_type { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int created_by_snapshot_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public System.DateTime date_created { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public byte[] data { get; set; }
    public virtual ICollection<logo> logo { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public virtual cf_user_snapshot cf_user_snapshot { get; set; }

    public file_table()
    {
      this.logo = new HashSet<logo>();
    }

    /// <summary>
    /// Takes an already resolved context, unlike the other methods, so internal callers can add the
    /// row within a context they already hold.
    /// </summary>
    internal void _Add(IFormsEntities _db)
    {
      _db.file_table.Add(this);
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public file_table getFileByGuid(IEntityContext appContext, string guid)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      // Guid.Parse throws on a null or badly formatted string before any query runs.
      Guid uqid = Guid.Parse(guid);
      file_table file = _db.file_table.FirstOrDefault(f => f.unique_id == uqid);
      if (file == null)
      {
        // A missing file raises an exception, so callers never get null back.
        throw new Exception();
      }
      return file;
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public void removeFileByGuid(IEntityContext appContext, string guid)
    {
      IFormsEntities _db = EntityModelHelper.GetEntityContext(appContext);
      // Marks the file with the given GUID for deletion in the context; the row goes when the context is saved.
      Guid uqid = Guid.Parse(guid);
      file_table file = _db.file_table.FirstOrDefault(f => f.unique_id == uqid);
      if (file != null)
        _db.file_table.Remove(file);
    }
  }
}
