/*
 * Implements LFResultPropertyCollection for the two search paths. The DirectoryEntry wrapper
 * forwards to a DirectoryServices ResultPropertyCollection. The DS wrapper copies a service
 * DirectorySearchResult's binary and string property maps into one dictionary of object arrays
 * when it is constructed, and answers every later call from that dictionary.
 */
using System.Collections;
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
	public class LFDirectoryEntryResultPropertyCollectionWrapper : LFResultPropertyCollection
	{
		private System.DirectoryServices.ResultPropertyCollection m_ResultPropertyCollection;

		protected LFDirectoryEntryResultPropertyCollectionWrapper(System.DirectoryServices.ResultPropertyCollection col)
		{
			m_ResultPropertyCollection = col;
		}

		internal static LFDirectoryEntryResultPropertyCollectionWrapper Create(System.DirectoryServices.ResultPropertyCollection col)
		{
			return new LFDirectoryEntryResultPropertyCollectionWrapper(col);
		}

		public override int Count
		{
			get
			{
				return m_ResultPropertyCollection.Count;
			}
		}

		public override System.Collections.ICollection PropertyNames
		{
			get
			{
				return m_ResultPropertyCollection.PropertyNames;
			}
		}

		public override LFResultPropertyValueCollection this[string name]
		{
			get
			{
				// A new value wrapper is made on each access. Nothing is cached here.
				return Obnevio.LicenseManager.LMO.DirectoryServices.LFDirectoryEntryResultPropertyValueCollectionWrapper.Create(m_ResultPropertyCollection[name]);
			}
		}

		public override System.Collections.ICollection Values
		{
			get
			{
				return m_ResultPropertyCollection.Values;
			}
		}
	}

	public class LFDSResultPropertyCollectionWrapper : LFResultPropertyCollection
	{
		/// <summary>
		/// Maps each property name to its values as objects: byte arrays for binary properties and
		/// strings for string properties.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, object[]> m_ResultPropertyCollection;

		protected LFDSResultPropertyCollectionWrapper(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult sr)
		{
			m_ResultPropertyCollection = new Dictionary<string, object[]>();
			// Binary properties are copied first, with each byte array becoming one element of
			// that name's object array.
			foreach (System.Collections.Generic.KeyValuePair<string, byte[][]> kvp in sr.BinaryProperties)
			{
				m_ResultPropertyCollection[kvp.Key] = new object[kvp.Value.Length];
				for (int i = 0; i < kvp.Value.Length; ++i)
				{
					m_ResultPropertyCollection[kvp.Key][i] = kvp.Value[i];
				}
			}
			// String properties are copied second, so a string property that shares a name with a
			// binary property replaces it.
			foreach (System.Collections.Generic.KeyValuePair<string, string[]> kvp in sr.StringProperties)
			{
				m_ResultPropertyCollection[kvp.Key] = new object[kvp.Value.Length];
				for (int i = 0; i < kvp.Value.Length; ++i)
				{
					m_ResultPropertyCollection[kvp.Key][i] = kvp.Value[i];
				}
			}
		}

		internal static LFDSResultPropertyCollectionWrapper Create(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult sr)
		{
			return new LFDSResultPropertyCollectionWrapper(sr);
		}

		public override int Count
		{
			get
			{
				return m_ResultPropertyCollection.Count;
			}
		}

		public override System.Collections.ICollection PropertyNames
		{
			get
			{
				return m_ResultPropertyCollection.Keys;
			}
		}

		public override LFResultPropertyValueCollection this[string name]
		{
			get
			{
				// An unknown name makes the dictionary throw KeyNotFoundException. The wrapper
				// shares the stored array instead of copying it.
				return Obnevio.LicenseManager.LMO.DirectoryServices.LFDSResultPropertyValueCollectionWrapper.Create(m_ResultPropertyCollection[name]);
			}
		}

		public override System.Collections.ICollection Values
		{
			get
			{
				// Returns the object arrays themselves, not LFResultPropertyValueCollection
				// wrappers.
				return m_ResultPropertyCollection.Values;
			}
		}
	}
}
