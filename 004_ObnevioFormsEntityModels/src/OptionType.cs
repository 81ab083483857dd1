/*
 * Values of OptionType, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum OptionType
    {
        Integer = 0,
        List = 1,
        String = 2
    }
}
