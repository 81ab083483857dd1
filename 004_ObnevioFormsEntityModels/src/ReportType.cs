/*
 * Values of ReportType, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum ReportType
    {
        Dynamic = 0,
        None = 1,
        REPORT = 2,
        Simple = 3
    }
}
