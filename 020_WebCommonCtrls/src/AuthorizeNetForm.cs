/*
 * Builds one HTML string holding a card payment block: a script tag for Accept.js (sandbox or live
 * host), a confirmation modal, an amount display, card inputs and optional billing inputs, hidden
 * fields carrying amount settings and API keys, and the jQuery code that drives them.
 * GeneratePaymentForm does the assembly, calling the internal helpers for JavaScript fragments
 * that it splices into a single document-ready block, and CheckAmountPrecision for the amount
 * flag. Settings arrive by value in the two structs, and each opt value turns its input on only
 * when it equals 1. Labels are read from a resource dictionary by fixed keys. The emitted script
 * relies on jQuery, $.payment, parsley, the LF object and a currency_list array being present on
 * the page.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace WebCommonCtrls
{
    /// <summary>
    /// Authorize net form generator
    /// </summary>
    public class AuthorizeNetForm
    {
        /// <summary>
        /// Currencies that have zero decimal precision
        /// </summary>
        public static readonly string[] ZeroDecimal = { "BIF", "DJF", "GNF", "JPY", "KMF", "KRW", "LAK", "PYG", "RWF", "VND", "VUV", "XAF", "XOF", "XPF" };

        /// <summary>
        /// Billing information fields to show on the payment form
        /// </summary>
        public struct AuthorizePaymentFormBuildAddressInfo
        {
            /// <summary>
            /// Each opt value in this struct is tested with == 1 by GeneratePaymentForm and
            /// GetScriptForFieldValidation, so 0, 2 or -1 all leave the matching input and its
            /// keyup handler out of the output.
            /// </summary>
            public short optFullName { get; set; }
            public short optCompany { get; set; }
            public short optAddress { get; set; }
            public short optCity { get; set; }
            public short optState { get; set; }
            public short optZipCode { get; set; }
            public short optCountry { get; set; }
            public short optPhone { get; set; }
            public short optFax { get; set; }
            public short optEmail { get; set; }
            /// <summary>
            /// When this is 1, a customer id input and a keyup handler that only clears the invalid
            /// mark are added; as with the other billing inputs, the code never marks it invalid.
            /// </summary>
            public short optCustomerId { get; set; }
        }

        /// <summary>
        /// Everything GeneratePaymentForm needs besides the resource strings; being a struct, it is
        /// copied into each call, so changes made inside the generator never reach the caller.
        /// </summary>
        public struct AuthorizePaymentFormBuild
        {
            /// <summary>
            /// Tested with &gt; 0 in GeneratePaymentForm, so any positive value selects the test
            /// script host and shows the sandbox warning, not just 1.
            /// </summary>
            private short _isSandBoxAPI;
            /// <summary>
            /// A value of -1 means no amount trigger script is emitted; any other value is written
            /// into a jQuery id selector as Field{id} and into a hidden input.
            /// </summary>
            private int _triggerFieldId;
            /// <summary>
            /// Only used to produce the starting display text; a value at or below zero is shown as
            /// "0".
            /// </summary>
            private decimal _paymentAmount;
            /// <summary>
            /// Compared exactly, with case mattering, against ZeroDecimal to choose 0 or 2
            /// decimals, and also pasted into JavaScript as the code looked up in currency_list.
            /// </summary>
            private string _paymentCurrency;
            /// <summary>
            /// Written unchanged into the value of the accept_js_public_key hidden input.
            /// </summary>
            private string _publicKey;
            private string _apiLoginKey;
            /// <summary>
            /// Stored and exposed, but GeneratePaymentForm never reads it.
            /// </summary>
            private bool _isLockMode;
            /// <summary>
            /// Only the value 1 adds the card code input, its CVC formatting and its keyup
            /// validation; the resource key cardCode is read only in that case.
            /// </summary>
            private short _optCardCode;

            public short isSandBoxAPI
            {
                get { return _isSandBoxAPI; }
                set { _isSandBoxAPI = value; }
            }

            public int triggerFieldId
            {
                get { return _triggerFieldId; }
                set { _triggerFieldId = value; }
            }

            public decimal paymentAmount
            {
                get { return _paymentAmount; }
                set { _paymentAmount = value; }
            }

            public string paymentCurrency
            {
                get { return _paymentCurrency; }
                set { _paymentCurrency = value; }
            }

            public string publicKey
            {
                get { return _publicKey; }
                set { _publicKey = value; }
            }

            public string apiLoginKey
            {
                get { return _apiLoginKey; }
                set { _apiLoginKey = value; }
            }

            public bool isLockMode
            {
                get { return _isLockMode; }
                set { _isLockMode = value; }
            }

            public short optCardCode
            {
                get { return _optCardCode; }
                set { _optCardCode = value; }
            }

            /// <summary>
            /// A public field, not a property, so a caller can set optBillingInfo.optEmail and the
            /// other members directly on a local variable; through a property the nested struct
            /// would come back as a copy and such an assignment would not compile.
            /// </summary>
            public AuthorizePaymentFormBuildAddressInfo optBillingInfo;
        }

        /// <summary>
        /// Returns the complete payment block as one string, built in a fixed order: scripts, the
        /// modal, the visible inputs, then the hidden inputs, all inside one outer div. Every
        /// resourceDI key used is read through the indexer, which throws KeyNotFoundException when
        /// the key is absent. Keys for optional inputs, the sandbox note and the card code are read
        /// only when those parts are turned on.
        /// </summary>
        public string GeneratePaymentForm
        (
            AuthorizePaymentFormBuild pageBuild,
            Dictionary<string, string> resourceDI
        )
        {
            // Opens the wrapper div that the final Append closes just before the return.
            StringBuilder paymentForm = new StringBuilder("<div id='authorize-net-payment-block' style='display:inline-block;'>");

            // Any currency missing from ZeroDecimal, null included, gets two decimals; "JPY" gives
            // 0 and "USD" gives 2.
            int numDecimals = ZeroDecimal.Contains(pageBuild.paymentCurrency) ? 0 : 2;

            // Two decimals use the invariant culture so the separator is always a dot: USD 12.345
            // rounds to the even neighbour 12.34 and gives "12.34". With zero decimals, JPY 1500.6
            // becomes 1501, and formatting a whole number needs no separator.
            string paymentCalcString = numDecimals == 2 ?
                                        Math.Round(pageBuild.paymentAmount, numDecimals).ToString("0.00", CultureInfo.InvariantCulture) :
                                        Math.Round(pageBuild.paymentAmount, numDecimals).ToString();

            // Zero and negative amounts both show as "0", which the confirmation dialog later
            // treats as the no-charge case.
            string paymentAmountStr = pageBuild.paymentAmount > 0M ? paymentCalcString : "0";

            // In the two-decimal path the fraction never has more than two digits, so the flag
            // turns true only when the whole part has more than 16 digits.
            bool amountHasError = CheckAmountPrecision(paymentAmountStr);

            // The sandbox flag alone decides which host the Accept.js script comes from.
            string acceptJSScript = pageBuild.isSandBoxAPI > 0 ?
                                    "<script type='text/javascript' src='https://jstest.authorize.net/v1/Accept.js' charset='utf-8'></script>" :
                                    "<script type='text/javascript' src='https://js.authorize.net/v1/Accept.js' charset='utf-8'></script>";

            // Declares the amountField jQuery set, which the keyup and change handlers from
            // GetAmountChangeJS bind to. The selector takes the input whose id is exactly
            // Field{id} or any element whose id starts with Field{id}(. This code sits outside the
            // ready callback, so it runs as soon as the script is parsed.
            string amountTriggerJs = pageBuild.triggerFieldId != -1 ?
                                    "var amountField = $(\"input[id='Field" + pageBuild.triggerFieldId.ToString() + "'],[id^='Field" + pageBuild.triggerFieldId.ToString() + "(']\");" +
                                    GetAmountChangeJS("keyup", numDecimals) + GetAmountChangeJS("change", numDecimals) : "";

            // Each time the modal opens, the amount text is copied into it. A text of 0 swaps the
            // label to the paymentIgnoreInfo resource; any other text uses the total label with a
            // colon.
            string confirmModalShowJs = "LF.getHostFrameDialog('#confirmPayment').on(\"show.bs.modal\", function (event) {"
                                        + "var amount = $('#paymentAmountDisplay').text();"
                                        + "LF.getHostFrameDialog('#confirmPayment').find(\"#confirmationAmount\").text(amount);"
                                        + "if(amount == 0) {LF.getHostFrameDialog('#confirmPayment').find(\"#confirmationInfo\").text('" + resourceDI["paymentIgnoreInfo"] + "');}"
                                        + " else {LF.getHostFrameDialog('#confirmPayment').find(\"#confirmationInfo\").text('" + resourceDI["total"] + ":');}"
                                        + "});";

            // Picks the symbol from the first currency_list entry whose code matches
            // paymentCurrency, then fills the symbol and currency spans next to the amount.
            string confirmMenuDisplayCurrencyJs = "var dollarsign = currency_list.filter( function(obj) {if (obj.code === '" + pageBuild.paymentCurrency + "') return true;})[0].symbol;" +
                                                  "$('#authorizeNetAmountSymbol').text(dollarsign);" +
                                                  "$('#authorizeNetAmountCurrency').text('" + pageBuild.paymentCurrency + "');";

            string fieldValidationJS = GetScriptForFieldValidation(pageBuild);

            // Formats the card number as it is typed. On keyup the handler toggles show-label,
            // clears or sets invalid (an empty field is never marked invalid), and copies the
            // card-type class found on the input onto the icon span, falling back to blank.
            // updateCreditCardIcon rewrites the classes only when they change.
            string ccFormattingScript = "$('#authorizeNetCardNum').payment('formatCardNumber');" +
                                         "var updateCreditCardIcon = function (e, cc) {" +
                                         "if(!$(e).hasClass(cc)){$(e).removeClass();$(e).addClass(cc);}" +
                                         "};" +
                                         "$('#authorizeNetCardNum').on('keyup', function() {" +
                                         "var cardNumVal = $(this).val();" +
                                         GetUpdatePlaceholderScript("cardNumVal") +
                                         "if(cardNumVal == '' || $.payment.validateCardNumber(cardNumVal)) $(this).closest('label').removeClass('invalid');" +
                                         "else $(this).closest('label').addClass('invalid');" +
                                         "var ccIconElem = $(this).parent().find('#payment-method-icon');" +
                                         "if($(this).hasClass('visa')) updateCreditCardIcon(ccIconElem, 'visa');" +
                                         "else if($(this).hasClass('amex')) updateCreditCardIcon(ccIconElem, 'amex');" +
                                         "else if($(this).hasClass('dinersclub')) updateCreditCardIcon(ccIconElem, 'dinersclub');" +
                                         "else if($(this).hasClass('discover')) updateCreditCardIcon(ccIconElem, 'discover');" +
                                         "else if($(this).hasClass('jcb')) updateCreditCardIcon(ccIconElem, 'jcb');" +
                                         "else if($(this).hasClass('mastercard')) updateCreditCardIcon(ccIconElem, 'mastercard');" +
                                         "else updateCreditCardIcon(ccIconElem, 'blank');" +
                                         "});";

            // Accept.js is loaded first. The ready block enables the paymentTrigger button, which
            // is rendered disabled, so confirming only becomes possible once this script has run.
            paymentForm.Append(
                acceptJSScript +
                "<script>" +
                amountTriggerJs +
                "$(document).ready(function () {" +
                "LF.getHostFrameDialog('#confirmPayment').find(\"#paymentTrigger\").removeAttr(\"disabled\");" +
                confirmModalShowJs +
                confirmMenuDisplayCurrencyJs +
                fieldValidationJS +
                ccFormattingScript +
                "});</script>");
            
            // The currency code fills {0}. The confirmationAmount div starts empty and is filled
            // by the modal show handler.
            string confirmationHTML = string.Format(
                "<div style=\"font-size:20px; margin-bottom:10px; margin-top:10px;\">" +
                "\t<div id=\"confirmationInfo\" style=\"display:inline-block;padding-right: 3px; padding-left: 3px;\">" + resourceDI["total"] + ":</div>" +
                "\t<div id=\"confirmationAmount\" style=\"display:inline-block;padding-right: 3px; padding-left: 3px;\">" +
                "\t</div>" +
                "<span style=\"display:inline-block;padding-right: 3px; padding-left: 3px;\" id=\"confirmationCurrency\">{0}</span></div>"
                , pageBuild.paymentCurrency);
            
            // The visible Confirm button is paymentTrigger. The submit input paymentConfirmed,
            // with classes checkRequired and Submit, stays hidden.
            paymentForm.Append(                      
                "<!-- Modal -->" +
                "<div class=\"modal fade\" id=\"confirmPayment\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"confirmPaymentLabel\">" +
                "\t<div class=\"modal-dialog\" role=\"document\">" +
                "\t\t<div class=\"modal-content\" style=\"text-align:initial\">" +
                "\t\t\t<div class=\"modal-header\">" +
                "\t\t\t\t" +
                "\t\t\t\t<h4 class=\"modal-title\" id=\"confirmPaymentLabel\">" + resourceDI["confirmPayment"] + "</h4>" +
                "\t\t\t</div>" +
                "\t\t\t<div class=\"modal-body\">" +
                confirmationHTML +
                "\t\t\t</div>" +
                "\t\t\t<div class=\"modal-footer\">" +
                "\t\t\t\t<div class=\"pull-right\">" +
                "\t\t\t\t\t<input class=\"action-btn checkRequired Submit\" style=\"display: none;\" type=\"submit\" id=\"paymentConfirmed\">" +
                "\t\t\t\t\t<input type=\"button\" id=\"paymentTrigger\" class=\"btn btn-primary\" value=\"" + resourceDI["confirm"] + "\" disabled/>" +
                "\t\t\t\t\t<button type=\"button\" class=\"btn btn-default\" data-dismiss=\"modal\">" + resourceDI["close"] + "</button>" +
                "\t\t\t\t</div>" +
                "\t\t\t</div>" +
                "\t\t</div>" +
                "\t</div>" +
                "</div>");

            // paymentAmountDisplay starts with the text computed on the server. The amount change
            // handlers overwrite it, and the modal show handler reads it.
            string paymentAmountDisplayHTML =
                                    "<div class='col-xs-12'><div class='card-label show-label' style='font-weight:700;'>" +
                                    "<span class='field-name'>" + resourceDI["amount"] + "</span>" +
                                    "<span id='authorizeNetAmountSymbol' class='payment-amount-field' style='padding: 0 14px;'></span>" +
                                    "<span id='paymentAmountDisplay' class='payment-amount-field'>" + paymentAmountStr + "</span>" +
                                    "<span id='authorizeNetAmountCurrency' class='payment-amount-field' style='padding: 0 14px;'></span>" +
                                    "</div></div>";
            
            // Uses the same > 0 test as the script host, so the warning shows exactly when the
            // test script is loaded.
            string sandBoxWarningHTML = pageBuild.isSandBoxAPI > 0 ?
                                        "\t<div class=\"alert alert-warning fade in\" style=\"padding:10px;margin-top:30px;margin-bottom:30px;\">" +
                                        "\t\t<div><strong>" + resourceDI["note"] + "</strong> " + resourceDI["sandbox"] + "</div>" +
                                        "\t</div>" : "";

            // The card number, expiry and card code inputs carry the class
            // authorizeNetPaymentToRemove, which none of the billing inputs have.
            string cardNumHTML = "<div class='col-xs-12'><label class='card-label' for='authorizeNetCardNum'><span class='field-name'>" + resourceDI["cardNum"] + "</span>" +
                              "<input id='authorizeNetCardNum' name='authorizeNetCardNum' class='card-field authorizeNetPaymentToRemove' type='tel' inputmode='numeric' placeholder='" + resourceDI["cardNum"] + "' autocomplete='off'>" +
                              "<span id='payment-method-icon' class='blank'></span></label></div>";

            // The label text MM / YY is fixed, not taken from resourceDI. The expiry keyup handler
            // expects this shape and splits on the slash.
            string cardExpHTML = "<div class='col-sm-4 col-xs-12'><label class='card-label' for='authorizeNetExpDate'><span class='field-name'>MM / YY</span>" +
                              "<input id='authorizeNetExpDate' name='authorizeNetExpDate' class='card-field authorizeNetPaymentToRemove' type='tel' inputmode='numeric' placeholder='" + resourceDI["expDate"] + "' autocomplete='off'></label></div>";

            // Left empty unless optCardCode is 1, so GetScriptForFieldValidation must use the same
            // test to avoid binding handlers to an input that does not exist.
            string cardCodeHTML = pageBuild.optCardCode == 1 ? "<div class='col-sm-4 col-xs-12'><label class='card-label' for='authorizeNetCardCode'><span class='field-name'>" + resourceDI["cardCode"] + "</span>" +
                              "<input id='authorizeNetCardCode' name='authorizeNetCardCode' class='card-field authorizeNetPaymentToRemove' type='tel' inputmode='numeric' placeholder='" + resourceDI["cardCode"] + "' autocomplete='off'></label></div>" : "";

            // One option produces two inputs, first name and last name, and both share one keyup
            // handler.
            string fullNameHTML = pageBuild.optBillingInfo.optFullName == 1 ? 
                                  "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetFirstName'><span class='field-name'>" + resourceDI["firstName"] + "</span>" +
                                  "<input id='authorizeNetFirstName' name='authorizeNetFirstName' class='card-field' type='text' placeholder='" + resourceDI["firstName"] + "' autocomplete='off'></label></div>" +
                                  "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetLastName'><span class='field-name'>" + resourceDI["lastName"] + "</span>" +
                                  "<input id='authorizeNetLastName' name='authorizeNetLastName' class='card-field' type='text' placeholder='" + resourceDI["lastName"] + "' autocomplete='off'></label></div>" : "";

            string companyHTML = pageBuild.optBillingInfo.optCompany == 1 ? 
                                 "<div class='col-sm-12 col-xs-12'><label class='card-label' for='authorizeNetCompany'><span class='field-name'>" + resourceDI["company"] + "</span>" +
                                 "<input id='authorizeNetCompany' name='authorizeNetCompany' class='card-field' type='text' placeholder='" + resourceDI["company"] + "' autocomplete='off'></label></div>" : "";

            string addressHTML = pageBuild.optBillingInfo.optAddress == 1 ? 
                                 "<div class='col-sm-12 col-xs-12'><label class='card-label' for='authorizeNetAddress'><span class='field-name'>" + resourceDI["address"] + "</span>" +
                                 "<input id='authorizeNetAddress' name='authorizeNetAddress' class='card-field' type='text' placeholder='" + resourceDI["address"] + "' autocomplete='off'></label></div>" : "";

            string cityHTML = pageBuild.optBillingInfo.optCity == 1 ? 
                              "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetCity'><span class='field-name'>" + resourceDI["city"] + "</span>" +
                              "<input id='authorizeNetCity' name='authorizeNetCity' class='card-field' type='text' placeholder='" + resourceDI["city"] + "' autocomplete='off'></label></div>" : "";

            string stateHTML = pageBuild.optBillingInfo.optState == 1 ? 
                               "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetState'><span class='field-name'>" + resourceDI["state"] + "</span>" +
                               "<input id='authorizeNetState' name='authorizeNetState' class='card-field' type='text' placeholder='" + resourceDI["state"] + "' autocomplete='off'></label></div>" : "";

            string zipCodeHTML = pageBuild.optBillingInfo.optZipCode == 1 ? 
                                 "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetZip'><span class='field-name'>" + resourceDI["zip"] + "</span>" +
                                 "<input id='authorizeNetZip' name='authorizeNetZip' class='card-field' type='text' placeholder='" + resourceDI["zip"] + "' autocomplete='off'></label></div>" : "";

            string countryHTML = pageBuild.optBillingInfo.optCountry == 1 ? 
                                 "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetCountry'><span class='field-name'>" + resourceDI["country"] + "</span>" +
                                 "<input id='authorizeNetCountry' name='authorizeNetCountry' class='card-field' type='text' placeholder='" + resourceDI["country"] + "' autocomplete='off'></label></div>" : "";

            string phoneHTML = pageBuild.optBillingInfo.optPhone == 1 ? 
                               "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetPhone'><span class='field-name'>" + resourceDI["phone"] + "</span>" +
                               "<input id='authorizeNetPhone' name='authorizeNetPhone' class='card-field' type='text' placeholder='" + resourceDI["phone"] + "' autocomplete='off'></label></div>" : "";

            string faxHTML = pageBuild.optBillingInfo.optFax == 1 ? 
                             "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetFax'><span class='field-name'>" + resourceDI["fax"] + "</span>" +
                             "<input id='authorizeNetFax' name='authorizeNetFax' class='card-field' type='text' placeholder='" + resourceDI["fax"] + "' autocomplete='off'></label></div>" : "";

            // The parsley attributes set the email type and submit trigger that the email keyup
            // handler's isValid() call relies on.
            string emailHTML = pageBuild.optBillingInfo.optEmail == 1 ? "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetEmail'><span class='field-name'>" + resourceDI["email"] + "</span>" +
                               "<input id='authorizeNetEmail' name='authorizeNetEmail' class='card-field' type='text' data-parsley-type='email' data-parsley-trigger='submit' placeholder='" + resourceDI["email"] + "' autocomplete='off'></label></div>" : "";

            string customerIdHTML = pageBuild.optBillingInfo.optCustomerId == 1 ? "<div class='col-sm-6 col-xs-12'><label class='card-label' for='authorizeNetCustomerId'><span class='field-name'>" + resourceDI["customerId"] + "</span>" +
                                    "<input id='authorizeNetCustomerId' name='authorizeNetCustomerId' class='card-field' type='text' placeholder='" + resourceDI["customerId"] + "' autocomplete='off'></label></div>" : "";

            // Sets the visible order: warning, amount, name, card number, expiry, card code, then
            // company through customer id. Turned-off parts add empty strings.
            paymentForm.Append(
                "<div id='authorizeNetPaymentBlock' class='col-xs-12' style='padding: 10px 30px 10px 30px;background:#fff;'>" +
                sandBoxWarningHTML +
                paymentAmountDisplayHTML +
                fullNameHTML +
                cardNumHTML +
                cardExpHTML +
                cardCodeHTML +
                companyHTML +
                addressHTML +
                cityHTML +
                stateHTML +
                zipCodeHTML +
                countryHTML +
                phoneHTML +
                faxHTML +
                emailHTML +
                customerIdHTML +
                "</div>");

            // Both payment method inputs start with empty values; nothing in this method fills
            // them.
            paymentForm.Append("<input type=\"hidden\" id=\"payment_method_nonce\" name=\"payment_method_nonce\" value=\"\" />");
            // Starts empty, the same as the nonce input above.
            paymentForm.Append("<input type=\"hidden\" id=\"payment_method_descriptor\" name=\"payment_method_descriptor\" value=\"\" />");

            // Fields to know which field triggers the amount and the number of decimals
            paymentForm.Append("<input type=\"hidden\" id=\"payment_amount_trigger_field_id\" name=\"payment_amount_trigger_field_id\" value=\"" + pageBuild.triggerFieldId.ToString() + "\" />");
            // 0 or 2, the same count that the amount change handlers pass to toFixed.
            paymentForm.Append("<input type=\"hidden\" id=\"payment_amount_num_decimals\" name=\"payment_amount_num_decimals\" value=\"" + numDecimals.ToString() + "\" />");

            // Fields to store precision error on amount field for performance
            paymentForm.Append("<input type=\"hidden\" id=\"payment_amount_precision_error\" name=\"payment_amount_precision_error\" value=\"" + amountHasError.ToString() + "\" />");

            // Fields to store accepted API information
            paymentForm.Append("<input type=\"hidden\" id=\"accept_js_public_key\" name=\"accept_js_public_key\" value=\"" + pageBuild.publicKey + "\" />");           
            // Like the public key, written into the markup without any encoding.
            paymentForm.Append("<input type=\"hidden\" id=\"accept_js_api_login_key\" name=\"accept_js_api_login_key\" value=\"" + pageBuild.apiLoginKey + "\" />");
            
            // Closes the wrapper div opened when the builder was created.
            paymentForm.Append("</div>");

            return paymentForm.ToString();
        }

        /// <summary>
        /// Builds a handler for the given jQuery event on amountField, so it only works after the
        /// declaration emitted by the trigger script. With 2 decimals, "12.5" becomes "12.50" on
        /// the display. For "abc", parseFloat gives NaN, toFixed gives the string "NaN", and the
        /// display shows "0". The precision flag becomes true when the whole part, after
        /// LF.number.removeNumberFormatting, has more than 16 characters.
        /// </summary>
        internal string GetAmountChangeJS(string amountChangeFn, int numDecimals)
        {
            return "amountField.on(\"" + amountChangeFn + "\", function(e) {" +
                   "var moreThan18Precision = LF.number.removeNumberFormatting($(this).val().toString()).split('.')[0].length > 16;" +
                   "var amount = parseFloat(LF.number.removeNumberFormatting($(this).val().toString())).toFixed(" + numDecimals.ToString() + ");" +
                   "if (!isNaN(amount) && amount > 0) {$(\"#paymentAmountDisplay\").text(amount);}" +
                   "else if (isNaN(amount) || amount <= 0) {$(\"#paymentAmountDisplay\").text(\"0\");}" +
                   "$('#payment_amount_precision_error').val(moreThan18Precision.toString());" +
                   "});";
        }

        /// <summary>
        /// val is the name of a JavaScript variable placed into the code, not a value. The
        /// handler's label gets show-label while the field has text and loses it when the field is
        /// empty.
        /// </summary>
        internal string GetUpdatePlaceholderScript(string val)
        {
            return string.Format("if({0}.length > 0) $(this).closest('label').addClass('show-label'); " +
                                 "else if({0}.length == 0) $(this).closest('label').removeClass('show-label');", val);
        }

        /// <summary>
        /// Only removes the invalid mark once the named variable is non-empty. The emitted code
        /// never adds the mark, so these billing fields cannot turn invalid on keyup.
        /// </summary>
        internal string GetValidateScriptForOptionalField(string val)
        {
            return string.Format("if({0}.length > 0) $(this).closest('label').removeClass('invalid');", val);
        }

        /// <summary>
        /// Concatenates formatting calls and keyup handlers for the expiry input and for each
        /// enabled optional input. Each inclusion test matches the one GeneratePaymentForm uses, so
        /// a handler is bound only when its input is rendered.
        /// </summary>
        internal string GetScriptForFieldValidation(AuthorizePaymentFormBuild pageBuild)
        {
            // add formatting to expdate and cvc
            string formatFieldBlock = "$('#authorizeNetExpDate').payment('formatCardExpiry');";
            // CVC formatting is bound only when the card code input exists.
            string formatCvcScript = pageBuild.optCardCode == 1 ?  "$('#authorizeNetCardCode').payment('formatCardCVC');" : "";

            // m and y are filled only when the text holds exactly one slash. "05 / 27" splits into
            // "05 " and " 27", while "0527" leaves both empty. An empty field clears the invalid
            // mark.
            string expDateScript = "$('#authorizeNetExpDate').on('keyup', function() {" +
                                   "var expDateVal = $(this).val();" +
                                   "var m = expDateVal.split('/').length == 2 ? expDateVal.split('/')[0] : '';" +
                                   "var y = expDateVal.split('/').length == 2 ? expDateVal.split('/')[1] : '';" +
                                   GetUpdatePlaceholderScript("expDateVal") + 
                                   "if(expDateVal == '' || $.payment.validateCardExpiry(m,y)) $(this).closest('label').removeClass('invalid');" +
                                   "else $(this).closest('label').addClass('invalid');" +
                                   "});";

            // Same pattern as the card number: an empty value or one that passes validateCardCVC
            // clears invalid, and anything else sets it.
            string cvcScript = pageBuild.optCardCode == 1 ? "$('#authorizeNetCardCode').on('keyup', function() {" +
                               "var ccVal = $(this).val();" +
                               GetUpdatePlaceholderScript("ccVal") +
                               "if(ccVal == '' || $.payment.validateCardCVC(ccVal)) $(this).closest('label').removeClass('invalid');" +
                               "else $(this).closest('label').addClass('invalid');" +
                               "});" : "";

            // The billing handlers from here to faxScript share one form: toggle show-label, then
            // clear invalid once the field is non-empty.
            string zipCodeScript = pageBuild.optBillingInfo.optZipCode == 1 ? "$('#authorizeNetZip').on('keyup', function() {" +
                                   "var zipVal = $(this).val();" +
                                   GetUpdatePlaceholderScript("zipVal") +
                                   GetValidateScriptForOptionalField("zipVal") +
                                   "});" : "";
            // A single handler is bound to both name inputs, and $(this) keeps its effects on
            // whichever input raised the event.
            string fullNameScript = pageBuild.optBillingInfo.optFullName == 1 ? "$('#authorizeNetLastName, #authorizeNetFirstName').on('keyup', function() {" +
                                    "var nameVal = $(this).val();" +
                                    GetUpdatePlaceholderScript("nameVal") +
                                    GetValidateScriptForOptionalField("nameVal") +
                                    "});" : "";
            string companyScript = pageBuild.optBillingInfo.optCompany == 1 ? "$('#authorizeNetCompany').on('keyup', function() {" +
                                   "var companyVal = $(this).val();" +
                                   GetUpdatePlaceholderScript("companyVal") +
                                   GetValidateScriptForOptionalField("companyVal") +
                                   "});" : "";
            string addressScript = pageBuild.optBillingInfo.optAddress == 1 ? "$('#authorizeNetAddress').on('keyup', function() {" +
                                   "var addressVal = $(this).val();" +
                                   GetUpdatePlaceholderScript("addressVal") +
                                   GetValidateScriptForOptionalField("addressVal") +
                                   "});" : "";
            string cityScript = pageBuild.optBillingInfo.optCity == 1 ? "$('#authorizeNetCity').on('keyup', function() {" +
                                "var cityVal = $(this).val();" +
                                GetUpdatePlaceholderScript("cityVal") +
                                GetValidateScriptForOptionalField("cityVal") +
                                "});" : "";
            string stateScript = pageBuild.optBillingInfo.optState == 1 ? "$('#authorizeNetState').on('keyup', function() {" +
                                 "var stateVal = $(this).val();" +
                                 GetUpdatePlaceholderScript("stateVal") +
                                 GetValidateScriptForOptionalField("stateVal") +
                                 "});" : "";
            string countryScript = pageBuild.optBillingInfo.optCountry == 1 ? "$('#authorizeNetCountry').on('keyup', function() {" +
                                   "var countryVal = $(this).val();" +
                                   GetUpdatePlaceholderScript("countryVal") +
                                   GetValidateScriptForOptionalField("countryVal") +
                                   "});" : "";
            string phoneScript = pageBuild.optBillingInfo.optPhone == 1 ? "$('#authorizeNetPhone').on('keyup', function() {" +
                                 "var phoneVal = $(this).val();" +
                                 GetUpdatePlaceholderScript("phoneVal") +
                                 GetValidateScriptForOptionalField("phoneVal") +
                                 "});" : "";
            string faxScript = pageBuild.optBillingInfo.optFax == 1 ? "$('#authorizeNetFax').on('keyup', function() {" +
                               "var faxVal = $(this).val();" +
                               GetUpdatePlaceholderScript("faxVal") +
                               GetValidateScriptForOptionalField("faxVal") +
                               "});" : "";
            // Trims the value on every keyup before reading it, then defers to parsley's email
            // check; an empty field counts as valid.
            string emailScript = pageBuild.optBillingInfo.optEmail == 1 ? "$('#authorizeNetEmail').on('keyup', function() {" +
                                 "$(this).val($(this).val().trim());" + 
                                 "var emailVal = $(this).val();" +
                                 GetUpdatePlaceholderScript("emailVal") +
                                 "if(emailVal == '' || $('#authorizeNetEmail').parsley().isValid()) $(this).closest('label').removeClass('invalid');" +
                                 "else $(this).closest('label').addClass('invalid');" +
                                 "});" : "";
            string customerIdScript = pageBuild.optBillingInfo.optCustomerId == 1 ? "$('#authorizeNetCustomerId').on('keyup', function() {" +
                                      "var customerIdVal = $(this).val();" +
                                      GetUpdatePlaceholderScript("customerIdVal") +
                                      GetValidateScriptForOptionalField("customerIdVal") +
                                      "});" : "";

            // Order only decides the sequence of bindings inside the ready block; no handler
            // depends on another.
            return formatFieldBlock + formatCvcScript + expDateScript + cvcScript + zipCodeScript + fullNameScript +
                   companyScript + addressScript + cityScript + stateScript + countryScript + phoneScript + faxScript +
                   emailScript + customerIdScript;
        }

        /// <summary>
        /// Flags an amount string whose whole part has more than 16 characters, or whose part after
        /// the first dot has more than 2. "12345678901234567" and "1.234" give true; "12.34" and
        /// "0" give false. Text after a second dot makes the Length == 2 test fail, so only the
        /// whole-part check applies.
        /// </summary>
        internal bool CheckAmountPrecision(string amount)
        {
            string[] amounts = amount.Split('.');
            // amounts[0] always exists, because Split returns at least one element even for an
            // empty string.
            return amounts[0].Length > 16 || (amounts.Length == 2 && amounts[1].Length > 2);
        }
    }
}
