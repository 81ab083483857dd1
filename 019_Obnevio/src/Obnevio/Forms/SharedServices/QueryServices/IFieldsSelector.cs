/*
 * Field-selection checks; a field is named by a lambda such as () => dc.Name and can optionally be
 * tested against an explicit field list.
 */
using System;
using System.Linq.Expressions;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IFieldsSelector
  {
    string[] GetFieldsRequested(string fieldsStr = null);
    bool IsSelected<TValue>(Expression<Func<TValue>> expression);
    bool IsSelected<TValue>(Expression<Func<TValue>> expression, string[] fieldList);
    bool IsNoneSelected();
    bool IsSpecificSelected<TValue>(Expression<Func<TValue>> expression);
  }
}
