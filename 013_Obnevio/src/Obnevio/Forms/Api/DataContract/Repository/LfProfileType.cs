/*
 * Profile scope, either tied to one process or global; Process is the default value 0.
 */
namespace Obnevio.Forms.Api.DataContract.Repository
{
    public enum LfProfileType
    {
        Process,
        Global
    }
}
