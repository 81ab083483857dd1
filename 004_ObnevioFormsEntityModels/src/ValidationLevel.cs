/*
 * How strictly a form's field validation is applied: hard or soft.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum ValidationLevel
    {
        Hard = 0,
        Soft = 1
    }
}
