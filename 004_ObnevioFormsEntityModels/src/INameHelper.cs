/*
 * Declares name and uniqueness helpers. They check that a selected field is unique across a set,
 * with or without reporting the duplicates, and build valid names for variables, pool entries and
 * XML formula variables. The name builders take the existing set and the PropertyInfo of the
 * column that holds names, so a suggested name can be compared against names already in use.
 * Length caps default to 100 for variable names and 200 for pool names.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Common helper functions, utilities.
    /// </summary>
    public interface INameHelper
    {
        /// <summary>
        /// Returns true if the enumerable contains unique objects based on the selected field.  In this method duplicates are not returned in the method.
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="enumerable">Object enumerable</param>
        /// <param name="selector">Field to process</param>
        bool IsUniqueSet<T, T1>(IEnumerable<T> enumerable, Func<T, T1> selector);

        /// <summary>
        /// Returns true if the enumerable contains unique objects based on the selected field.  In this method the return duplicates are returned in the out parameter.
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="enumerable">Object enumerable</param>
        /// <param name="selector">Field to process</param>
        /// <param name="duplicates">List of duplicate values</param>
        bool IsUniqueSet<T, T1>(IEnumerable<T> enumerable, Func<T, T1> selector, out List<T1> duplicates);

        /// <summary>
        /// Returns a valid variable name by removing and/or replacing invalid characters within the variable name.
        /// </summary>
        string GetVariableValidatedName<T>(IEnumerable<T> objectSet, PropertyInfo column, string suggestedName, bool sanitizeString, int maxLength = 100);

        /// <summary>
        /// Has no summary. It takes a suggested name and the pool of entities whose column holds
        /// existing names, and caps the result at 200 characters by default. What the isCopying
        /// flag changes is left to the implementation.
        /// </summary>
        string GetNextValidName<TEntity>(IEnumerable<TEntity> pool, PropertyInfo column, string suggestedName, int maxNameLength = 200, bool isCopying = false) where TEntity : class;

        /// <summary>
        /// Returns a valid XML Form variable name by validating and sanitizing the variable name.
        /// </summary>
        /// <param name="name">Name of the variable</param>
        /// <param name="checkValidFormulaName">Whether or not to check if the given name is a valid formula variable name, which disallows those beginning with "SystemVariable"</param>
        string GetVariableXmlFormulaValidatedName(string name, bool checkValidFormulaName = false);
    }
}
