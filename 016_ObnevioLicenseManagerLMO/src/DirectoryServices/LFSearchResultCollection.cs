/*
 * Abstract base for a set of search hits. Create wraps either a DirectoryServices
 * SearchResultCollection or a service result array together with the requested property names.
 * Subclasses expose the count, indexed results and PropertiesLoaded.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Net.Mail;

namespace Obnevio.LicenseManager.LMO.DirectoryServices
{
	public abstract class LFSearchResultCollection
	{
		protected LFSearchResultCollection()
		{
		}

		internal static LFSearchResultCollection Create(System.DirectoryServices.SearchResultCollection src)
		{
			return LFDirectoryEntrySearchResultCollectionWrapper.Create(src);
		}

		internal static LFSearchResultCollection Create(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] srs, System.Collections.Generic.List<string> propertiesLoaded)
		{
			return LFDSSearchResultCollectionWrapper.Create(srs, propertiesLoaded);
		}

		public abstract int Count { get; }

		public abstract LFSearchResult this[int index]
		{ get; }

		public abstract string[] PropertiesLoaded
		{ get; }
	}
}
