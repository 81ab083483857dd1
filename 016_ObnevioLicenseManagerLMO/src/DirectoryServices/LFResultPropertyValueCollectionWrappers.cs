/*
 * Implements LFResultPropertyValueCollection. One wrapper forwards to a DirectoryServices
 * ResultPropertyValueCollection, and the other serves a plain object array.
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
	public class LFDirectoryEntryResultPropertyValueCollectionWrapper : LFResultPropertyValueCollection
	{
		private System.DirectoryServices.ResultPropertyValueCollection m_ResultPropertyValueCollection;

		protected LFDirectoryEntryResultPropertyValueCollectionWrapper(
			System.DirectoryServices.ResultPropertyValueCollection col)
		{
			m_ResultPropertyValueCollection = col;
		}

		internal static LFDirectoryEntryResultPropertyValueCollectionWrapper Create(
			System.DirectoryServices.ResultPropertyValueCollection col)
		{
			return new LFDirectoryEntryResultPropertyValueCollectionWrapper(col);
		}

		public override int Count
		{
			get
			{
				return m_ResultPropertyValueCollection.Count;
			}
		}

		public override object this[int index]
		{
			get
			{
				return m_ResultPropertyValueCollection[index];
			}
		}
	}

	public class LFDSResultPropertyValueCollectionWrapper : LFResultPropertyValueCollection
	{
		/// <summary>
		/// The same array held in LFDSResultPropertyCollectionWrapper's dictionary, not a copy of
		/// it.
		/// </summary>
		private object[] m_Values;

		protected LFDSResultPropertyValueCollectionWrapper(object[] vals)
		{
			m_Values = vals;
		}

		internal static LFDSResultPropertyValueCollectionWrapper Create(object[] vals)
		{
			return new LFDSResultPropertyValueCollectionWrapper(vals);
		}

		public override int Count
		{
			get
			{
				// A null array passed to Create would make Count throw NullReferenceException. The
				// dictionary path never stores null arrays.
				return m_Values.Length;
			}
		}

		public override object this[int index]
		{
			get
			{
				return m_Values[index];
			}
		}
	}
}
