/*
 * Base for data-contract field selection. A comma-separated field string in _FieldArrayStr decides
 * which members a caller should fill, and each check maps a member lambda to its DataMember name
 * before looking that name up. A null string means all fields. A single "all" entry, in any case,
 * selects every member, and a single "none" entry or an empty set selects none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.QueryServices
{
	public abstract class DCFieldsSelectorBase : IFieldsSelector
	{
		protected HashSet<String> _FieldHashStore = null;
		private String[] _FieldArray { get; set; } = null;
		protected virtual String _FieldArrayStr { get; set; }
		protected virtual HashSet<String> _FieldHash
		{
			get
			{
				// With no field string, a fresh {"all"} set is returned on each call and is never
				// stored in _FieldHashStore.
				if (this._FieldHashStore == null && this._FieldArrayStr == null)
				{
					return new HashSet<string> { "all" };
				}
				if (this._FieldHashStore == null)
				{
					// "id, label" becomes {"id","label"}. Entries are trimmed, and matching stays
					// case-sensitive except for the "all" and "none" keywords.
					this._FieldHashStore = new HashSet<string>(this._FieldArrayStr.Split(',').Select(s => s.Trim()));
				}
				return this._FieldHashStore;
			}
		}
		/// <summary>
		/// if it is null, it is all fields.
		/// </summary>
		protected virtual String[] _FieldArrayToPopulate 
		{
			get 
			{
				if(this._FieldArray == null)
				{
					this._FieldArray = this.GetFieldsRequested();
				}
				return this._FieldArray;
			} 
			set
			{
				this._FieldArray = value;
			}
		}

		/// <summary>
		/// Get the fields requested as a list of strings.
		/// If no fields string is available, return null (all fields).
		/// </summary>
		/// <returns></returns>
		public virtual String[] GetFieldsRequested(String fieldsStr = null)
		{
			try
			{
				if(fieldsStr == null)
				{
					if(this._FieldArrayStr == null)
					{
						return null;
					}
					fieldsStr = this._FieldArrayStr;
				}

				return fieldsStr.Split(',').Select(i => i.Trim()).ToArray();
			}
			catch (Exception)
			{
				return null; // returning all fields, parsing failed.
			}
		}

		/// <summary>
		/// Unlike IsSelected, this ignores "all", so only a member named explicitly counts.
		/// </summary>
		public virtual bool IsSpecificSelected<TValue>(Expression<Func<TValue>> expression)
		{
			return this._FieldHash.Contains(GetDataMemberName(expression));
		}

		public virtual bool IsSelected<TValue>(Expression<Func<TValue>> expression)
		{
			if (this._FieldHash.Count == 1 && String.Compare(_FieldHash.FirstOrDefault(),"all",true) == 0)
				return true;
			return this._FieldHash.Contains(GetDataMemberName(expression));
		}

		public virtual bool IsSelected<TValue>(Expression<Func<TValue>> expression, string[] fieldList)
		{
			if (fieldList == null)
				return this.IsSelected(expression);
			// An explicit empty list selects nothing, while a null list falls back to this
			// instance's own fields.
			if (fieldList.Length == 0)
				return false;
			if (fieldList.Length == 1 && String.Compare(fieldList[0], "all", true) == 0)
				return true;
			return fieldList.Contains(GetDataMemberName(expression));
		}
		public virtual bool IsNoneSelected()
		{
			return (this._FieldHash.Count == 1 && String.Compare(_FieldHash.FirstOrDefault(), "none", true) == 0) || this._FieldHash.Count == 0;
		}

		private String GetDataMemberName<TValue>(Expression<Func<TValue>> value)
		{
			// The lambda body must be a member access whose member carries a DataMemberAttribute;
			// otherwise the null cast or the [0] index throws.
			MemberExpression memberExpression = value.Body as MemberExpression;
			DataMemberAttribute attrib =  (DataMemberAttribute)memberExpression.Member.GetCustomAttributes(typeof(DataMemberAttribute), true)[0];
			return attrib.Name;
		}
	}
}
