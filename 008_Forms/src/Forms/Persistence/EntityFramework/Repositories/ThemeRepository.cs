/*
 * Reads and writes theme records through an Entity Framework context and keeps each modern theme's
 * image-link rows in step with the image ids found in its JSON. Inserts and updates both strip
 * double quotes from the CSS, refresh those image links and then save once. Deletion refuses to
 * proceed while forms use any theme whose show field points at the theme being deleted. Read
 * methods return either single themes by id or lazily run queries that filter themes by their type
 * string.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class ThemeRepository : IThemeRepository
    {
        /// <summary>
        /// Type string that marks a theme as custom; GetCustomThemeWithLogo selects on it and
        /// GetDefaultThemeWithLogo excludes it.
        /// </summary>
        private const string USER_THEME_TYPE = "user";
        private const string FP_THEME_TYPE = "FP";

        /// <summary>
        /// Not owned by this class: Dispose leaves it alone, so whoever supplied it must dispose
        /// it.
        /// </summary>
        private readonly IFormsEntities _dbContext;

        public ThemeRepository(IEntityContext _context)
        {
            if (_context == null)
            {
                throw new ArgumentNullException("_context");
            }

            this._dbContext = _context.GetPersistenceContext();

            if (this._dbContext == null)
            {
                throw new ArgumentNullException("_dbContext");
            }
        }

        public ThemeRepository(IFormsEntities _entity)
        {
            if (_entity == null)
            {
                throw new ArgumentNullException("_entity");
            }

            this._dbContext = _entity;
        }

        /// <summary>
        /// The id is unboxed as int, so any other boxed type throws InvalidCastException.
        /// </summary>
        public void Delete(object id)
        {
            var themeId = (int)id;
            // Deferred query, enumerated twice below and re-run against the database each time;
            // both runs see the same rows because nothing is saved until the end.
            var themesId = this._dbContext.cf_theme
                                    .Where(t => t.show == themeId)
                                    .Select(t => t.id);

            foreach (var curThemeId in themesId)
            {
                // One form on any theme that points at themeId aborts the whole delete before
                // anything is removed or changed.
                if (this._dbContext.cf_forms.Count(f => f.theme_id == curThemeId) > 0)
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.FormThemeIsInUse);
                }
            }

            var theme = this._dbContext.cf_theme.FirstOrDefault(t => t.id == themeId);

            if (theme != null)
            {
                this._dbContext.cf_theme.Remove(theme);
            }

            // Clears show on each theme that pointed at the deleted one, so no row keeps a link to
            // it after the save.
            foreach (var curThemeId in themesId)
            {
                this._dbContext.cf_theme.FirstOrDefault(t => t.id == curThemeId).show = null;
            }
            this._dbContext.SaveChanges();
        }


        public cf_theme Find(object id)
        {
            return this._dbContext.cf_theme.FirstOrDefault(item => item.id == ((int)id));
        }

        public cf_theme FindThemeById(int id)
        {
            return this._dbContext.cf_theme.FirstOrDefault(item => item.id == id);
        }

        public cf_theme FindThemeByIdMemoize(int id)
        {
            // Wraps FindThemeById and calls the wrapper once with the given id.
            var memoize = FunctionCacheService.Memoize(new Func<int, cf_theme>(this.FindThemeById));
            return memoize(id);
        }

        public cf_theme FindIncluding(object id, params Expression<Func<cf_theme, object>>[] includeProperties)
        {
            // SingleOrDefault gives null when no theme has the id and throws if more than one
            // does.
            return QueryExtensions.AllIncluding(this._dbContext, includeProperties).Where(item => item.id == ((int)id)).SingleOrDefault();
        }

        public cf_theme FindIncludingOptimized(object id, params Expression<Func<cf_theme, object>>[] includeProperties)
        {
            return QueryExtensions.AllIncludingOptimized(this._dbContext, includeProperties).Where(item => item.id == ((int)id)).SingleOrDefault();
        }

        public void InsertGraph(cf_theme entity)
        {
            // Zeroing the key makes the theme go in as a new row even when a caller passes an
            // entity that already has an id.
            entity.id = 0;
            entity.css = entity.css?.Replace("\"", ""); // CR429 - remove '"' chars from css as they were causing issues
            this._dbContext.cf_theme.Add(entity);
            // Mappings are added through the entity's own collection before the single
            // SaveChanges, so theme and links are saved together.
            this.AddModernThemeImageMapping(entity);
            this._dbContext.SaveChanges();
        }

        public void InsertOrUpdate(cf_theme entity)
        {
            // An id of 0 marks a theme that has not been stored yet.
            if (entity.id == 0)
            {
                this.InsertGraph(entity);
                return;
            }

            entity.css = entity.css?.Replace("\"", ""); // CR429 - remove '"' chars from css as they were causing issues
            // Marking the whole entity Modified writes all its scalar columns, not only the ones
            // the caller changed.
            this._dbContext.Entry(entity).State = EntityState.Modified;
            this.UpdateModernThemeImageMapping(entity);
            this._dbContext.SaveChanges();
        }

        private void AddModernThemeImageMapping(cf_theme entity)
        {
            // Themes of any other sub type get no image-link rows.
            if (entity.theme_sub_type == ThemeSubType.Modern)
            {
                // add modern_theme_image_mapping
                var imageId = this.RetrieveUsingImageId(entity.json);
                if (imageId == null)
                {
                    return;
                }

                foreach (var item in imageId)
                {
                    // One row per distinct image id; modern_theme_id is still 0 here for a new
                    // theme.
                    entity.modern_theme_image_mapping.Add(new modern_theme_image_mapping()
                    {
                        modern_theme_id = entity.id,
                        logo_id = item
                    });
                }
            }
        }

        private void UpdateModernThemeImageMapping(cf_theme entity)
        {
            if (entity.theme_sub_type == ThemeSubType.Modern)
            {
                // update modern_theme_image_mapping
                var newImageId = this.RetrieveUsingImageId(entity.json);

                // clear old modern_theme_image_mapping
                var oldtheme = this.FindIncluding(entity.id, t => t.modern_theme_image_mapping);
                this._dbContext.modern_theme_image_mapping.RemoveRange(oldtheme.modern_theme_image_mapping);
                oldtheme.modern_theme_image_mapping.Clear();
                entity.modern_theme_image_mapping.Clear();

                // add new modern_theme_image_mapping
                if (newImageId == null || newImageId.Count == 0)
                {
                    return;
                }

                foreach (var item in newImageId)
                {
                    entity.modern_theme_image_mapping.Add(new modern_theme_image_mapping()
                    {
                        modern_theme_id = entity.id,
                        logo_id = item
                    });
                }
            }
        }

        private HashSet<int> RetrieveUsingImageId(string themeJson)
        {
            // Null or empty JSON yields an empty set, so no image links are kept for the theme.
            if (string.IsNullOrEmpty(themeJson))
            {
                return new HashSet<int>();
            }

            // Id.Value throws if an image has no id. The set drops repeats, so images with ids 5,
            // 5 and 7 give {5, 7}.
            var returnValue = ModernFormImageHelper.RetrieveModernThemeImages(themeJson)
                                    .Select(item => item.Id.Value).ToHashSet();
            return returnValue;
        }

        private IQueryable<cf_theme> AllIncludingOptimized(params Expression<Func<cf_theme, object>>[] includeProperties)
        {
            return QueryExtensions.AllIncludingOptimized<cf_theme, object>(this._dbContext, includeProperties);
        }

        /// <summary>
        /// Returns an unexecuted query with logo and its file_table loaded; it runs when
        /// enumerated, against the same context.
        /// </summary>
        public System.Collections.Generic.IEnumerable<cf_theme> GetDefaultThemeWithLogo()
        {
            // Default themes are any whose type is neither "user" nor "FP".
            return AllIncludingOptimized(item => item.logo, item => item.logo.file_table)
                              .Where(item => item.type != USER_THEME_TYPE && item.type != FP_THEME_TYPE);
        }

        public System.Collections.Generic.IEnumerable<cf_theme> GetCustomThemeWithLogo()
        {
            return AllIncludingOptimized(item => item.logo, item => item.logo.file_table)
                               .Where(item => string.Equals(item.type, USER_THEME_TYPE));
        }

        /// <summary>
        /// Uses the same show link as Delete, so it lists the forms that would block deleting
        /// themeId.
        /// </summary>
        public IDictionary<string, List<string>> findInUsedFormByTheme(int themeId)
        {
            var formsUsedSpecificTheme = new Dictionary<string, List<string>>();
            foreach (int curThemeId in this._dbContext.cf_theme.Where(t => t.show == themeId).Select(t => t.id))
            {
                foreach (var form in this._dbContext.cf_forms.Where(f => f.theme_id == curThemeId))
                {
                    // Groups form names by business process name; two forms "A" and "B" in process
                    // "P" give {"P": ["A", "B"]}.
                    var bpName = form.GetBusinessProcess().name;
                    if (formsUsedSpecificTheme.ContainsKey(bpName))
                    {
                        formsUsedSpecificTheme[bpName].Add(form.name);
                    }
                    else
                    {
                        formsUsedSpecificTheme[bpName] = new List<string> { form.name };
                    }
                }
            }
            // Returns null rather than an empty dictionary when no form uses the theme.
            return formsUsedSpecificTheme.Keys.Count > 0 ? formsUsedSpecificTheme : null;
        }

        public cf_theme SaveNewTheme(cf_theme theme)
        {
            this.InsertGraph(theme);
            // Re-reads the theme by the id SaveChanges assigned during InsertGraph.
            return this.Find(theme.id);
        }

        public void Dispose()
        {

        }
    }
}
