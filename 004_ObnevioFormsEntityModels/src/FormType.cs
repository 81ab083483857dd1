/*
 * The kind of form designer a form was built with.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum FormType
    {
        Frames,
        Modern
    }
}
