/*
 * How finely report dates are shown.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum DateTimePrecision
    {
        Minutes,
        Seconds
    }
}
