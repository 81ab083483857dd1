/*
 * The contract of FormulaRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IFormulaRepository : IEntityRepository<formula>
    {
        /// <summary>
        /// Returns a List&lt;int&gt;, the same type DeleteFieldFormulas takes, so its result can be
        /// passed straight in.
        /// </summary>
        List<int> ObtainFieldFormulaIds(int formId);

        void DeleteFieldFormulas(List<int> formulaIdList);

        void UpdateDBFormulas();
    }
}
