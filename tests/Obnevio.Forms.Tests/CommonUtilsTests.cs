using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using NLog;
using NLog.Config;
using NLog.Targets;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using WebCommonCtrls;
using Xunit;

namespace Obnevio.Forms.Tests
{
    public class CommonUtilsTests
    {
        [Fact]
        public void AnErrorCodeBecomesAnExceptionCarryingTheCodeForTheLoggers()
        {
            CymeTixException toLog = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BusinessRuleNotFoundInTeam, "Sales", "rule 1");
            Assert.Equal(FormsErrorCode.BusinessRuleNotFoundInTeam, toLog.ErrorCode);
            Assert.Equal(FormsErrorCode.BusinessRuleNotFoundInTeam, ((Exception)toLog).GetErrorCode());
            Assert.Equal((int)FormsErrorCode.BusinessRuleNotFoundInTeam, toLog.Data[LogKey.Error]);
            Assert.Equal(true, toLog.Data[LogKey.ToLog]);
            Assert.Contains("Sales", toLog.Message);

            // The code at the message's end is read back by the scheduled report generator.
            Match code = Regex.Match(toLog.Message, @"\[LFF(\d+)-[\w]+\]$");
            Assert.True(code.Success);
            Assert.Equal(FormsErrorCode.BusinessRuleNotFoundInTeam, (FormsErrorCode)int.Parse(code.Groups[1].Value));

            // A code the logger's catalogue names is that event's id.
            Assert.Equal(4108, (int)FormsErrorCode.LogoNotCopied);

            CymeTixException userError = CymeTixExceptionFactory.Current.NewException(FormsErrorCode.USER_NOT_FOUND);
            Assert.False(userError.Data.Contains(LogKey.ToLog));

            var inner = new InvalidOperationException("disk full");
            CymeTixException wrapped = CymeTixExceptionFactory.Current.NewExceptionToLog(12, 3, inner, FormsErrorCode.GenericError);
            Assert.Same(inner, wrapped.InnerException);
            Assert.Equal(12, wrapped.GetInstanceId());
            Assert.Equal(3, wrapped.GetBpId());
            Assert.Contains("disk full", wrapped.Message);
        }

        [Fact]
        public void ALoggedRecordReachesTheFormsLogsLoggerOnce()
        {
            var memory = new MemoryTarget("memory") { Layout = "${level}|${logger}|${message}" };
            var config = new LoggingConfiguration();
            config.AddRule(NLog.LogLevel.Trace, NLog.LogLevel.Fatal, memory, "FormsLogs");
            LogManager.Configuration = config;
            try
            {
                FormsLoggingService.Current.LogWarning("The disk is nearly full.", "Cleanup");
                Assert.Contains(memory.Logs, l => l.StartsWith("Warn|FormsLogs|") && l.Contains("[Cleanup] The disk is nearly full."));

                memory.Logs.Clear();
                var logger = new OperationLogger("Cleanup", LogPolicy.Warning);
                logger.Log("details", LogPolicy.Debug);
                logger.Log("a failure", LogPolicy.GeneralError);
                logger.Dispatch(true, LogPolicy.Trace);
                Assert.Single(memory.Logs);
                Assert.StartsWith("Error|FormsLogs|", memory.Logs[0]);
                Assert.Contains("a failure", memory.Logs[0]);
                Assert.DoesNotContain("details", memory.Logs[0]);
            }
            finally
            {
                LogManager.Configuration = null;
            }
        }

