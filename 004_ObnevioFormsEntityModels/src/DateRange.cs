/*
 * The first and last moment of a date range; a null bound is open.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    public class DateRange
    {
        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }
    }
}
