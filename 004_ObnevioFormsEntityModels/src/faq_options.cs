/*
 * The FAQ options of a business process; 0 (None) is what a read stores when the option is not selected.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum faq_options
    {
        None = 0
    }
}
