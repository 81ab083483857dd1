/*
 * Values of base_entity, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum base_entity
    {
        Address = 0,
        AddressEntity = 1,
        Geolocation = 2
    }
}
