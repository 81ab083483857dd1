/*
 * Abstract base for one search hit, exposing its path and properties. Both Create overloads return
 * null for null input, which lets FindOne pass a "no match" result straight through to its caller.
 */
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Net.Mail;

namespace Obnevio.LicenseManager.LMO.DirectoryServices
{
	public abstract class LFSearchResult
	{
		protected LFSearchResult()
		{
		}

		internal static LFSearchResult Create(System.DirectoryServices.SearchResult sr)
		{
			if (sr == null)
			{
				return null;
			}
			return LFDirectoryEntrySearchResultWrapper.Create(sr);
		}

		internal static LFSearchResult Create(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult sr)
		{
			if (sr == null)
			{
				return null;
			}
			return LFDSSearchResultWrapper.Create(sr);
		}

		public abstract string Path
		{ get; }

		public abstract LFResultPropertyCollection Properties
		{ get; }
	}
}
