/*
 * The states of a static report while its data is built.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum StaticReportStatus
    {
        Creating,
        UpdatingData
    }
}
