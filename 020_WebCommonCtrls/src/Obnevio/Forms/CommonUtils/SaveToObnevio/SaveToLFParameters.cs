using System;
using System.IO;
using System.Xml;

namespace Obnevio.Forms.CommonUtils.SaveToObnevio
{
    /// <summary>
    /// The settings of the save-to-repository function, read from its configuration file when the routing service starts.
    /// </summary>
    public static class SaveToLFParameters
    {
        /// <summary>
        /// Reads the function's configuration file. False, and the function stays off, when the file is missing or
        /// is no XML.
        /// </summary>
        public static bool STLFunctionInitialization(string configurationFile)
        {
            if (!File.Exists(configurationFile))
            {
                return false;
            }
            try
            {
                new XmlDocument().Load(configurationFile);
                return true;
            }
            catch (XmlException ex)
            {
                FormsLoggingService.Current.LogWarning(ex.Message, nameof(SaveToLFParameters));
                return false;
            }
        }
    }
}
