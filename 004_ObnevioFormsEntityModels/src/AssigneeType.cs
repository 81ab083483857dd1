/*
 * Whether a security row names a user or a group.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum AssigneeType : byte
    {
        User = 0,
        Group = 1
    }
}
