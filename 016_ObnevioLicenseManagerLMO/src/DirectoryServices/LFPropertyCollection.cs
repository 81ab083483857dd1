/*
 * Abstract base for a name-indexed set of properties of one directory object. Its internal Create
 * overloads pick the concrete wrapper from the argument type: a DirectoryEntry, a trustee or a
 * device. Subclasses supply Count and the by-name indexer.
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
	public abstract class LFPropertyCollection
	{
		protected LFPropertyCollection()
		{
		}

		internal static LFPropertyCollection Create(System.DirectoryServices.DirectoryEntry de)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDirectoryEntryPropertyCollectionWrapper.Create(de);
		}

		internal static LFPropertyCollection Create(Obnevio.LicenseManager.LMO.ITrustee trustee)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFTrusteePropertyCollectionWrapper.Create(trustee);
		}

		internal static LFPropertyCollection Create(Obnevio.LicenseManager.LMO.Device device)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDevicePropertyCollectionWrapper.Create(device);
		}

		public abstract int Count { get; }

		/// <summary>
		/// What happens for a name that is not present depends on the subclass: the
		/// dictionary-backed wrappers throw KeyNotFoundException.
		/// </summary>
		public abstract LFPropertyValueCollection this[string propertyName]
		{ get; }
	}
}
