/*
 * Checks a range of shared helpers: error codes and the exceptions built from them, routing of log
 * records to the FormsLogs logger, licence validation, JSON round trips, encryption of stored
 * secrets, date and number formatting, choice-value parsing, timer arithmetic and relative dates.
 * The later tests build users, roles and process instances in the test database. They sign a user
 * in by setting Thread.CurrentPrincipal, and the role and action-history checks then answer for
 * that user. Tests that change the NLog configuration, the security protocol or the licence folder
 * restore them in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using NLog;
using NLog.Config;
using NLog.Targets;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;
using Xunit;

namespace Obnevio.Forms.Tests
{
    public class CommonUtilsTests
    {
        [Fact]
        public void AnErrorCodeBecomesAnExceptionCarryingTheCodeForTheLoggers()
        {
            // NewExceptionToLog takes the code plus the values for its message. It puts the code
            // in ErrorCode and, as an int, in Data under LogKey.Error, and sets Data[LogKey.ToLog]
            // to true.
            CymeTixException toLog = CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.BusinessRuleNotFoundInTeam, "Sales", "rule 1");
            Assert.Equal(FormsErrorCode.BusinessRuleNotFoundInTeam, toLog.ErrorCode);
            Assert.Equal(FormsErrorCode.BusinessRuleNotFoundInTeam, ((Exception)toLog).GetErrorCode());
            Assert.Equal((int)FormsErrorCode.BusinessRuleNotFoundInTeam, toLog.Data[LogKey.Error]);
            Assert.Equal(true, toLog.Data[LogKey.ToLog]);
            Assert.Contains("Sales", toLog.Message);

            // The code at the message's end is read back by the scheduled report generator.
            Match code = Regex.Match(toLog.Message, @"\[LFF(\d+)-[\w]+\]$");
            // Group 1 captures the digits only, so int.Parse and the enum cast recover
            // BusinessRuleNotFoundInTeam; any text after the closing bracket would break the $
            // anchor.
            Assert.True(code.Success);
            Assert.Equal(FormsErrorCode.BusinessRuleNotFoundInTeam, (FormsErrorCode)int.Parse(code.Groups[1].Value));

            // A code the logger's catalogue names is that event's id.
            Assert.Equal(4108, (int)FormsErrorCode.LogoNotCopied);

            CymeTixException userError = CymeTixExceptionFactory.Current.NewException(FormsErrorCode.USER_NOT_FOUND);
            // NewException, unlike NewExceptionToLog, adds no ToLog entry to Data.
            Assert.False(userError.Data.Contains(LogKey.ToLog));

            var inner = new InvalidOperationException("disk full");
            // This overload keeps instance id 12 and process id 3 for GetInstanceId and GetBpId,
            // keeps the same inner exception object, and includes its message in the outer
            // message.
            CymeTixException wrapped = CymeTixExceptionFactory.Current.NewExceptionToLog(12, 3, inner, FormsErrorCode.GenericError);
            Assert.Same(inner, wrapped.InnerException);
            Assert.Equal(12, wrapped.GetInstanceId());
            Assert.Equal(3, wrapped.GetBpId());
            Assert.Contains("disk full", wrapped.Message);
        }

        [Fact]
        public void ALoggedRecordReachesTheFormsLogsLoggerOnce()
        {
            // The level|logger|message layout lets the assertions check the level name, the logger
            // name and the text separately.
            var memory = new MemoryTarget("memory") { Layout = "${level}|${logger}|${message}" };
            var config = new LoggingConfiguration();
            // Only records sent to the FormsLogs logger reach the memory target, so each assertion
            // also shows which logger was used.
            config.AddRule(NLog.LogLevel.Trace, NLog.LogLevel.Fatal, memory, "FormsLogs");
            // LogManager.Configuration is process-wide; the finally block sets it back to null, so
            // later tests do not write into this target.
            LogManager.Configuration = config;
            try
            {
                // LogWarning puts the category in brackets before the text, as in [Cleanup] The
                // disk is nearly full.
                FormsLoggingService.Current.LogWarning("The disk is nearly full.", "Cleanup");
                Assert.Contains(memory.Logs, l => l.StartsWith("Warn|FormsLogs|") && l.Contains("[Cleanup] The disk is nearly full."));

                memory.Logs.Clear();
                // Of the two entries, only the GeneralError one is written on Dispatch: a single
                // Error record that holds the failure but not the Debug text.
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
            // The folder must be absent at the start and is deleted in finally, so a leftover
            // licence folder makes the test fail here.
            Assert.False(Directory.Exists(folder));
            try
            {
                // With no folder, ValidateLicense throws LicenseFileNotFound; the folder is
                // created only after this call.
                CymeTixException none = Assert.Throws<CymeTixException>(() => LFAuthService.ValidateLicense(typeof(LFAuthService), false));
                Directory.CreateDirectory(folder);
                Assert.Equal(FormsErrorCode.LicenseFileNotFound, none.ErrorCode);

                // A well-formed licence file with a made-up signature value: CheckLicense fails
                // with LicenseValidationNoSuccess, and the feature and licensee calls throw as
                // well.
                File.WriteAllText(Path.Combine(folder, "forms.licx"),
                    "<license demo=\"false\"><feature>OnlinePayment</feature><feature>FormsWeb</feature>"
                    + "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\"><SignatureValue>AAAA</SignatureValue></Signature></license>");
                // The licensing service of the routing engine checks through the same path.
                var licensingService = new LicensingServiceLib.LicensingService();
                CymeTixException madeUp = Assert.Throws<CymeTixException>(() => licensingService.CheckLicense());
                Assert.Equal(FormsErrorCode.LicenseValidationNoSuccess, madeUp.ErrorCode);
                Assert.Throws<CymeTixException>(() => licensingService.HasLicenseFeature(LicenseFeatures.FeatureList.OnlinePayment));
                Assert.Throws<CymeTixException>(() => licensingService.GetLFLicenseTo());

                // ValidateServerLicense for localhost fails with LFServerNotLicensed.
                CymeTixException server = Assert.Throws<CymeTixException>(() => LFAuthService.ValidateServerLicense(typeof(LFAuthService), "localhost", false, false));
                Assert.Equal(FormsErrorCode.LFServerNotLicensed, server.ErrorCode);
                // No repository account is accepted, as no repository server is licensed.
                Assert.Throws<CymeTixException>(() => LFAuthService.CheckRepoUser("localhost", "repo", "agent", "pw", false, false, true, out _, out _, out _, out _));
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
            // The nested export parameters and their ObnevioIdentity must come back intact through
            // DataContractJsonSerialization. Both calls are given the type explicitly, and the
            // deserialized object must be cast.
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

            // Two encryptions of the same text differ, yet Decrypt recovers the text, so
            // ciphertexts cannot be compared to test whether two secrets are equal.
            string cipher = LFEncryptionProvider.Encrypt("gateway-secret");
            Assert.NotEqual("gateway-secret", cipher);
            Assert.NotEqual(cipher, LFEncryptionProvider.Encrypt("gateway-secret"));
            Assert.Equal("gateway-secret", LFEncryptionProvider.Decrypt(cipher));

            // InitEncryptionKey replaces the key used by later calls; under a new key, the old
            // ciphertext throws a CryptographicException or a subclass of it.
            LFEncryptionProvider.InitEncryptionKey(SymmetricEncryption.GenerateEncryptionKey());
            Assert.ThrowsAny<CryptographicException>(() => LFEncryptionProvider.Decrypt(cipher));
        }

        [Fact]
        public void APasswordStoredInPlainTextIsReadAndTheNavigatorIsBackOnItsElement()
        {
            // ReadPassword is given the navigator on the server element; reading Port afterwards
            // shows the navigator is still on that element.
            var nav = new XPathDocument(new StringReader("<server Password=\"secret\" Port=\"25\" />")).CreateNavigator();
            nav.MoveToChild(XPathNodeType.Element);
            Assert.Equal("secret", DataProtection.ReadPassword(nav));
            Assert.Equal("25", nav.GetAttribute("Port", ""));
        }

        [Fact]
        public void DatePickerFormatsBecomeDotNetFormats()
        {
            // Example: in the picker format, y is a two-digit year and yy a four-digit year; m and
            // mm are numeric months; M and MM are short and long month names; DD is the day name.
            // So d-M-y maps to dd-MMM-yy and DD, MM d maps to dddd, MMMM d.
            Assert.Equal("dd-MMM-yy", DateTimeFormatConverter.ConvertDateTimeToCSVersion("dd-M-y"));
            Assert.Equal("M/d/yyyy", DateTimeFormatConverter.ConvertDateTimeToCSVersion("m/d/yy"));
            Assert.Equal("yyyy-MM-dd", DateTimeFormatConverter.ConvertDateTimeToCSVersion("yy-mm-dd"));
            Assert.Equal("dddd, MMMM d", DateTimeFormatConverter.ConvertDateTimeToCSVersion("DD, MM d"));
        }

        [Fact]
        public void ChoiceValuesSplitIntoTheirTags()
        {
            // The value is split at its markers: the text after <checked> up to the next marker is
            // the checked list, and likewise for <unchecked>. A marker that is not present gives
            // null.
            const string value = "<checked>Red,Blue<unchecked>Green<other>";
            Assert.Equal("Red,Blue", StringUtility.GetXMLTagData(value, "<checked>"));
            Assert.Equal("Green", StringUtility.GetXMLTagData(value, "<unchecked>"));
            Assert.Null(StringUtility.GetXMLTagData("<checked>Red<unchecked>", "<other>"));
            // Besides Red and Blue, the list holds the blank label passed in. GetOnlyChecked joins
            // just the checked items with a comma and a space.
            Assert.Equal(new[] { "Red", "Blue", "(blank)" }, StringUtility.GetCheckboxValuesAsList(value, "(blank)"));
            Assert.Equal("Red, Blue", StringUtility.GetOnlyChecked(value, false, "(blank)"));
            // Separators go every three digits from the right, and a minus sign is not counted as
            // a digit, so -123 gets none.
            Assert.Equal("1.234.567", LocaleNumberFormat.AddThousandsSeparators("1234567", "."));
            Assert.Equal("-123", LocaleNumberFormat.AddThousandsSeparators("-123", ","));
        }

        [Fact]
        public void StoredNamesAndAmountsMapToTheirValues()
        {
            // Attribute types are stored by their description, which is not always the member name.
            Assert.Equal(Obnevio.Forms.EntityModels.AttributeType.CollectionEnd, EnumUtility.GetValueFromDescription<Obnevio.Forms.EntityModels.AttributeType>("collection-end"));
            Assert.Equal("collection-end", EnumUtility.GetDescriptionFromEnumValue(Obnevio.Forms.EntityModels.AttributeType.CollectionEnd));
            // An unknown description throws ArgumentException rather than returning a default
            // value.
            Assert.Throws<ArgumentException>(() => EnumUtility.GetValueFromDescription<Obnevio.Forms.EntityModels.AttributeType>("no-such-type"));

            // A payment is charged in the currency's minor unit, rounded as the payment form shows it.
            Assert.Equal(12.35m, PayPalBraintreeStatusUtil.FormatAmountInput(12.346m, "USD"));
            // Example: 12.346 USD rounds to 12.35 at two decimals, while 1234.6 JPY rounds to
            // 1235, since that currency has no minor unit.
            Assert.Equal(1235m, PayPalBraintreeStatusUtil.FormatAmountInput(1234.6m, "JPY"));

            // A sale (declined by the gateway stand-in) switches TLS 1.2 on and SSL 3 and TLS 1.0 not back on.
            var protocols = System.Net.ServicePointManager.SecurityProtocol;
            try
            {
                // Starting from Tls11 alone, the call leaves Tls11 plus Tls12, so TLS 1.2 is added
                // to the existing flags rather than replacing them; the declined sale itself
                // returns an empty string.
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls11;
                Assert.Equal("", PayPalBrainTreeTransaction.ApplyTransaction("nonce", 12.35m));
                Assert.Equal(System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12, System.Net.ServicePointManager.SecurityProtocol);
            }
            finally
            {
                // The protocol setting is process-wide, so it is restored whatever the assertions
                // do.
                System.Net.ServicePointManager.SecurityProtocol = protocols;
            }
        }

        [Fact]
        public void TimersFireOnTheChosenDaysAndSkipWeekends()
        {
            // Weekly on Monday and Thursday at 09:00 New York time, started years ago: the next fire is the first of
            // those after now, at 09:00 local.
            const string zone = "America/New_York";
            // Seven flags, one per weekday. Monday and Thursday sit at indexes 1 and 4, so index 0
            // is Sunday, as in DayOfWeek.
            var days = new System.Collections.Generic.List<bool> { false, true, false, false, true, false, false };
            // The start is three years back, so the next fire time is moved forward past now. The
            // check allows up to five days, since the longest gap, Thursday to Monday, is four.
            DateTime next = TimerTriggerTimeCalculator.UpdateNextTriggerTime(1, "weekly", DateTime.UtcNow.AddYears(-3), new DateTime(2020, 1, 6, 9, 0, 0), zone, days);
            DateTime local = TimeZoneInfo.ConvertTimeFromUtc(next, TimeZoneInfo.FindSystemTimeZoneById(zone));
            Assert.True(next > DateTime.UtcNow && next < DateTime.UtcNow.AddDays(5));
            Assert.Contains(local.DayOfWeek, new[] { DayOfWeek.Monday, DayOfWeek.Thursday });
            Assert.Equal(new TimeSpan(9, 0, 0), local.TimeOfDay);
            DateTime once = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // With the none recurrence, the given time comes back unchanged.
            Assert.Equal(once, TimerTriggerTimeCalculator.UpdateNextTriggerTime(1, "none", once, once, zone, null));

            // Eight working hours after Friday 20:00 (UTC) end on Monday 04:00; before Monday 02:00 means Friday 18:00.
            DateTime friday = new DateTime(2026, 12, 18, 20, 0, 0, DateTimeKind.Utc);
            // Example with working days on: Friday 20:00 leaves four hours before midnight,
            // Saturday and Sunday are skipped, and the other four hours end on Monday at 04:00.
            Assert.Equal(new DateTime(2026, 12, 21, 4, 0, 0), TimerTriggerTimeCalculator.GetWaitForDuration(friday, 8 * 3600, "UTC", true, 1));
            // With the flag off, the eight hours run straight through the weekend.
            Assert.Equal(friday.AddHours(8), TimerTriggerTimeCalculator.GetWaitForDuration(friday, 8 * 3600, "UTC", false, 1));
            // Counting back with -1: two hours come from Monday before 02:00, the weekend is
            // skipped, and the remaining six end at Friday 18:00.
            Assert.Equal(new DateTime(2026, 12, 18, 18, 0, 0), TimerTriggerTimeCalculator.GetWaitForDuration(new DateTime(2026, 12, 21, 2, 0, 0), 8 * 3600, "UTC", true, -1));
            // Four working days from Friday are Monday through Thursday, so the result is Thursday
            // at the same 20:00.
            Assert.Equal(new DateTime(2026, 12, 24, 20, 0, 0), TimerTriggerTimeCalculator.CalculateNextTriggerTime(friday, "days", 4, "UTC", true));
        }

        [Fact]
        public void HowLongAgoCountsDaysInTheViewersTimeZone()
        {
            // 02:00 UTC on 10 March is still 9 March in New York, so 03:00 UTC on 9 March (8 March there) was yesterday.
            var calculator = new DateTimeCalculator { Baseline = new DateTime(2026, 3, 10, 2, 0, 0, DateTimeKind.Utc), TimeZone = "America/New_York" };
            // The calendar day is decided in New York time, but the detail is the elapsed time:
            // 03:00 to 02:00 UTC on the next day is 23 hours.
            DateTimeCalculator.Ago ago = calculator.CalculateAgoTypeOfUTCTime(new DateTime(2026, 3, 9, 3, 0, 0));
            Assert.Equal(AgoType.Yesterday, ago.AgoType);
            Assert.Equal("23 hours", ago.AgoDetail);
            // 05:00 UTC already falls on the same New York day as the baseline, so it is Today; a
            // time weeks earlier is Older.
            Assert.Equal(AgoType.Today, calculator.CalculateAgoTypeOfUTCTime(new DateTime(2026, 3, 9, 5, 0, 0)).AgoType);
            Assert.Equal(AgoType.Older, calculator.CalculateAgoTypeOfUTCTime(new DateTime(2026, 2, 1)).AgoType);
        }

        private static GeneralEntityContext NewDbContext() => TestDatabase.NewContext();

        /// <summary>
        /// The random SID doubles as the username, so users from different tests and runs do not
        /// clash; the row is saved only by a later Commit.
        /// </summary>
        private static cf_users AddUser(IFormsEntities db)
        {
            string sid = "S-1-" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var user = new cf_users { username = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser };
            db.cf_users.Add(user);
            return user;
        }

        private static void SignIn(cf_users user)
        {
            // Sets the thread's principal to an ObnevioIdentity that carries the user's name, SID
            // and user_id; the role and history checks then answer for this user.
            Thread.CurrentPrincipal = new GenericPrincipal(new ObnevioIdentity(user.username, Guid.NewGuid(), user.sid, 0, user.user_id), null);
        }

        [Fact]
        public void ARoleIsHeldOnlyWhereAUserInRoleRowGrantsIt()
        {
            using (var context = NewDbContext())
            {
                var db = context.GetPersistenceContext();
                var role = new cf_roles { role_name = "Data Admin" };
                cf_users admin = AddUser(db), other = AddUser(db);
                db.cf_roles.Add(role);
                context.Commit();
                // Added after the first Commit, because it needs the user and role ids that the
                // save produced.
                db.cf_users_in_role.Add(new cf_users_in_role { user_id = admin.user_id, role_id = role.role_id, bizprocess_applied = 42 });
                context.Commit();

                SignIn(admin);
                // Example: a grant for process 42 makes IsUserInRole true for 42 only. Another
                // role, or process 43, gives false, and BusinessProcessesThatHasRole lists just
                // 42.
                Assert.True(CymeTixRoles.Current.IsUserInRole(context, FormsBusinessProcessRole.DataAdmin, 42, TenantScope.Local));
                Assert.False(CymeTixRoles.Current.IsUserInRole(context, FormsBusinessProcessRole.DataAdmin, 43, TenantScope.Local));
                Assert.False(CymeTixRoles.Current.IsUserInRole(context, FormsBusinessProcessRole.MetricsAdmin, 42, TenantScope.Local));
                Assert.Equal(new[] { 42 }, CymeTixRoles.Current.BusinessProcessesThatHasRole(context, FormsBusinessProcessRole.DataAdmin));
                SignIn(other);
                Assert.False(CymeTixRoles.Current.IsUserInRole(context, FormsBusinessProcessRole.DataAdmin, 42, TenantScope.Local));
                Assert.Empty(CymeTixRoles.Current.BusinessProcessesThatHasRole(context, FormsBusinessProcessRole.DataAdmin));

                // With a row whose bizprocess_applied is -1, IsUserInRole turns true for 43, which
                // has no row of its own, and BusinessProcessesThatHasRole gives null rather than a
                // list.
                db.cf_users_in_role.Add(new cf_users_in_role { user_id = other.user_id, role_id = role.role_id, bizprocess_applied = -1 });
                context.Commit();
                Assert.True(CymeTixRoles.Current.IsUserInRole(context, FormsBusinessProcessRole.DataAdmin, 43, TenantScope.Local));
                Assert.Null(CymeTixRoles.Current.BusinessProcessesThatHasRole(context, FormsBusinessProcessRole.DataAdmin));
            }
        }

        [Fact]
        public void TheActionHistoryIsShownToTheInitiatorAndHiddenFromParticipantsWhenTheProcessSaysSo()
        {
            using (var context = NewDbContext())
            {
                var db = context.GetPersistenceContext();
                cf_users initiator = AddUser(db), participant = AddUser(db), stranger = AddUser(db);
                // The process hides history from participants. The instance's snapshot ties it to
                // the initiator, and the history row records the participant's SID at step 7.
                var process = new cf_bp_processes { process_name = "history", cf_business_processes = new cf_business_processes { name = "history", hide_history_from_participant = true } };
                var instance = new cf_bp_main_instances { cf_bp_processes = process, cf_user_snapshot = initiator.GetLatestSnapshot(), title = "t" };
                var worker = new cf_bp_worker_instances { cf_bp_main_instances = instance, current_step_id = 7 };
                db.cf_bp_worker_instance_history.Add(new cf_bp_worker_instance_history { cf_bp_worker_instances = worker, step_id = 7, sid = participant.sid, status = "complete" });
                context.Commit();

                // Example with hiding on: the initiator gets access, while both the participant
                // who acted at step 7 and a user with no link are refused.
                foreach (var (user, granted) in new[] { (initiator, true), (participant, false), (stranger, false) })
                {
                    SignIn(user);
                    Assert.Equal(granted, CymeTixActionHistoryAccessCalculator.Calculate(context, instance, null, 7, user.user_id, user.sid));
                }
                // Once hiding is turned off and committed, the participant is granted access.
                process.cf_business_processes.hide_history_from_participant = false;
                context.Commit();
                SignIn(participant);
                Assert.True(CymeTixActionHistoryAccessCalculator.Calculate(context, instance, null, 7, participant.user_id, participant.sid));
            }
        }
    }
}
