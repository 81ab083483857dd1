/*
 * Values of entity_type, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum entity_type
    {
        Complex = 0,
        Custom = 1,
        Simple = 2,
        SystemDefault = 3,
        Tenant = 4,
        User = 5
    }
}
