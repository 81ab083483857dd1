/*
 * How a form is saved while it is filled in. The PDF builders take MAX_TIMEOUT and EntireForm for the same setting
 * (the first argument of SetFormSettings), so they are one value under two names.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum SaveMode
    {
        AutoSave = 0,
        EntireForm = 1,
        MAX_TIMEOUT = EntireForm
    }
}
