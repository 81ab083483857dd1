/*
 * Checks the resource layer. String keys resolve through the generated Resources class and through
 * ResourcesEx, format strings accept the arguments their callers pass, and date formats come from
 * settings or the culture. The localization dictionary has no null values, and a routing request
 * survives a DataContractSerializer round trip.
 */
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using FormsResource;
using FormsResource.Properties;
using Obnevio.Forms.DataObjects;
using Xunit;

namespace Obnevio.Forms.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void AResourceIsReadThroughResourcesAndThroughResourcesEx()
        {
            Assert.Equal("Clear all", Resources.BTN_CLEAR_ALL);
            Assert.Equal("Clear all", ResourcesEx.GetString("BTN_CLEAR_ALL"));
            // A key with no resource comes back as the key itself, not null.
            Assert.Equal("NAME_KEPT_IN_THE_DATABASE", ResourcesEx.GetString("NAME_KEPT_IN_THE_DATABASE"));
        }

        [Fact]
        public void AFormatKeyTakesTheArgumentsItsCallersPass()
        {
            Assert.Equal("3 users added", string.Format(Resources.STR_NM_USRS_ADD, 3));
            // Five arguments are passed; a format with a higher placeholder index than that would
            // throw FormatException.
            string finished = string.Format(Resources.STR_DATA_MAINTENANCE_FINISHED, "a", "b", "c", "d", "e");
            Assert.Contains("a, b, c, d, e", finished);
        }

        [Fact]
        public void LocalizationTakesTheDateFormatsFromSettingsOrElseFromTheCulture()
        {
            var culture = CultureInfo.GetCultureInfo("en-US");
            var settings = new NameValueCollection
            {
                { "UseSystemDateTimeFormat", "false" },
                { "DefaultDateTimeFormat", "YYYY-MM-DD hh:mm a" },
                { "DefaultDateFormat", "DD/MM/YYYY" },
            };
            // Tokens in the settings are turned into .NET ones: YYYY becomes yyyy, DD becomes dd
            // and a becomes tt.
            Assert.Equal("yyyy-MM-dd hh:mm tt", Localization.RetrieveDateTimeFormat(culture, settings));
            Assert.Equal("dd/MM/yyyy", Localization.RetrieveDateFormat(culture, settings));
            // No time format is set, so the culture's long time pattern is used.
            Assert.Equal(culture.DateTimeFormat.LongTimePattern, Localization.RetrieveTimeFormat(culture, settings));

            // Setting this to true makes the culture's pattern win even though DefaultDateFormat
            // is still set.
            settings["UseSystemDateTimeFormat"] = "true";
            Assert.Equal(culture.DateTimeFormat.ShortDatePattern, Localization.RetrieveDateFormat(culture, settings));
            // With empty settings, zh-CN's patterns are combined into the date-time format.
            Assert.Equal("yyyy/M/d tth:mm:ss", Localization.RetrieveDateTimeFormat(CultureInfo.GetCultureInfo("zh-CN"), new NameValueCollection()));
        }

        [Fact]
        public void TheLocalizationDictionaryHoldsEveryResourceAndTheNoTranslateStrings()
        {
            var dict = GetStringsList.MakeDict();
            Assert.Equal("Not available", dict["STR_NOT_AVAILABLE"]);
            Assert.Equal("_instance_id", dict["STR_XPATH_INSTANCE_ID_VALUE"]);
            Assert.DoesNotContain(null, dict.Values);
        }

        [Fact]
        public void ARoutingRequestCrossesTheWireWithItsActionAuditAndChoices()
        {
            var request = new RoutingRequestParameters
            {
                ActionType = ActionType.SkipStep,
                AuditEventInfo = new AuditEventInfo { UserAgent = "agent", ServerName = "server" },
                ProcessDataSet = new SubmissionDataSet
                {
                    ChoiceDataSet = new System.Collections.Generic.Dictionary<string, SubmissionChoiceData>
                    {
                        { "Attribute7", new SubmissionChoiceData { AttributeId = 7, Choices = "a,b", Type = "script" } }
                    }
                }
            };
            var serializer = new DataContractSerializer(typeof(RoutingRequestParameters));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, request);
            // WriteObject leaves the position at the end of the stream, so it is reset before
            // reading.
            stream.Position = 0;
            var read = (RoutingRequestParameters)serializer.ReadObject(stream);

            Assert.Equal(ActionType.SkipStep, read.ActionType);
            Assert.Equal("server", read.AuditEventInfo.ServerName);
            Assert.Equal("a,b", read.ProcessDataSet.ChoiceDataSet["Attribute7"].Choices);
        }
    }
}
