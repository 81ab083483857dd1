/*
 * Holds one tenant's settings for a payment gateway: the gateway kind, the merchant and key fields
 * it needs, currency, a sandbox setting, a name, a deleted flag and optional billing-field
 * settings. The IsValid property uses the gateway kind to decide which credential fields must be
 * filled.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Obnevio.Forms.EntityModels
{
  public class payment_gateway
  {
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public int tenant_id { get; set; }
    /// <summary>
    /// The gateway kind decides which credential fields IsValid requires, so changing it can make a
    /// stored row invalid.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public PaymentGateway gateway_type { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string merchant_id { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string private_key { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string public_key { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<PaymentCurrency> currency { get; set; }
    /// <summary>
    /// A short rather than a bool; this class never reads it.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public short is_sandbox { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string api_login_key { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public string transaction_key { get; set; }
    /// <summary>
    /// The opt_ settings are nullable shorts, and nothing in this class reads them or gives null a
    /// meaning.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_card_code { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_zip_code { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_full_name { get; set; }
    /// <summary>
    /// The attribute applies to name, the next property; the blank line between them does not
    /// separate them.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]

    public string name { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public bool is_deleted { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_company { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_address { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_city { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_state { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_country { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_phone { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_fax { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_email { get; set; }
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles")]
    public Nullable<short> opt_b_customer_id { get; set; }

    public virtual cf_tenants cf_tenants { get; set; }
    public bool IsValid
    {
      get
      {
        // A field counts as filled when it is neither null nor empty, so whitespace passes. Stripe
        // needs merchant_id, private_key and public_key.
        if (this.gateway_type == PaymentGateway.Stripe
        && !string.IsNullOrEmpty(this.merchant_id)
        && !string.IsNullOrEmpty(this.private_key)
        && !string.IsNullOrEmpty(this.public_key))
        {
          return true;
        }
        else if (this.gateway_type == PaymentGateway.AuthorizeDotNet
          && !string.IsNullOrEmpty(this.merchant_id)
          && !string.IsNullOrEmpty(this.api_login_key)
          && !string.IsNullOrEmpty(this.public_key)
          && !string.IsNullOrEmpty(this.transaction_key))
        {
          // Authorize.Net needs merchant_id, api_login_key, public_key and transaction_key, and
          // private_key is not checked. For example, merchant_id, api_login_key and public_key set
          // but transaction_key empty falls through to false.
          return true;
        }
        else
        {
          // Any other gateway kind is never valid, whatever fields it has.
          return false;
        }
      }
    }
  }
}
