/*
 * Links a modern theme to a logo image by their IDs, with navigation properties to both.
 */
namespace Obnevio.Forms.EntityModels
{
  public class modern_theme_image_mapping
  {
    public int id { get; set; }
    public int modern_theme_id { get; set; }
    public int logo_id { get; set; }
    public virtual cf_theme cf_theme { get; set; }
    public virtual logo logo { get; set; }
  }
}
