/*
 * Carries the inputs for one payment charge: a nonce, descriptor, amount, currency and gateway
 * settings, plus optional billing details in a nested PaymentAddressInfo. Every member omits its
 * default, so nulls and zeros vanish from the output while empty strings are still written.
 */
using System;
using System.Runtime.Serialization;


namespace Obnevio.Forms.DataObjects
{
    [Serializable]
    [DataContract]
    public class PaymentParams
    {
        [DataMember(EmitDefaultValue = false)]
        public string Nonce { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string Descriptor { get; set; }
        /// <summary>
        /// An amount of 0 is omitted like any other default, so a zero charge and a missing amount
        /// read back the same.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public decimal Amount { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string CurrencyParam { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public string PaymentGatewayType { get; set; }
        /// <summary>
        /// A 16-bit number rather than a bool; 0 is omitted, so only a nonzero value appears in the
        /// output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public Int16 IsSandbox { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public Int32 PaymentGatewayId { get; set; }
        [DataMember(EmitDefaultValue = false)]
        public PaymentAddressInfo BillingInfo { get; set; }
    }

    [Serializable]
    [DataContract]
    public class PaymentAddressInfo
    {
        /// <summary>
        /// Public fields rather than properties; DataMember applies to both, and each null field is
        /// left out of the output.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string FirstName;
        [DataMember(EmitDefaultValue = false)]
        public string LastName;
        [DataMember(EmitDefaultValue = false)]
        public string Company;
        [DataMember(EmitDefaultValue = false)]
        public string Address;
        [DataMember(EmitDefaultValue = false)]
        public string City;
        [DataMember(EmitDefaultValue = false)]
        public string State;
        [DataMember(EmitDefaultValue = false)]
        public string Zip;
        [DataMember(EmitDefaultValue = false)]
        public string Country;
        [DataMember(EmitDefaultValue = false)]
        public string PhoneNumber;   
        [DataMember(EmitDefaultValue = false)]
        public string FaxNumber;
        [DataMember(EmitDefaultValue = false)]
        public string Email;
        [DataMember(EmitDefaultValue = false)]
        public string CustomerId;
    }


}
