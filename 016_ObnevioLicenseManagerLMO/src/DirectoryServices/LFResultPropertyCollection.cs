/*
 * Abstract base for the named properties of one search result. Its Create overloads pick a wrapper
 * over a DirectoryServices ResultPropertyCollection or over a service DirectorySearchResult.
 * Subclasses expose the count, the values by name, and the name and value collections.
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
	public abstract class LFResultPropertyCollection
	{
		protected LFResultPropertyCollection()
		{
		}

		internal static LFResultPropertyCollection Create(System.DirectoryServices.ResultPropertyCollection col)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDirectoryEntryResultPropertyCollectionWrapper.Create(col);
		}

		internal static LFResultPropertyCollection Create(Obnevio.LicenseManager.LMO.LicenseManagerService.DirectorySearchResult sr)
		{
			return Obnevio.LicenseManager.LMO.DirectoryServices.LFDSResultPropertyCollectionWrapper.Create(sr);
		}

		public abstract int Count { get; }

		/// <summary>
		/// Returns the values of one property as an LFResultPropertyValueCollection. Behaviour for
		/// a missing name is up to the subclass.
		/// </summary>
		public abstract LFResultPropertyValueCollection this[string name]
		{ get; }

		public abstract System.Collections.ICollection PropertyNames { get; }

		public abstract System.Collections.ICollection Values { get; }
	}
}
