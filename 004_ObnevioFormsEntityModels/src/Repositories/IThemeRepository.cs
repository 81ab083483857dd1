/*
 * The contract of ThemeRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Extends only IDisposable. A theme is found by an object key, by an int id, or by an int id
    /// through the Memoize variant.
    /// </summary>
    public interface IThemeRepository : IDisposable
    {
        void Delete(object id);

        cf_theme Find(object id);

        cf_theme FindThemeById(int id);

        /// <summary>
        /// Has the same signature as FindThemeById, so a caller chooses between the two by name
        /// alone.
        /// </summary>
        cf_theme FindThemeByIdMemoize(int id);

        cf_theme FindIncluding(object id, params Expression<Func<cf_theme, object>>[] includeProperties);

        cf_theme FindIncludingOptimized(object id, params Expression<Func<cf_theme, object>>[] includeProperties);

        void InsertGraph(cf_theme entity);

        void InsertOrUpdate(cf_theme entity);

        System.Collections.Generic.IEnumerable<cf_theme> GetDefaultThemeWithLogo();

        System.Collections.Generic.IEnumerable<cf_theme> GetCustomThemeWithLogo();

        /// <summary>
        /// Takes a theme id and returns a dictionary keyed by string, whose values are lists of
        /// strings.
        /// </summary>
        IDictionary<string, List<string>> findInUsedFormByTheme(int themeId);

        /// <summary>
        /// Returns a cf_theme, unlike InsertOrUpdate and InsertGraph, which return void.
        /// </summary>
        cf_theme SaveNewTheme(cf_theme theme);
    }
}
