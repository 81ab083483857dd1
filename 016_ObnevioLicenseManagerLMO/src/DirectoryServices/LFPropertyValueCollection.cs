/*
 * Abstract base for the values of one named property. Its Create overloads route a
 * DirectoryServices PropertyValueCollection to the DirectoryEntry wrapper, and a trustee claim or
 * attribute value to the trustee wrapper. Subclasses expose the count, the name, indexed access
 * and a combined Value.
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
	public abstract class LFPropertyValueCollection
	{
		protected LFPropertyValueCollection()
		{
		}

		internal static LFPropertyValueCollection Create(System.DirectoryServices.PropertyValueCollection col)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDirectoryEntryPropertyValueCollectionWrapper.Create(col);
		}

		internal static LFPropertyValueCollection Create(string name, ClaimValue val)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFTrusteePropertyValueCollectionWrapper.Create(name, val);
		}

		internal static LFPropertyValueCollection Create(string name, AttributeValue val)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFTrusteePropertyValueCollectionWrapper.Create(name, val);
		}

		public abstract int Count { get; }

		public abstract string PropertyName { get; }

		public abstract object this[int index]
		{ get; }

		/// <summary>
		/// Gives the whole value at once. Its shape for zero, one or many values is set by each
		/// subclass.
		/// </summary>
		public abstract object Value { get; }
	}
}