        [Fact]
        public void TheLicenceCheckRefusesWithoutALicenceFileAndWithAMadeUpOne()
        {
            // The licence folder by default: under the program's folder (no setting is made here).
            string folder = InstallProperty.LicenseFolderPath;
            Assert.False(Directory.Exists(folder));
            try
            {
                CymeTixException none = Assert.Throws<CymeTixException>(() => LFAuthService.ValidateLicense(typeof(LFAuthService), false));
                Directory.CreateDirectory(folder);
                Assert.Equal(FormsErrorCode.LicenseFileNotFound, none.ErrorCode);

                File.WriteAllText(Path.Combine(folder, "forms.licx"),
                    "<license demo=\"false\"><feature>OnlinePayment</feature><feature>FormsWeb</feature>"
                    + "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignatureValue>AAAA</SignatureValue></Signature></license>");
                // The licensing service of the routing engine checks through the same path.
                var licensingService = new LicensingServiceLib.LicensingService();
                CymeTixException madeUp = Assert.Throws<CymeTixException>(() => licensingService.CheckLicense());
                Assert.Equal(FormsErrorCode.LicenseValidationNoSuccess, madeUp.ErrorCode);
                Assert.Throws<CymeTixException>(() => licensingService.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment));
                Assert.Throws<CymeTixException>(() => licensingService.GetLFLicenseTo());

                CymeTixException server = Assert.Throws<CymeTixException>(() => LFAuthService.ValidateServerLicense(typeof(LFAuthService), "localhost", false, false));
                Assert.Equal(FormsErrorCode.LFServerNotLicensed, server.ErrorCode);
            }
            finally
            {
                if (Directory.Exists(folder))
                {
                    Directory.Delete(folder, true);
                }
            }
        }

        [Fact]
        public void ExportParametersSurviveTheJsonRoundTrip()
        {
            var parameters = new ScheduledEmailTaskParameters
            {
                SchedulingId = 7,
                exportParameters = new ReportingExportParameters
                {
                    SrId = 42,
                    DataType = ExportDataType.AllRows,
                    RetrievalMode = "all",
                    CurrentUser = new ObnevioIdentity("Ann", Guid.Empty, "S-1-5-21", 2, 19)
                }
            };
            IJsonSerialization json = new DataContractJsonSerialization();

            string text = json.SerializeObject(typeof(ScheduledEmailTaskParameters), parameters);
            var back = (ScheduledEmailTaskParameters)json.DeserializeObject(typeof(ScheduledEmailTaskParameters), text);

            Assert.Equal(7, back.SchedulingId);
            Assert.Equal(42, back.exportParameters.SrId);
            Assert.Equal(ExportDataType.AllRows, back.exportParameters.DataType);
            Assert.Equal("all", back.exportParameters.RetrievalMode);
            Assert.Equal("S-1-5-21", back.exportParameters.CurrentUser.SID);
            Assert.Equal(19, back.exportParameters.CurrentUser.UserId);
        }

        [Fact]
        public void SecretsRoundTripWithTheStoredKeyAndFailWithAnother()
        {
            // The EncryptionKey option holds the key as base64.
            string storedKey = Convert.ToBase64String(SymmetricEncryption.GenerateEncryptionKey());
            LFEncryptionProvider.InitEncryptionKey(Convert.FromBase64String(storedKey));

            string cipher = LFEncryptionProvider.Encrypt("gateway-secret");
            Assert.NotEqual("gateway-secret", cipher);
            Assert.NotEqual(cipher, LFEncryptionProvider.Encrypt("gateway-secret"));
            Assert.Equal("gateway-secret", LFEncryptionProvider.Decrypt(cipher));

            LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
            Assert.ThrowsAny<CryptographicException>(() => LFEncryptionProvider.Decrypt(cipher));
        }

        [Fact]
        public void DatePickerFormatsBecomeDotNetFormats()
        {
            Assert.Equal("dd-MMM-yy", DateTimeFormatConverter.ConvertDateTimeToCSVersion("dd-M-y"));
            Assert.Equal("M/d/yyyy", DateTimeFormatConverter.ConvertDateTimeToCSVersion("m/d/yy"));
            Assert.Equal("yyyy-MM-dd", DateTimeFormatConverter.ConvertDateTimeToCSVersion("yy-mm-dd"));
            Assert.Equal("dddd, MMMM d", DateTimeFormatConverter.ConvertDateTimeToCSVersion("DD, MM d"));
        }

        [Fact]
        public void ChoiceValuesSplitIntoTheirTags()
        {
            const string value = "<checked>Red,Blue<unchecked>Green<other>";
            Assert.Equal("Red,Blue", StringUtility.GetXMLTagData(value, "<checked>"));
            Assert.Equal("Green", StringUtility.GetXMLTagData(value, "<unchecked>"));
            Assert.Null(StringUtility.GetXMLTagData("<checked>Red<unchecked>", "<other>"));
            Assert.Equal(new[] { "Red", "Blue", "(blank)" }, StringUtility.GetCheckboxValuesAsList(value, "(blank)"));
            Assert.Equal("Red, Blue", StringUtility.GetOnlyChecked(value, false, "(blank)"));
            Assert.Equal("1.234.567", LocaleNumberFormat.AddThousandsSeparators("1234567", "."));
            Assert.Equal("-123", LocaleNumberFormat.AddThousandsSeparators("-123", ","));
        }

        [Fact]
        public void StoredNamesAndAmountsMapToTheirValues()
        {
            // Attribute types are stored by their description, which is not always the member name.
            Assert.Equal(Obnevio.Forms.EntityModels.AttributeType.CollectionEnd, EnumUtility.GetValueFromDescription<Obnevio.Forms.EntityModels.AttributeType>("collection-end"));
            Assert.Equal("collection-end", EnumUtility.GetDescriptionFromEnumValue(Obnevio.Forms.EntityModels.AttributeType.CollectionEnd));
            Assert.Throws<ArgumentException>(() => EnumUtility.GetValueFromDescription<Obnevio.Forms.EntityModels.AttributeType>("no-such-type"));

            // A payment is charged in the currency's minor unit, rounded as the payment form shows it.
            Assert.Equal(12.35m, PayPalBraintreeStatusUtil.FormatAmountInput(12.346m, "USD"));
            Assert.Equal(1235m, PayPalBraintreeStatusUtil.FormatAmountInput(1234.6m, "JPY"));
        }
    }
}
