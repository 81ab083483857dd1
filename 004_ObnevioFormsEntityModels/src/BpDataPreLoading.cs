/*
 * Chooses BP data preloading: None (0, the default) or DataSet (1).
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BpDataPreLoading
    {
        None,
        DataSet,
    }
}
