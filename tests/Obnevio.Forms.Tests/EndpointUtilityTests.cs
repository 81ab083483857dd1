/*
 * Runs the EndpointUtility form's save action against three copies of a sample WCF config. The
 * test writes the same XML to three paths under a fresh temporary root and sets the form's private
 * text fields by reflection. It then invokes the private btnSave_Click handler and reloads every
 * file. The checks cover the rewritten ws2007HttpBinding bindings and license manager endpoints,
 * the removed endpoint behaviors, the untouched Routing endpoint and the added LfdsInDmz setting.
 * The temporary tree is deleted whether or not the checks pass.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Obnevio.Forms.Tests
{
    public class EndpointUtilityTests
    {
        /// <summary>
        /// Holds one old binding, one endpoint behavior, a license manager endpoint at an old host,
        /// and a Routing endpoint on netTcpBinding that saving must leave in place.
        /// </summary>
        const string Config = @"<?xml version=""1.0""?>
<configuration>
  <appSettings><add key=""Other"" value=""1"" /></appSettings>
  <system.serviceModel>
    <bindings><ws2007HttpBinding><binding name=""Old"" /></ws2007HttpBinding></bindings>
    <behaviors><endpointBehaviors><behavior name=""OldBehavior"" /></endpointBehaviors></behaviors>
    <client>
      <endpoint address=""http://old:5048/LicenseManager/service"" binding=""ws2007HttpBinding"" contract=""LicenseManagerService.ILicenseManager"" name=""LicenseManagerService"" />
      <endpoint address=""net.tcp://127.0.0.1:8733/Routing"" binding=""netTcpBinding"" contract=""Obnevio.Forms.Routing.IRoutingEngineService"" name=""Routing"" />
    </client>
  </system.serviceModel>
</configuration>";

        /// <summary>
        /// Looks up a private instance field by name and sets that control's Text. A misspelled
        /// field name makes GetField return null, so the call fails with a NullReferenceException.
        /// </summary>
        static void Set(Form form, string field, string text) =>
            ((Control)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = text;

        [Fact]
        public void SaveRewritesTheLicenseManagerEndpointsOfTheThreeConfigFiles()
        {
            // A GUID-named folder keeps parallel or repeated runs from sharing files.
            string root = Path.Combine(Path.GetTempPath(), "endpointutility-" + Guid.NewGuid().ToString("N"));
            // The three files are the Forms Web.config, the routing host's config under Forms/bin,
            // and the Config Web.config.
            string[] files = { Path.Combine(root, "Forms", "Web.config"), Path.Combine(root, "Forms", "bin", "RoutingEngineServiceHost.exe.config"), Path.Combine(root, "Config", "Web.config") };
            foreach (var file in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file));
                File.WriteAllText(file, Config);
            }
            try
            {
                using (var form = new global::EndpointUtility.EndpointUtility())
                {
                    Set(form, "installationPath", root);
                    Set(form, "lfdsFqdn", "lfds.example.test");
                    // The UPN is entered with spaces on both sides; the assertion on
                    // userPrincipalName expects it trimmed.
                    Set(form, "lfdsUpn", " svc@example.test ");
                    // Calls the click handler directly, with a null sender and empty event args.
                    form.GetType().GetMethod("btnSave_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                }
                foreach (var file in files)
                {
                    var doc = new XmlDocument();
                    doc.Load(file);
                    var bindings = doc.SelectNodes("/configuration/system.serviceModel/bindings/ws2007HttpBinding/binding");
                    // Exactly two bindings remain: the first is named
                    // WS2007HttpBinding_ILicenseManager and the second has a security element with
                    // mode Message.
                    Assert.Equal(2, bindings.Count);
                    Assert.Equal("WS2007HttpBinding_ILicenseManager", ((XmlElement)bindings[0]).GetAttribute("name"));
                    Assert.Equal("Message", ((XmlElement)bindings[1].SelectSingleNode("security")).GetAttribute("mode"));
                    Assert.Null(doc.SelectSingleNode("//endpointBehaviors"));
                    // Three ws2007HttpBinding endpoints are expected, checked by position: the
                    // first has the trimmed UPN identity, the second the ILicenseManager2
                    // contract, and the third the /sts address on the new FQDN at port 5048.
                    var endpoints = doc.SelectNodes("/configuration/system.serviceModel/client/endpoint[@binding='ws2007HttpBinding']");
                    Assert.Equal(3, endpoints.Count);
                    Assert.Equal("http://lfds.example.test:5048/LicenseManager/sts", ((XmlElement)endpoints[2]).GetAttribute("address"));
                    Assert.Equal("LicenseManagerService.ILicenseManager2", ((XmlElement)endpoints[1]).GetAttribute("contract"));
                    Assert.Equal("svc@example.test", ((XmlElement)endpoints[0].SelectSingleNode("identity/userPrincipalName")).GetAttribute("value"));
                    Assert.NotNull(doc.SelectSingleNode("/configuration/system.serviceModel/client/endpoint[@name='Routing']"));
                    // Saving adds an LfdsInDmz appSetting with the value "False".
                    Assert.Equal("False", ((XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='LfdsInDmz']")).GetAttribute("value"));
                }
            }
            finally { Directory.Delete(root, true); }
        }
    }
}
