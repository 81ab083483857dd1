/*
 * The kind of form a theme styles.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum ThemeSubType
    {
        Modern
    }
}
