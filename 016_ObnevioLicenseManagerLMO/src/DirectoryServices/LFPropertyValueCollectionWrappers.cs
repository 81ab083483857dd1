/*
 * Implements LFPropertyValueCollection twice. The DirectoryEntry wrapper forwards every member to
 * a DirectoryServices PropertyValueCollection. The trustee wrapper copies a claim or attribute
 * value into an object array once, at creation, and serves every member from that array.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Net.Mail;

namespace Obnevio.LicenseManager.LMO.DirectoryServices
{
	public class LFDirectoryEntryPropertyValueCollectionWrapper : LFPropertyValueCollection
	{
		private System.DirectoryServices.PropertyValueCollection m_PropertyValueCollection;

		protected LFDirectoryEntryPropertyValueCollectionWrapper(
			System.DirectoryServices.PropertyValueCollection col)
		{
			m_PropertyValueCollection = col;
		}

		internal static LFDirectoryEntryPropertyValueCollectionWrapper Create(System.DirectoryServices.PropertyValueCollection col)
		{
			return new LFDirectoryEntryPropertyValueCollectionWrapper(col);
		}

		public override int Count
		{
			get
			{
				return m_PropertyValueCollection.Count;
			}
		}

		public override string PropertyName
		{
			get
			{
				return m_PropertyValueCollection.PropertyName;
			}
		}

		public override object this[int index]
		{
			get
			{
				return m_PropertyValueCollection[index];
			}
		}

		public override object Value
		{
			get
			{
				return m_PropertyValueCollection.Value;
			}
		}
	}

	public class LFTrusteePropertyValueCollectionWrapper : LFPropertyValueCollection
	{
		private string m_Name;
		/// <summary>
		/// Left null when the source has no value or an empty array, so Count returns 0 in both
		/// cases.
		/// </summary>
		private object[] m_Values;

		protected LFTrusteePropertyValueCollectionWrapper()
		{
		}

		internal static LFTrusteePropertyValueCollectionWrapper Create(string name, ClaimValue val)
		{
			LFTrusteePropertyValueCollectionWrapper ltpvc = new LFTrusteePropertyValueCollectionWrapper();
			ltpvc.m_Name = name;
			// A null claim, or a claim whose Value is null, leaves m_Values null. The result is a
			// named but empty collection.
			if (val != null && val.Value != null)
			{
				// A binary claim holds an array of byte arrays, and each byte array becomes one
				// element. For example, two byte arrays give Count 2, with this[1] being the
				// second array.
				if (val.Type == AttributeValueType.Binary)
				{
					byte[][] bs = (byte[][])val.Value;
					// An empty array also leaves m_Values null rather than allocating a
					// zero-length array.
					if (bs.Length > 0)
					{
						ltpvc.m_Values = new object[bs.Length];
						for (int idx = 0; idx < bs.Length; ++idx)
						{
							ltpvc.m_Values[idx] = bs[idx];
						}
					}
				}
				else if (val.Type == AttributeValueType.String)
				{
					string[] ss = (string[])val.Value;
					if (ss.Length > 0)
					{
						ltpvc.m_Values = new object[ss.Length];
						for (int idx = 0; idx < ss.Length; ++idx)
						{
							ltpvc.m_Values[idx] = ss[idx];
						}
					}
				}
				else
				{
					// Any type other than Binary or String is stored whole as a single element.
					ltpvc.m_Values = new object[1];
					ltpvc.m_Values[0] = val.Value;
				}
			}
			return ltpvc;
		}

		internal static LFTrusteePropertyValueCollectionWrapper Create(string name, AttributeValue val)
		{
			LFTrusteePropertyValueCollectionWrapper ltpvc = new LFTrusteePropertyValueCollectionWrapper();
			ltpvc.m_Name = name;
			if (val != null && val.Value != null)
			{
				// Attribute values are never split: the whole Value becomes the one element, so
				// Count is 1.
				ltpvc.m_Values = new object[1];
				ltpvc.m_Values[0] = val.Value;
			}
			return ltpvc;
		}

		public override int Count
		{
			get
			{
				return m_Values == null ? 0 : m_Values.Length;
			}
		}

		public override string PropertyName
		{
			get
			{
				return m_Name;
			}
		}

		public override object this[int index]
		{
			get
			{
				// When there are no values, m_Values is null, and indexing it throws
				// NullReferenceException rather than IndexOutOfRangeException.
				return m_Values[index];
			}
		}

		public override object Value
		{
			get
			{
				// Returns null for no values and the bare element for one. For several values it
				// returns a shallow copy of the array, so callers cannot replace the stored
				// elements. For example, three strings give a new object[3].
				if (m_Values == null || m_Values.Length == 0)
					return null;
				if (m_Values.Length == 1)
					return m_Values[0];
				return m_Values.Clone();
			}
		}
	}
}
