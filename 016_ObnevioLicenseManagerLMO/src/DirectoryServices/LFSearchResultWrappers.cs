/*
 * Implements LFSearchResult for the two search paths. Path is read straight from the wrapped
 * result. Properties is built on first access and then cached, so later reads return the same
 * collection. For the service path, that first access is when the binary and string maps are
 * copied into a dictionary.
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
	public class LFDirectoryEntrySearchResultWrapper : LFSearchResult
	{
		System.DirectoryServices.SearchResult m_SearchResult;
		LFResultPropertyCollection m_Properties;

		protected LFDirectoryEntrySearchResultWrapper(System.DirectoryServices.SearchResult sr)
		{
			m_SearchResult = sr;
		}

		internal static LFDirectoryEntrySearchResultWrapper Create(System.DirectoryServices.SearchResult sr)
		{
			return new LFDirectoryEntrySearchResultWrapper(sr);
		}

		public override string Path
		{
			get
			{
				return m_SearchResult.Path;
			}
		}

		public override LFResultPropertyCollection Properties
		{
			get
			{
				if (m_Properties == null)
				{
					// Wraps the DirectoryServices property collection once. Later reads reuse this
					// wrapper.
					m_Properties = Obnevio.LicenseManager.LMO.DirectoryServices.LFResultPropertyCollection.Create(m_SearchResult.Properties);
				}
				return m_Properties;
			}
		}
	}

	public class LFDSSearchResultWrapper : LFSearchResult
	{
		Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult m_SearchResult;
		LFResultPropertyCollection m_Properties;

		protected LFDSSearchResultWrapper(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult sr)
		{
			m_SearchResult = sr;
		}

		internal static LFDSSearchResultWrapper Create(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult sr)
		{
			return new LFDSSearchResultWrapper(sr);
		}

		public override string Path
		{
			get
			{
				return m_SearchResult.Path;
			}
		}

		public override LFResultPropertyCollection Properties
		{
			get
			{
				if (m_Properties == null)
				{
					// Building this wrapper copies every property of the service result into a
					// dictionary, so it happens only on the first read.
					m_Properties = LFResultPropertyCollection.Create(m_SearchResult);
				}
				return m_Properties;
			}
		}
	}
}
