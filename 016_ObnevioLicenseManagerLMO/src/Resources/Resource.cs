namespace Obnevio.LicenseManager.LMO.Resources {
    /// <summary>
    /// The strings of Resource.resx.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resource {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("Obnevio.LicenseManager.LMO.Resources.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture { get; set; }

        internal static string ERR_INVALID_HOST {
            get { return ResourceManager.GetString("ERR_INVALID_HOST", Culture); }
        }

        internal static string ROOT_CONTAINER {
            get { return ResourceManager.GetString("ROOT_CONTAINER", Culture); }
        }
    }
}
