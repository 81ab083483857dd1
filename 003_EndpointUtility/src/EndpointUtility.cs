/*
 * Rewrites three service-client configuration files under an install folder so that their licence
 * and token-service endpoints target the host typed into the form. On Save, each file is loaded
 * and passed through four steps in a fixed order: binding list, endpoint behaviours, client
 * endpoints, then an appSettings flag. The file is then saved back. Every step reads the
 * alternative-service checkbox, so all sections of a file agree on one mode. The install path is
 * filled in from the registry while the controls are built. The certificate list is filled from
 * the machine's personal store the first time the alternative option is checked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Security.Principal;
using System.Xml;
using Microsoft.Win32;

namespace EndpointUtility
{
    public partial class EndpointUtility : Form
    {
        /// <summary>
        /// Root key under LocalMachine. The CurrentVersion value names a subkey that is appended to
        /// this string, which is why it ends in a backslash.
        /// </summary>
        private const string formsRegistryBase = @"SOFTWARE\OBNEVIO\Obnevio Forms\";

        public EndpointUtility()
        {
            InitializeComponent();
        }

        private void EndpointUtility_Load(object sender, EventArgs e)
        {
            // The certificate panel stays hidden until useAltService_CheckedChanged shows it.
            altServiceSettingContainer.Visible = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            //Validate first
            if(string.IsNullOrEmpty(installationPath.Text))
            {
                MessageBox.Show("Forms Installation Path cannot be empty", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only an X509Certificate2 item passes this test, and an empty selection fails it.
            // SetBehaviorConfiguration later casts SelectedItem without a check and relies on
            // this.
            if (useAltService.Checked && !(certificateList.SelectedItem is X509Certificate2))
            {
                MessageBox.Show("A certificate must be selected", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Load config
            string[] configFiles = new string[] { Path.Combine(installationPath.Text, @"Forms\Web.config"), Path.Combine(installationPath.Text, @"Forms\bin\RoutingEngineServiceHost.exe.config"), Path.Combine(installationPath.Text, @"Config\Web.config") };
            // Files are handled one at a time. If a later file is missing, the earlier ones have
            // already been rewritten and saved when the error returns.
            foreach (var configFile in configFiles)
            {
                if (!File.Exists(configFile))
                {
                    MessageBox.Show($"Cannot locate config file under {configFile}", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                // Bindings and behaviours are written before endpoints because the endpoints'
                // bindingConfiguration and behaviorConfiguration attributes refer to the names
                // created here.
                SetBindingConfigurations(doc);
                SetBehaviorConfiguration(doc);
                SetEndpointConfigurations(doc);
                SetLfdsInDmz(doc, this.useAltService.Checked);

                // Overwrites the original file in place.
                doc.Save(configFile);
            }

            // The form closes only after all three files have been saved.
            this.Close();
        }

        private void SetBindingConfigurations(XmlDocument configXml)
        {
            // RemoveAll clears every child and attribute of ws2007HttpBinding. Any bindings the
            // file held before are replaced by exactly the two below, whose names the endpoints
            // from SetEndpointConfigurations refer to.
            XmlElement bindings = configXml.SelectSingleNode("/configuration/system.serviceModel/bindings/ws2007HttpBinding") as XmlElement;
            bindings.RemoveAll();
            List<string> bindingConfigs = new List<string>() { "WS2007HttpBinding_ILicenseManager", "WS2007HttpBinding_ILFSecurityTokenService" };

            foreach (var config in bindingConfigs)
            {
                XmlElement binding = configXml.CreateElement("binding");
                binding.SetAttribute("name", config);
                // 2147483647 is Int32.MaxValue, which raises the message size and reader quotas to
                // their largest allowed value.
                binding.SetAttribute("maxReceivedMessageSize", "2147483647");
                XmlElement readerQuota = configXml.CreateElement("readerQuotas");
                readerQuota.SetAttribute("maxStringContentLength", "2147483647");
                readerQuota.SetAttribute("maxArrayLength", "2147483647");
                binding.AppendChild(readerQuota);
                XmlElement security = configXml.CreateElement("security");
                // In alternative mode a message element asking for certificate client credentials
                // is added. In the other mode only the security mode attribute is written.
                if (useAltService.Checked)
                {
                    security.SetAttribute("mode", "Message");
                    XmlElement message = configXml.CreateElement("message");
                    message.SetAttribute("clientCredentialType", "Certificate");
                    security.AppendChild(message);
                }
                else
                {
                    security.SetAttribute("mode", "Message");
                }
                binding.AppendChild(security);

                bindings.AppendChild(binding);
            }
        }

        /// <summary>
        /// Removes any existing endpointBehaviors section, then removes behaviors too if that left
        /// it empty. In alternative mode it adds a behaviour named AltServiceBehavior, which
        /// CreateNewEndpoint refers to.
        /// </summary>
        private void SetBehaviorConfiguration(XmlDocument configXml)
        {
            //Remove existing behaviors and endpointBehaviors
            XmlNode behaviors = configXml.SelectSingleNode("/configuration/system.serviceModel/behaviors");
            if (behaviors != null)
            {
                XmlNode endpointBehaviors = configXml.SelectSingleNode("/configuration/system.serviceModel/behaviors/endpointBehaviors");
                if (endpointBehaviors != null)
                {
                    endpointBehaviors.ParentNode.RemoveChild(endpointBehaviors);
                }

                // Other behaviour kinds still inside behaviors keep the element in place. Setting
                // the variable to null tells the code below to create a fresh element.
                if (behaviors.ChildNodes.Count == 0)
                {
                    behaviors.ParentNode.RemoveChild(behaviors);
                    behaviors = null;
                }
            }

            if (useAltService.Checked)
            {
                XmlElement endpointBehaviors = configXml.CreateElement("endpointBehaviors");
                XmlElement behavior = configXml.CreateElement("behavior");
                behavior.SetAttribute("name", "AltServiceBehavior");

                XmlElement clientCredentials = configXml.CreateElement("clientCredentials");
                XmlElement clientCertificate = configXml.CreateElement("clientCertificate");
                clientCertificate.SetAttribute("storeLocation", "LocalMachine");
                clientCertificate.SetAttribute("x509FindType", "FindByThumbprint");
                // The certificate is found by thumbprint in the LocalMachine store, the same store
                // RetriveCertificateList reads, so the choice in the list matches what the service
                // loads.
                clientCertificate.SetAttribute("findValue", (certificateList.SelectedItem as X509Certificate2).Thumbprint);
                clientCredentials.AppendChild(clientCertificate);

                behavior.AppendChild(clientCredentials);
                endpointBehaviors.AppendChild(behavior);

                // behaviors is null either when the file had none or when the removal above
                // emptied it.
                if (behaviors == null)
                {
                    XmlElement serviceModel = configXml.SelectSingleNode("/configuration/system.serviceModel") as XmlElement;
                    behaviors = configXml.CreateElement("behaviors");
                    behaviors.AppendChild(endpointBehaviors);
                    serviceModel.AppendChild(behaviors);
                }
                else
                {
                    behaviors.AppendChild(endpointBehaviors);
                }
            }
        }

        private void SetEndpointConfigurations(XmlDocument configXml)
        {
            //Remove all ws2007HttpBinding endpoints
            XmlNodeList bindingNodes = configXml.SelectNodes(@"/configuration/system.serviceModel/client/endpoint[@binding='ws2007HttpBinding']");
            // Only endpoints whose binding is ws2007HttpBinding are removed. Endpoints with other
            // bindings stay under client.
            foreach (XmlNode bindingNode in bindingNodes)
            {
                bindingNode.ParentNode.RemoveChild(bindingNode);
            }

            XmlElement clientNode = configXml.SelectSingleNode(@"/configuration/system.serviceModel/client") as XmlElement;
            // Each mode adds three endpoints. The first two share a path and binding configuration
            // and differ in contract and name, and the third uses the token-service binding.
            // Alternative mode uses the service2 and sts2 paths and names prefixed with Alt.
            if (this.useAltService.Checked)
            {
                //Add alt ws2007Http endpoints
                clientNode.AppendChild(CreateNewEndpoint(configXml, "LicenseManager/service2", "WS2007HttpBinding_ILicenseManager", "LicenseManagerService.ILicenseManager", "AltLicenseManagerService"));
                clientNode.AppendChild(CreateNewEndpoint(configXml, "LicenseManager/service2", "WS2007HttpBinding_ILicenseManager", "LicenseManagerService.ILicenseManager2", "AltLicenseManagerService2"));
                clientNode.AppendChild(CreateNewEndpoint(configXml, "LicenseManager/sts2", "WS2007HttpBinding_ILFSecurityTokenService", "LicenseManagerSTS.ILFSecurityTokenService", "AltLicenseManagerSTS"));
            }
            else
            {
                //Add ws2007Http endpoints
                clientNode.AppendChild(CreateNewEndpoint(configXml, "LicenseManager/service", "WS2007HttpBinding_ILicenseManager", "LicenseManagerService.ILicenseManager", "LicenseManagerService"));
                clientNode.AppendChild(CreateNewEndpoint(configXml, "LicenseManager/service", "WS2007HttpBinding_ILicenseManager", "LicenseManagerService.ILicenseManager2", "LicenseManagerService2"));
                clientNode.AppendChild(CreateNewEndpoint(configXml, "LicenseManager/sts", "WS2007HttpBinding_ILFSecurityTokenService", "LicenseManagerSTS.ILFSecurityTokenService", "LicenseManagerSTS"));
            }
        }

        /// <summary>
        /// bool.ToString writes "True" or "False". An existing key is updated in place so it never
        /// appears twice.
        /// </summary>
        private void SetLfdsInDmz(XmlDocument configXml, bool isLfdsInDmzMode)
        {
            //Update existing key if present
            XmlElement lfdsDmzFlag = configXml.SelectSingleNode("/configuration/appSettings/add[@key='LfdsInDmz']") as XmlElement;
            if (lfdsDmzFlag != null)
            {
                lfdsDmzFlag.SetAttribute("value", isLfdsInDmzMode.ToString());
            }
            else
            {
                //Add new key
                XmlNode appSettingsRoot = configXml.SelectSingleNode("/configuration/appSettings");
                lfdsDmzFlag = configXml.CreateElement("add");
                lfdsDmzFlag.SetAttribute("key", "LfdsInDmz");
                lfdsDmzFlag.SetAttribute("value", isLfdsInDmzMode.ToString());
                appSettingsRoot.AppendChild(lfdsDmzFlag);
            }
        }

        private XmlElement CreateNewEndpoint(XmlDocument configXml, string relativeServicePath, string bindingConfiguration, string contract, string name)
        {
            XmlElement endpoint = configXml.CreateElement("endpoint");
            UriBuilder addressUri = new UriBuilder(Uri.UriSchemeHttp, this.lfdsFqdn.Text, 5048, relativeServicePath);
            endpoint.SetAttribute("address", addressUri.ToString());
            endpoint.SetAttribute("binding", "ws2007HttpBinding");
            endpoint.SetAttribute("bindingConfiguration", bindingConfiguration);
            endpoint.SetAttribute("contract", contract);
            endpoint.SetAttribute("name", name);
            // Links the endpoint to the behaviour that SetBehaviorConfiguration creates in the
            // same mode.
            if (useAltService.Checked)
            {
                endpoint.SetAttribute("behaviorConfiguration", "AltServiceBehavior");
            }

            // The identity element is written only when a principal name is given, and the value
            // is trimmed.
            if (!string.IsNullOrWhiteSpace(this.lfdsUpn.Text))
            {
                XmlElement identity = configXml.CreateElement("identity");
                XmlElement userPrincipalName = configXml.CreateElement("userPrincipalName");
                userPrincipalName.SetAttribute("value", this.lfdsUpn.Text.Trim());
                identity.AppendChild(userPrincipalName);
                endpoint.AppendChild(identity);
            }

            return endpoint;
        }


        /// <summary>
        /// Closes without touching any configuration file.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void RetriveCertificateList()
        {
            //Get certificates into certificate list
            certificateList.Items.Clear();
            // Reads the LocalMachine personal store, which matches the storeLocation written into
            // the behaviour.
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 cert in store.Certificates)
            {
                certificateList.Items.Add(cert);
            }
            store.Close();

            // Items stay X509Certificate2 objects, which is the type btnSave_Click checks for.
            // DisplayMember only controls the text shown for each item.
            certificateList.DisplayMember = "Subject";
            certificateList.ValueMember = "Thumbprint";

            // The first certificate is preselected. An empty store leaves nothing selected, so
            // Save refuses to continue.
            if (certificateList.Items.Count > 0)
            {
                certificateList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Ensures the list is built once. Unchecking and rechecking the option keeps the earlier
        /// list and selection.
        /// </summary>
        private bool certsRetrieved = false;
        private void useAltService_CheckedChanged(object sender, EventArgs e)
        {
            //Show Cert Settings
            this.altServiceSettingContainer.Visible = useAltService.Checked;

            //Retrive cert list if happen to check the option,
            if (this.altServiceSettingContainer.Visible&&!certsRetrieved)
            {
                RetriveCertificateList();
                certsRetrieved = true;
            }
        }

        /// <summary>
        /// Disposes the components container that the designer code declares.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the install path stored in the registry, or an empty string if any lookup fails.
        /// The designer code uses it to prefill installationPath, and Save rejects an empty path.
        /// </summary>
        private string GetFormsInstallPathFromRegistryKey()
        {
            string formsWebInstallPath = String.Empty;
            string currentVersionKeyName = String.Empty;

            RegistryKey rkLM = null, formsSubKey = null;
            try
            {
                //Open form registry key
                rkLM = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                // The 64-bit view is tried first. If the key is missing there, the 32-bit view is
                // searched instead.
                formsSubKey = rkLM.OpenSubKey(formsRegistryBase);
                if (formsSubKey == null)
                {
                    rkLM.Dispose();
                    rkLM = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                    formsSubKey = rkLM.OpenSubKey(formsRegistryBase);
                }
                //Get form current version
                currentVersionKeyName = (string)formsSubKey.GetValue("CurrentVersion");

                //Open version key and get the install path
                string currentVersionKeyPath = formsRegistryBase + currentVersionKeyName;
                // Opened from rkLM, which is the view where the base key was found.
                using (RegistryKey versionSubKey = rkLM.OpenSubKey(currentVersionKeyPath))
                {
                    formsWebInstallPath = (string)versionSubKey.GetValue("InstallPath");
                }

            }
            catch
            {
                //Swallow registry related errors
            }
            finally
            {
                if (rkLM != null) { rkLM.Dispose(); }
                if (formsSubKey != null) { formsSubKey.Dispose(); }
            }

            return formsWebInstallPath;
        }
    }
}
