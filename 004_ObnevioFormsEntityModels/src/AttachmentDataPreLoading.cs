/*
 * Chooses how attachments preload: None (0, the default) or BpData (1).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum AttachmentDataPreLoading
    {
        None,
        BpData,
    }
}
