/*
 * Values of PaymentCurrency, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum PaymentCurrency
    {
        US = 0
    }
}
