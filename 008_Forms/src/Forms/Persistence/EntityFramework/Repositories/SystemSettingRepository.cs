using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.CommonUtils.Loggers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class SystemSettingRepository : ISystemSettingRepository
    {
        private readonly IFormsEntities _dbContext;

        public SystemSettingRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        public IQueryable<cf_options> All { get { return _dbContext.cf_options; } }

        /// <summary>
        /// Find a options references by primary key
        /// </summary>
        /// <param name="optionId">options name</param>
        /// <returns>the options object</returns>
        public cf_options Find(object optionId)
        {
            return _dbContext.cf_options.FirstOrDefault(i => i.optionname == optionId.ToString());
        }

        /// <summary>
        /// Find a options references by primary key and include referencing preferences
        /// </summary>
        /// <param name="optionId">the primary key of the options object</param>
        /// <param name="includeProperties">the options's referencing attributes to be included along with the options object</param>
        /// <returns></returns>
        public cf_options FindIncluding(object optionId, params System.Linq.Expressions.Expression<Func<cf_options, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(o => o.optionname == (string)optionId).SingleOrDefault();
        }

        /// <summary>
        /// Find a options references by primary key and include referencing preferences
        /// </summary>
        /// <param name="optionId">the primary key of the options object</param>
        /// <param name="includeProperties">the options's referencing attributes to be included along with the options object</param>
        /// <returns></returns>
        public cf_options FindIncludingOptimized(object optionId, params System.Linq.Expressions.Expression<Func<cf_options, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(o => o.optionname == (string)optionId).SingleOrDefault();
        }

        /// <summary>
        /// Insert or update a forms option
        /// </summary>
        /// <param name="option">the forms option to be inserted or updated</param>
        public void InsertOrUpdate(cf_options option)
        {
            string optionkey = option.optionname;
            if (optionkey == null || !_dbContext.cf_options.Any(o => o.optionname == optionkey))
            {
                _dbContext.Entry(option).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(option).State = EntityState.Modified;
            }
        }

        /// <summary>
        /// Insert a forms option with all its children
        /// </summary>
        /// <param name="optionGraph">the Entities containing the parent forms option and all the children child objects</param>
        public void InsertGraph(cf_options optionGraph)
        {
            _dbContext.cf_options.Add(optionGraph);
        }

        /// <summary>
        /// Delete a option object on its primary key
        /// </summary>
        /// <param name="optionId">the primary key of the forms option object</param>
        public void Delete(object optionId)
        {
            cf_options optionToDelete = Find(optionId);
            _dbContext.cf_options.Remove(optionToDelete);
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Use this method to get forms options (global settings).
        /// </summary>
        /// <param name="option"></param>
        /// <param name="AddIfNull"></param>
        /// <param name="DefaultValue"></param>
        /// <returns></returns>
        public virtual string GetFormsOptions(OptionKeys option, bool AddIfNull = false, string DefaultValue = null)
        {
            return _GetFormsOptions(option, AddIfNull, DefaultValue);
        }

        /// <summary>
        /// Real implementation of GetFormsOptions - query from database
        /// </summary>
        /// <param name="option"></param>
        /// <param name="AddIfNull"></param>
        /// <param name="DefaultValue"></param>
        /// <returns></returns>
        internal string _GetFormsOptions(OptionKeys option, bool AddIfNull = false, string DefaultValue = null)
        {
            string optionkey = option.ToString();
            string CurrentValue = _dbContext.cf_options.Where(o => o.optionname == optionkey).Select(o => o.optionvalue).FirstOrDefault();
            if (CurrentValue == null)
            {
                //record missing from DB
                if (DefaultValue != null)
                {
                    if (AddIfNull)
                    {
                        SetFormsOptions(option, DefaultValue);
                    }
                    return DefaultValue; //even if we didnt create the option; caller requested a default value, so might as well return it
                }
                else //returning null
                {
                    return null;
                }
            }
            else
            {
                return CurrentValue;
            }
        }

        /// <summary>
        /// Set the forms option. If the record doesn't exist in the database, it will be added.
        /// If cf_options is cached anywhere, please remember to clear the cache.
        /// </summary>
        /// <param name="option"></param>
        /// <param name="value"></param>
        public void SetFormsOptions(OptionKeys option, string value)
        {
            string optionkey = option.ToString();
            cf_options options = _dbContext.cf_options.FirstOrDefault(p => p.optionname == optionkey);
            if (options == null)
            {
                // DB is missing the option row : add it
                cf_options FormsOption = new cf_options { optionname = optionkey, optionvalue = value };
                _dbContext.cf_options.Add(FormsOption);
            }
            else
            {
                options.optionvalue = value;
            }

            _dbContext.SaveChanges();
        }
    }
}
