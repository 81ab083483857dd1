/*
 * Data contracts for a list of theme logos used in process import; each ThemeLogo holds a name,
 * optional numeric and GUID ids, the logo content as a string, and its size.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract.ProcessImport
{
    [KnownType(typeof(ThemeLogo))]
    [CollectionDataContract(Name = "themeLogo", ItemName = "themeLogo", Namespace = "")]
    public class ThemeLogoList : List<ThemeLogo>
    {

    }

    [DataContract(Name = "themeLogo", Namespace = "")]
    public class ThemeLogo
    {
        [DataMember(Name = "LogoName")]
        public string LogoName { get; set; }
        [DataMember(Name = "LogoId")]
        public int? LogoId { get; set; }
        [DataMember(Name = "LogoUniqueId")]
        public Guid? LogoUniqueId { get; set; }
        /// <summary>
        /// FormName has no DataMember attribute, so it is not serialized; the constructor starts it
        /// as an empty list.
        /// </summary>
        public List<string> FormName { get; set; }
        [DataMember(Name = "Logo")]
        public string Logo { get; set; }
        [DataMember(Name = "LogoSize")]
        public int LogoSize { get; set; }

        public ThemeLogo()
        {
            FormName = new List<string>();
        }
    }
}
