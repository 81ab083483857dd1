/*
 * Builds one HTML fragment that holds a Braintree drop-in payment panel, a confirmation modal,
 * inline CSS and JavaScript, and the hidden fields a form post carries back. GeneratePayPalForm
 * first turns the amount into display text with the currency's decimal count, then adds markup,
 * then the script, which wires the optional trigger field, fills the modal on open and calls
 * braintree.setup with a client token. The token comes from GenerateClientToken through
 * PayPalBrainTreeGateway.Gateway, so it uses whatever credentials were last stored there.
 * DynamicTextSize on the server and GetAmountChangeJS in the browser share the same
 * length-to-font-size thresholds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace WebCommonCtrls
{
    /// <summary>
    /// Summary description for PayPalBrainTreeForm
    /// </summary>
    public class PayPalBrainTreeForm
    {
        /// <summary>
        /// Currency codes formatted with no decimals; the match against paymentCurrency is exact
        /// and case-sensitive, and any other code gets two decimals.
        /// </summary>
        public static readonly string[] ZeroDecimal = new string[] { "BIF", "DJF", "GNF", "JPY", "KMF", "KRW", "LAK", "PYG", "RWF", "VND", "VUV", "XAF", "XOF", "XPF" };

        public struct PaymentRequiredPageBuild
        {
          public bool isSecureConnection;
          /// <summary>
          /// Any value above zero adds the sandbox notice to the panel.
          /// </summary>
          public short isSandBoxAPI;
          /// <summary>
          /// A value of -1 means no form field supplies the amount, so paymentAmount is fixed;
          /// otherwise the script reads input "Field{id}" or any element whose id starts with
          /// "Field{id}(".
          /// </summary>
          public Int32 triggerFieldId;
          public decimal paymentAmount;
          public string paymentCurrency;
          public string buttonText;
          /// <summary>
          /// When set, the modal and the zero-amount check use the server amount even if a trigger
          /// field exists.
          /// </summary>
          public bool isLockMode;
        }

        public string GeneratePayPalForm(PaymentRequiredPageBuild pageBuild, Dictionary<string,string> resourceDI)
        {
          StringBuilder output = new StringBuilder("<div id=\"paypal-section-block\">");
          // For example "JPY" gives 0 and "USD" gives 2.
          int numDecimals = Array.Exists(ZeroDecimal, x => x == pageBuild.paymentCurrency ) ? 0 : 2;
          // Math.Round uses banker's rounding here, so 12.345 USD becomes 12.34 and prints as
          // "12.34" in invariant culture; 1500.6 JPY becomes 1501 and prints with the current
          // culture.
          string roundedPaymentAmountText = numDecimals == 2 ? Math.Round(pageBuild.paymentAmount, numDecimals).ToString("0.00", CultureInfo.InvariantCulture) : Math.Round(pageBuild.paymentAmount, numDecimals).ToString();
          // Zero or negative amounts are shown as "0" whatever the currency.
          string paymentAmountText = pageBuild.paymentAmount > decimal.Zero ? roundedPaymentAmountText : "0";

          // Below 600px width the two table cells become blocks at full width, so they stack.
          output.Append("<style>.width50 { width:50%; }");
          output.Append("@media (max-width: 600px) {");
          output.Append(".braintree-mobile-responsiveness-block {");
          output.Append("\tdisplay: block;");
          output.Append("}");
          output.Append(".width50 {");
          output.Append("\twidth:100%;");
          output.Append("}");
          output.Append("}</style>");

          // The confirmationAmount div starts empty; the show.bs.modal handler fills it each time
          // the modal opens.
          string summaryConfirmPage = String.Format("<div style=\"font-size:20px; margin-bottom:10px; margin-top:10px;\">" +
              "\t<div style=\"display:inline-block;padding-right: 3px; padding-left: 3px;\">" + resourceDI["total"] + ":</div>" +
              "\t<div id=\"confirmationAmount\" style=\"display:inline-block;padding-right: 3px; padding-left: 3px;\">" +
              "\t</div><span style=\"display:inline-block;padding-right: 3px; padding-left: 3px;\" id=\"confirmationCurrency\">{0}</span></div>", pageBuild.paymentCurrency);

          // Every resourceDI lookup in this method uses the indexer, so a missing key throws
          // KeyNotFoundException. The confirm button starts disabled and is enabled by the
          // Braintree callbacks.
          output.Append("<!-- Modal -->" +
            "<div class=\"modal fade\" id=\"confirmPayment\" tabindex=\"-1\" role=\"dialog\" aria-labelledby=\"confirmPaymentLabel\">" +
            "\t<div class=\"modal-dialog\" role=\"document\">" +
            "\t\t<div class=\"modal-content\">" +
            "\t\t\t<div class=\"modal-header\">" +
            "\t\t\t\t" +
            "\t\t\t\t<h4 class=\"modal-title\" id=\"confirmPaymentLabel\">" + resourceDI["confirmPayment"] + "</h4>" +
            "\t\t\t</div>" +
            "\t\t\t<div class=\"modal-body\">" + summaryConfirmPage +
            "\t\t\t</div>" +
            "\t\t\t<div class=\"modal-footer\">" +
            "\t\t\t\t<div class=\"pull-right\">" +
            "\t\t\t\t\t<input class=\"action-btn checkRequired Submit\" style=\"visibility: hidden;\" type=\"submit\" id=\"paymentConfirmed\">" +
            "\t\t\t\t\t<input type=\"button\" id=\"paymentTrigger\" class=\"btn btn-primary\" value=\"" + resourceDI["confirm"] + "\" disabled/>" +
            "\t\t\t\t\t<button type=\"button\" class=\"btn btn-default\" data-dismiss=\"modal\">" + resourceDI["close"] + "</button>" +
            "\t\t\t\t</div>" +
            "\t\t\t</div>" +
            "\t\t</div>" +
            "\t</div></div>"
            );

          string sandboxText = pageBuild.isSandBoxAPI > 0 ?
            "<div class=\"alert alert-warning fade in\" style=\"padding:10px;margin-top:30px;margin-bottom:30px;\">" +
            "\t<strong>" + resourceDI["note"] + "</strong> " + resourceDI["sandbox"] + "</div>" : "";

          // Create the main paypal div panel.
          output.Append(
              "<table style=\"width:100%;background:#f4f7f8;height:250px; margin: 10px 0px 10px 0px;font-family:Open Sans,Arial, sans-serif;\">" +
              "<tr class=\"container\" style=\"text-align:center;vertical-align:middle;\">" +
              "<td class=\"braintree-mobile-responsiveness-block width50\" style=\"padding: 10px 20px 10px 20px;\">" +
              "<div style=\"font-size: 14px;margin-top:30px;margin-bottom:30px;\">" + resourceDI["amount"].ToUpper() + "</div>" +
              "<div id=\"dynamicFontChangeSelector\" style=\"text-overflow: ellipsis;color:#009CDE;font-size:" + DynamicTextSize(paymentAmountText.Length) + ";margin-top:20px;margin-bottom:20px;line-height:initial;height:60px;\">" +
              "<div id=\"dollarSignSymbol\" style=\"display:inline-block;\"></div>&nbsp;<div id=paymentAmountDisplay style=\"max-width: 250px;display:inline-block;\">" + paymentAmountText + "</div>" +
              "<div style=\"padding-left:20px;display:inline-block;\">" + pageBuild.paymentCurrency + "</div>" +
              "</div>" +
              sandboxText +
              "</td>" +
              "<td class=\"braintree-mobile-responsiveness-block width50\" style=\"padding: 10px 30px 10px 30px;background:#fff;\">" +
              "<div style=\"margin: 30px 5px 30px 5px;font-size: 14px;\">" + resourceDI["paymentMethod"].ToUpper() + "</div>" +
              "<div style=\"text-align:center;vertical-align:middle;margin: 50px 5px 10px 5px;\" id=\"payment-form\"></div>" +
              "</td>" +
              "</tr>" +
              "</table>"
            );

          // Generate the PayPal form gateway.
          var triggerFieldChangeHandler = pageBuild.triggerFieldId != -1 ? "var amountField = $(\"input[id='Field" + pageBuild.triggerFieldId + "'],[id^='Field" + pageBuild.triggerFieldId + "(']\");" +
            GetAmountChangeJS("keyup", numDecimals)+
            GetAmountChangeJS("change", numDecimals) : "";

          // Runs when the modal opens: a positive value in the trigger field is unformatted and
          // shown with numDecimals, for example "1,250.5" becomes "1250.50". Otherwise it shows
          // "0" for an unlocked trigger field, or the server amount text.
          var paypalHandler = "var amountField = $(\"input[id='Field" + pageBuild.triggerFieldId + "'],[id^='Field" + pageBuild.triggerFieldId + "(']\");" +
              "if (amountField.length > 0 && !isNaN(parseFloat(amountField.val())) && parseFloat(amountField.val()) > 0) {" +
              "var amount = LF.number.removeNumberFormatting(amountField.val().toString());" +
              "$(\"#form1\").find(\"#confirmationAmount\").text(parseFloat(amount).toFixed(" + numDecimals + "));" +
              "}" +
              (pageBuild.triggerFieldId != -1 && !pageBuild.isLockMode ? "else {" +
              "$(\"#form1\").find(\"#confirmationAmount\").text(\"0\");" +
              "}" : "else {" +
              "$(\"#form1\").find(\"#confirmationAmount\").text(\"" + paymentAmountText + "\");" +
              "}");

          // Recomputes the amount on every open, so edits made after an earlier open are
          // reflected.
          var modalHandler = "$(\"#confirmPayment\").on(\"show.bs.modal\", function (event) {" +
              paypalHandler +
              "});";

          // Looks up the currency symbol in a page-level currency_list array by its code property
          // and writes the first match's symbol.
          var currencySymbolListHandler = "$(\"#dollarSignSymbol\").text(currency_list.filter(function(obj) {" +
              "if (obj.code === \"" + pageBuild.paymentCurrency + "\") {" +
              "\treturn true;" +
              "}})[0].symbol);";

          // Decides when a drop-in error means no payment is needed. With no trigger field or lock
          // mode, a zero amount produces "if (0 == 0) {", which is always true. Otherwise the
          // trigger field's value must be non-positive or not a number.
          var ignorePaymentHandler = pageBuild.triggerFieldId == -1 || pageBuild.isLockMode ? "if (" + paymentAmountText + " == 0) {" :
              "if ((amountField.length > 0 && !isNaN(parseFloat(amountField.val())) && parseFloat(amountField.val()) <= 0) || isNaN(parseFloat(amountField.val()))) {";

          // The handlers are defined before braintree.setup runs. GenerateClientToken is called
          // while the string is built, so a token failure throws out of this method. A received
          // payment method fills the hidden fields, clears payment_ignored and opens the modal. A
          // zero-amount error sets payment_ignored to "0" and still opens the modal.
          output.Append("<script>" +
            triggerFieldChangeHandler +
            modalHandler +
            currencySymbolListHandler +
            "braintree.setup(\"" + GenerateClientToken() + "\",\"dropin\", {" +
            "container: \"payment-form\"," +
            "onReady: function () {$(document).ready(function() {$(\"#form1\").find(\":submit\").removeAttr(\"disabled\");$(\"#form1\").find(\"#paymentTrigger\").removeAttr(\"disabled\");});}, " +
            "onPaymentMethodReceived: function (obj) {" +
            "$(\"#form1\").find(\"#paymentTrigger\").removeAttr(\"disabled\");" +
            "$(\"#payment_ignored\").val(\"\");" +
            "$(\"#payment_method_nonce\").val(obj.nonce);" +
            "$(\"#payment_type\").val(obj.type);" +
            "$(\"#payment_details\").val(obj.details);" +
            "$('#confirmPayment').modal('show');" +
            "}, "+
            "onError: function (obj) {" +
              "var amountField = $(\"input[id='Field" + pageBuild.triggerFieldId + "'],[id^='Field" + pageBuild.triggerFieldId + "(']\");" +
              ignorePaymentHandler +
                "$(\".payment-container\").find(\"label\").removeClass(\"invalid\");" +
                "$(\"#form1\").find(\"#paymentTrigger\").removeAttr(\"disabled\");" +
                "$(\"#payment_ignored\").val(\"0\");" +
                "$('#confirmPayment').modal('show');" +
              "}else { $(\"#payment_ignored\").val(\"\"); }" +
            // Invalid Fields types: number, expirationDate.
            "if (obj.type == \"VALIDATION\") {" +
            "obj.details.invalidFields; " +
            "} else if (obj.type == \"SERVER\") { " +
              "obj.message;obj.message;obj.details; " +
            "}}});</script>");

          // Generate roundtrip hidden fields.
          output.Append("<input type=\"hidden\" id=\"payment_method_nonce\" name=\"payment_method_nonce\" value=\"\" />");
          output.Append("<input type=\"hidden\" id=\"payment_type\" name=\"payment_type\" value=\"\" />");
          output.Append("<input type=\"hidden\" id=\"payment_details\" name=\"payment_details\" value=\"\" />");
          // Holds "0" when the script treated the payment as not needed, and is empty otherwise.
          output.Append("<input type=\"hidden\" id=\"payment_ignored\" name=\"payment_ignored\" value=\"\" />");
          // For instance the trigger field could be something like amount another field.
          output.Append("<input type=\"hidden\" id=\"payment_amount_trigger_field_id\" name=\"payment_amount_trigger_field_id\" value=\"" + pageBuild.triggerFieldId + "\" />");
          // Carries the decimal count back with the post, so the server can round the amount the
          // way the browser displayed it.
          output.Append("<input type=\"hidden\" id=\"payment_amount_num_decimals\" name=\"payment_amount_num_decimals\" value=\"" + numDecimals + "\" />");

          output.Append("</div>");

          return output.ToString();
        }

        /// <summary>
        /// Returns a font size from the length of the amount text. "1500.00" (7 characters) gives
        /// 36px, and a length of 0 or 20 and up gives 16px.
        /// </summary>
        internal string DynamicTextSize(int length)
        {
          if (1 <= length && length < 5)
          {
            return "42px";
          }
          else if (5 <= length && length < 9)
          {
            return "36px";
          }
          else if (9 <= length && length < 15)
          {
            return "20px";
          }
          else if (15 <= length && length < 20)
          {
            return "18px";
          }

          return "16px";
        }

        /// <summary>
        /// Returns a handler for the named jQuery event. It relies on the amountField variable
        /// declared just before it in the script. Font size uses the unformatted input's length, so
        /// "12.5" (4) gives 42px while "12.50" is displayed.
        /// </summary>
        internal string GetAmountChangeJS(string amountChangeFn, int numDecimals)
        {
          return "amountField.on(\"" + amountChangeFn + "\", function(e) {" +
                        "var amount = LF.number.removeNumberFormatting($(this).val().toString());" +
                          "if (!isNaN(parseFloat(amount)) && parseFloat(amount) > 0) {" +
                              "var numChars = amount.toString().length;" +
                              "if ((numChars >=1) && (numChars < 5)) {" +
                                  "$(\"#dynamicFontChangeSelector\").css(\"font-size\",\"42px\");" +
                              "}" +
                              "else if ((numChars >=5) && (numChars < 9)) {" +
                                  "$(\"#dynamicFontChangeSelector\").css(\"font-size\",\"36px\");" +
                              "}" +
                              "else if ((numChars >=9) && (numChars < 15)) {" +
                                  "$(\"#dynamicFontChangeSelector\").css(\"font-size\",\"20px\");" +
                              "}" +
                              "else if ((numChars >= 15) && (numChars < 20)) {" +
                                  "$(\"#dynamicFontChangeSelector\").css(\"font-size\", \"18px\");" +
                              "}" +
                              "else {" +
                                  "$(\"#dynamicFontChangeSelector\").css(\"font-size\",\"16px\");" +
                              "}" +
                              "$(\"#paymentAmountDisplay\").text(parseFloat(amount).toFixed(" + numDecimals.ToString() + "));" +
                          "}else {" +
                              "$(\"#paymentAmountDisplay\").text(\"0\");" +
                          "}" +
                        "});";
        }

        /// <summary>
        /// Tries up to three times to get a Braintree client token. Each exception costs one try,
        /// and the loop stops once a non-empty token arrives.
        /// </summary>
        internal string GenerateClientToken()
        {
          string token = "";
          int tries = 3;
          while (String.IsNullOrEmpty(token) && tries > 0 )
          {
            try
            {
              // Subtlety: When in our side of the code we force and the lib internally connect with TLS 1.2
              System.Net.ServicePointManager.SecurityProtocol |=
              System.Net.SecurityProtocolType.Tls12;
              token = PayPalBrainTreeGateway.Gateway.ClientToken.Generate();

            }
            catch (Exception e)
            {
              --tries;
              // On the third failed attempt the exception is rethrown to the caller.
              if (tries == 0) throw e;
              continue;
            }
          }
          return token;
        }
    }
}
