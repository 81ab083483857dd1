/*
 * Links a modern form to a logo image by their IDs, with navigation properties to both.
 */
namespace Obnevio.Forms.EntityModels
{
  public class modern_form_image_mapping
  {
    public int id { get; set; }
    public int modern_form_id { get; set; }
    public int logo_id { get; set; }
    public virtual cf_forms cf_forms { get; set; }
    public virtual logo logo { get; set; }
  }
}
