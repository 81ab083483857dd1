/*
 * Whether a security row grants access to a user account or to a group.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum SecurityAccountType
    {
        User = 0,
        Group = 1
    }
}
