/*
 * Values of PaymentGateway, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum PaymentGateway
    {
        AuthorizeDotNet = 0,
        AuthorizeNet = 1,
        Braintree = 2,
        PayPalBraintree = 3,
        Square = 4,
        Stripe = 5
    }
}
