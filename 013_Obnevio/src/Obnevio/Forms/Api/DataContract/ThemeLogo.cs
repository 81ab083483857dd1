/*
 * Data contracts for theme logos and a list of them, both serialized under the name themeLogo with
 * an empty namespace. Only members marked DataMember are written.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "themeLogo", ItemName = "themeLogo", Namespace = "")]
    [KnownType(typeof(ThemeLogo))]
    public class ThemeLogoList : List<ThemeLogo>
    {
        public ThemeLogoList() : base() { }
    }

    [DataContract(Name = "themeLogo", Namespace = "")]
    public class ThemeLogo
    {
        [DataMember(Name = "LogoName")]
        public string LogoName { get; set; }

        [DataMember(Name = "LogoId")]
        public Int32? LogoId { get; set; }

        /// <summary>
        /// Has no DataMember, so the data contract serializer neither writes nor reads it.
        /// </summary>
        public List<string> FormName { get; set; }

        [DataMember(Name = "Logo")]
        public string Logo { get; set; }

        [DataMember(Name = "LogoSize")]
        public int LogoSize { get; set; }

        public ThemeLogo()
        {
            // Deserialization skips constructors, so this list exists only for objects created
            // with new.
            FormName = new List<string>();
        }
    }
}
