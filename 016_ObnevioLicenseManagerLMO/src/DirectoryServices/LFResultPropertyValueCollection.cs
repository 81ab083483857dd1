/*
 * Abstract base for the values of one property in a search result. Create routes a
 * DirectoryServices ResultPropertyValueCollection or a plain object array to the matching wrapper.
 * Subclasses expose a count and indexed access.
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
	public abstract class LFResultPropertyValueCollection
	{
		protected LFResultPropertyValueCollection()
		{
		}

		internal static LFResultPropertyValueCollection Create(System.DirectoryServices.ResultPropertyValueCollection col)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDirectoryEntryResultPropertyValueCollectionWrapper.Create(col);
		}

		internal static LFResultPropertyValueCollection Create(object[] vals)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDSResultPropertyValueCollectionWrapper.Create(vals);
		}

		public abstract int Count { get; }

		public abstract object this[int index]
		{ get; }
	}
}
