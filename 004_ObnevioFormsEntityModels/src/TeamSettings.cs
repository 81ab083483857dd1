/*
 * The options of a team, stored as flags in team.settings.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    [Flags]
    public enum TeamSettings : long
    {
        None = 0,
        OnlyAdminCanViewMyTasks = 1
    }
}
