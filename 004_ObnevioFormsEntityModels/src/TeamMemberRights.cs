/*
 * Values of TeamMemberRights, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    [Flags]
    public enum TeamMemberRights : long
    {
        MEMBER = 1,
        PerformTask = 2,
        VIEW_MEMBERS = 4,
        VIEW_TASKS = 8,
        Viewer = 16
    }
}
