/*
 * Implements LFSearchResultCollection for the two search paths. Both wrappers turn an item into an
 * LFSearchResult only when its index is first read, and cache it by index. Asking for the same
 * index again therefore returns the same object, and items never read are never wrapped.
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
	public class LFDirectoryEntrySearchResultCollectionWrapper : LFSearchResultCollection
	{
		private System.DirectoryServices.SearchResultCollection m_SearchResultCollection;

		/// <summary>
		/// Filled lazily by the indexer. Keys are indexes that have already been read.
		/// </summary>
		private System.Collections.Generic.Dictionary<int, LFSearchResult> m_WrappedSearchResultCollection;

		protected LFDirectoryEntrySearchResultCollectionWrapper(System.DirectoryServices.SearchResultCollection src)
		{
			m_SearchResultCollection = src;
			m_WrappedSearchResultCollection = new Dictionary<int, LFSearchResult>();
		}

		internal static LFDirectoryEntrySearchResultCollectionWrapper Create(System.DirectoryServices.SearchResultCollection src)
		{
			return new LFDirectoryEntrySearchResultCollectionWrapper(src);
		}

		public override int Count
		{
			get
			{
				return m_SearchResultCollection.Count;
			}
		}

		public override string[] PropertiesLoaded
		{
			get
			{
				return m_SearchResultCollection.PropertiesLoaded;
			}
		}

		public override LFSearchResult this[int index]
		{
			get
			{
				if (!m_WrappedSearchResultCollection.ContainsKey(index))
				{
					// An out-of-range index throws from the underlying collection before anything
					// is cached.
					m_WrappedSearchResultCollection[index] = LFSearchResult.Create(m_SearchResultCollection[index]);
				}
				return m_WrappedSearchResultCollection[index];
			}
		}
	}

	public class LFDSSearchResultCollectionWrapper : LFSearchResultCollection
	{
		private Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] m_SearchResultCollection;
		private System.Collections.Generic.Dictionary<int, LFSearchResult> m_WrappedSearchResultCollection;
		private string[] m_PropertiesLoaded;

		protected LFDSSearchResultCollectionWrapper(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] srs,
			List<string> propertiesLoaded)
		{
			m_SearchResultCollection = srs;
			// With no requested property list, m_PropertiesLoaded stays null and PropertiesLoaded
			// returns null. Otherwise it is a copy, so later list changes are not seen.
			if (propertiesLoaded != null)
			{
				m_PropertiesLoaded = propertiesLoaded.ToArray();
			}
			m_WrappedSearchResultCollection = new Dictionary<int, LFSearchResult>();
		}

		internal static LFDSSearchResultCollectionWrapper Create(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult[] srs,
			List<string> propertiesLoaded)
		{
			return new LFDSSearchResultCollectionWrapper(srs, propertiesLoaded);
		}

		public override int Count
		{
			get
			{
				// FindAll always passes a non-null array, using an empty one when the service
				// finds nothing, so this holds 0 rather than throwing.
				return m_SearchResultCollection.Length;
			}
		}

		public override string[] PropertiesLoaded
		{
			get
			{
				return m_PropertiesLoaded;
			}
		}

		public override LFSearchResult this[int index]
		{
			get
			{
				if (!m_WrappedSearchResultCollection.ContainsKey(index))
				{
					// A null element in the service array becomes a cached null, because
					// LFSearchResult.Create returns null for null input.
					m_WrappedSearchResultCollection[index] = LFSearchResult.Create(m_SearchResultCollection[index]);
				}
				return m_WrappedSearchResultCollection[index];
			}
		}
	}
}
