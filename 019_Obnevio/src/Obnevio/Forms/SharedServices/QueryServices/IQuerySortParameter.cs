/*
 * Exposes the CLR type of the sort key, which can be read and set.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices
{
  public interface IQuerySortParameter
  {
    Type SortKeyType { get; set; }
  }

}
