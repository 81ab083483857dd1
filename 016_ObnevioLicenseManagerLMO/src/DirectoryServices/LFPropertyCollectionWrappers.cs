/*
 * Implements LFPropertyCollection over three sources. The DirectoryEntry wrapper forwards each
 * call to DirectoryEntry.Properties and keeps no state of its own. The trustee and device wrappers
 * build a dictionary of LFPropertyValueCollection the first time Count or the indexer is used,
 * then reuse it. The trustee dictionary merges the trustee's claims and attributes. The device
 * dictionary is always empty.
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
	public class LFDirectoryEntryPropertyCollectionWrapper : LFPropertyCollection
	{
		private System.DirectoryServices.DirectoryEntry m_DirectoryEntry;

		protected LFDirectoryEntryPropertyCollectionWrapper(System.DirectoryServices.DirectoryEntry de)
		{
			m_DirectoryEntry = de;
		}

		internal static LFDirectoryEntryPropertyCollectionWrapper Create(System.DirectoryServices.DirectoryEntry de)
		{
			return new LFDirectoryEntryPropertyCollectionWrapper(de);
		}

		public override int Count
		{
			get
			{
				return m_DirectoryEntry.Properties.Count;
			}
		}

		public override LFPropertyValueCollection this[string propertyName]
		{
			get
			{
				// A new value wrapper is made on every access. Nothing is cached, so repeated
				// lookups return different wrapper objects over the same underlying values.
				return Obnevio.LicenseManager.LMO.DirectoryServices.LFDirectoryEntryPropertyValueCollectionWrapper.Create(m_DirectoryEntry.Properties[propertyName]);
			}
		}
	}

	public class LFTrusteePropertyCollectionWrapper : LFPropertyCollection
	{
		private ITrustee m_Trustee;
		/// <summary>
		/// Null until EnsureProperties first runs, then fixed for the life of this object. Later
		/// changes to the trustee's claims or attributes are not seen.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, LFPropertyValueCollection> m_Properties;

		protected LFTrusteePropertyCollectionWrapper(ITrustee trustee)
		{
			m_Trustee = trustee;
		}

		internal static LFTrusteePropertyCollectionWrapper Create(ITrustee trustee)
		{
			return new LFTrusteePropertyCollectionWrapper(trustee);
		}

		public override int Count
		{
			get
			{
				EnsureProperties();
				return m_Properties.Count;
			}
		}

		public override LFPropertyValueCollection this[string propertyName]
		{
			get
			{
				EnsureProperties();
				// The dictionary indexer throws KeyNotFoundException for a name that is neither a
				// claim nor an attribute.
				return m_Properties[propertyName];
			}
		}

		/// <summary>
		/// Double-checked lock: the outer test avoids locking after the first load, and the inner
		/// test stops two threads that both saw null from each building the dictionary.
		/// </summary>
		private void EnsureProperties()
		{
			if (m_Properties == null)
			{
				lock (this)
				{
					if (m_Properties == null)
					{
						m_Properties = GetProperties();
					}
				}
			}
		}

		private System.Collections.Generic.Dictionary<string, LFPropertyValueCollection> GetProperties()
		{
			Dictionary<string, LFPropertyValueCollection> l;
			l = new Dictionary<string, LFPropertyValueCollection>();
			foreach (KeyValuePair<string, ClaimValue> kvp in m_Trustee.GetClaims().Claims)
			{
				// Assigning through the indexer, rather than Add, means a repeated key overwrites
				// the earlier entry instead of throwing.
				l[kvp.Key] = LFPropertyValueCollection.Create(kvp.Key, kvp.Value);
			}
			// Attributes are read after claims, so an attribute with the same name as a claim
			// replaces that claim in the result.
			foreach (KeyValuePair<string, AttributeValue> kvp in m_Trustee.GetTrusteeAttributes().Attributes)
			{
				l[kvp.Key] = LFPropertyValueCollection.Create(kvp.Key, kvp.Value);
			}
			return l;
		}
	}

	public class LFDevicePropertyCollectionWrapper : LFPropertyCollection
	{
		private Device m_Device;
		private System.Collections.Generic.Dictionary<string, LFPropertyValueCollection> m_Properties;

		protected LFDevicePropertyCollectionWrapper(Device device)
		{
			m_Device = device;
		}

		internal static LFDevicePropertyCollectionWrapper Create(Device device)
		{
			return new LFDevicePropertyCollectionWrapper(device);
		}

		public override int Count
		{
			get
			{
				EnsureProperties();
				return m_Properties.Count;
			}
		}

		public override LFPropertyValueCollection this[string propertyName]
		{
			get
			{
				EnsureProperties();
				return m_Properties[propertyName];
			}
		}

		private void EnsureProperties()
		{
			if (m_Properties == null)
			{
				lock (this)
				{
					if (m_Properties == null)
					{
						m_Properties = GetProperties();
					}
				}
			}
		}

		private System.Collections.Generic.Dictionary<string, LFPropertyValueCollection> GetProperties()
		{
			Dictionary<string, LFPropertyValueCollection> l;
			l = new Dictionary<string, LFPropertyValueCollection>();
			// No device properties are filled in, so Count is 0 and any name lookup throws
			// KeyNotFoundException.
			return l;
		}
	}
}
