/*
 * Reads and writes named application settings, which are stored as strings in the cf_options
 * table, per-tenant cf_options_by_tenant rows, payment gateway rows and email templates, all
 * through one injected Entity Framework context. Typed getters pass through _GetFormsOptions,
 * either directly or through the Memoize wrapper, and then parse the string with a fallback. Many
 * of them pass AddIfNull, so the first read of a missing setting stores its default. Setters
 * either call SetFormsOptions or repeat their own find, add-or-update, SaveChanges steps. The
 * tenant, aggregate-mail and payment-gateway methods only change tracked entities and rely on a
 * later SaveChanges on the same context. Three static fields hold values across all instances, and
 * the matching setters reset or replace them.
 */
using FormsResource.Properties;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using WebCommonCtrls;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// Represents a repository for manipulating CF_Option table objects in the EFormApp database
    /// </summary>
    public class OptionRepository : IOptionRepository
    {
        /// <summary>
        /// Milliseconds in one minute. The interval getters multiply a stored minute count by it,
        /// so a stored 5 becomes 300000.
        /// </summary>
        private const int MS_PER_MINUTE = 60000;

        /// <summary>
        /// Every query and write of this instance uses this context. It is also handed to each
        /// TenantRepository created below, so tenant entities edited here are saved by a
        /// SaveChanges on this context.
        /// </summary>
        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// Returns the set itself so callers can compose their own queries; nothing runs until the
        /// query is enumerated.
        /// </summary>
        public IQueryable<cf_options> All
        {
            get { return _dbContext.cf_options; }
        }

        /// <summary>
        /// Exact name match on the option row. The object key is cast to string, so callers must
        /// pass the option name text.
        /// </summary>
        public cf_options Find(object optionName)
        {
            // FirstOrDefault gives null when no row has that name.
            return _dbContext.cf_options.FirstOrDefault(o => o.optionname == (string)optionName);
        }

        /// <summary>
        /// Same name lookup, with the include expressions handed to the context's AllIncluding.
        /// </summary>
        public cf_options FindIncluding(object optionName, params Expression<Func<cf_options, object>>[] includeProperties)
        {
            // SingleOrDefault throws InvalidOperationException if two rows share the name, whereas
            // Find would return the first one.
            return _dbContext.AllIncluding(includeProperties).Where(o => o.optionname == (string)optionName).SingleOrDefault();
        }

        /// <summary>
        /// Same as FindIncluding, but built on AllIncludingOptimized.
        /// </summary>
        public cf_options FindIncludingOptimized(object optionName, params Expression<Func<cf_options, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(o => o.optionname == (string)optionName).SingleOrDefault();
        }

        /// <summary>
        /// Options are written through InsertGraph or the option setters; this member always
        /// throws.
        /// </summary>
        public void InsertOrUpdate(cf_options option)
        {
            throw new NotSupportedException();
        }

        public void InsertGraph(cf_options optionGraph)
        {
            // Only stages the graph as added; the rows reach the database on the next SaveChanges.
            _dbContext.cf_options.Add(optionGraph);
        }

        /// <summary>
        /// Looks the row up with the exact-name Find and stages its removal; a later SaveChanges on
        /// this context performs the delete.
        /// </summary>
        public void Delete(object optionName)
        {
            var option = Find(optionName);
            _dbContext.cf_options.Remove(option);
        }

        public void Dispose()
        {
            //NOTE: Don't attempt to dispose connection here.
            //We don't own the connection; if we did, we'd dispose of it.
            //return of the connection to the connection pool is handled within the connection itself
        }

        /// <summary>
        /// Represents options repository using an EntityContext.
        /// </summary>
        /// <param name="appContext">An appropriately setup and initialized EntityContext object.</param>
        public OptionRepository(IEntityContext appContext)
        {
            // Checked first because the next step calls GetPersistenceContext on the argument.
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            // The persistence context is rejected when null, so every other member can use
            // _dbContext directly.
            _dbContext = appContext.GetPersistenceContext();
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Represents options repository using a FormsEntities context
        /// <para>Warning: it'll be preferrable to use the EntityContext version of this method to respect any app logic that might be present in the FormsEntities wrapper</para>
        /// </summary>
        /// <param name="dbContext">An appropriately setup and initialized FormsEntities object.</param>
        public OptionRepository(IFormsEntities dbContext)
        {
            // Stored as given, without a null check.
            _dbContext = dbContext;
        }

        /// <summary>
        /// Get the tenant specific options. If the default tenant 
        /// doesn't have a value then return the value  in the default table if it exists  
        /// </summary>
        private static readonly HashSet<OptionKeys> tenantSpecificOptions = new HashSet<OptionKeys>()
        { OptionKeys.EmailSender, OptionKeys.EmailSystemMessageTemplate };

        /// <summary>
        /// Get option by key
        /// </summary>
        /// <param name="option">The key</param>
        /// <param name="AddIfNull">Whether or not to set add the value, if not found</param>
        /// <param name="DefaultValue">The default value to set and return, if not found</param>
        /// <returns></returns>
        public string GetFormsOptions(OptionKeys option, bool AddIfNull = false, string DefaultValue = null, int? tenantID = null)
        {
            // Public entry point for every string read; see _GetFormsOptions for the lookup order
            // and the write-back that AddIfNull causes.
            return _GetFormsOptions(option, AddIfNull, DefaultValue, tenantID);
        }
        /// <summary>
        /// Get option by key with Memoization
        /// </summary>
        /// <param name="option">The key</param>
        /// <param name="AddIfNull">Whether or not to set add the value, if not found</param>
        /// <param name="DefaultValue">The default value to set and return, if not found</param>
        /// <returns></returns>
        public string GetFormsOptionsMemoize(OptionKeys option, bool AddIfNull = false, string DefaultValue = null, int? tenantID = null)
        {
            // Hands GetFormsOptions to FunctionCacheService.Memoize and calls the returned
            // function with the same four arguments. How results are reused between calls depends
            // on that service.
            return FunctionCacheService.Memoize<OptionKeys, bool, string, int?, string>(GetFormsOptions)(option, AddIfNull, DefaultValue, tenantID);
        }
        /// <summary>
        /// Resolves one option string. Global options come from cf_options. Tenant-specific options
        /// come from the tenant's cf_options_by_tenant row, with cf_options as the fallback. Names
        /// are upper-cased on both sides, so a row named "emailsender" still matches EmailSender.
        /// The result is the stored value, else DefaultValue, else null.
        /// </summary>
        internal string _GetFormsOptions(OptionKeys option, bool AddIfNull = false, string DefaultValue = null,int? tenantID=null)
        {
            // The enum member name is the row key, so renaming an OptionKeys member leaves its
            // stored rows unreachable.
            var optionkey = option.ToString();
            string value = null;
            // Global option: a single case-insensitive lookup, where a missing row gives null.
            if(!tenantSpecificOptions.Contains(option))
            {
                value = _dbContext.cf_options.Where(o => o.optionname.ToUpper() == optionkey.ToUpper()).Select(o => o.optionvalue).FirstOrDefault();
            }
            else
            {
                // Tenant-specific option: a null tenantID means the default tenant.
                using (var tenantRepo = new TenantRepository(_dbContext))
                {
                    var tenant = tenantID == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantID.Value);
                    // tenantID is replaced with the resolved id, or 0 when no tenant resolves, so
                    // the per-tenant query and the later write-back through SetFormsOptions target
                    // the same tenant.
                    tenantID = tenant == null ? 0 : tenant.tenant_id;
                    value = _dbContext.cf_options_by_tenant.Where(o => o.tenant_id == tenantID && o.optionname.ToUpper() == optionkey.ToUpper()).Select(o => o.optionvalue).FirstOrDefault();
                    // A per-tenant hit returns at once and skips the write-back below.
                    if (value != null)
                    {
                        return value;
                    }
                    // With no per-tenant row, the global value is read instead, and the block
                    // below copies it into the tenant.
                    value= _dbContext.cf_options.Where(o => o.optionname.ToUpper() == optionkey.ToUpper()).Select(o => o.optionvalue).FirstOrDefault();
                }
                
            }
            // Tenant-specific options that reach this point always enter, whatever AddIfNull says.
            // Example: EmailSender has no row for the tenant, and the global row holds "x". Then
            // "x" is saved as the tenant's own row and returned, so the next read hits the tenant
            // row. For global options with AddIfNull set, a found value is written back unchanged,
            // or a missing one is stored as DefaultValue, and each such read commits through
            // SaveChanges.
            if (AddIfNull || tenantSpecificOptions.Contains(option))
            {
                var valueToAdd = (value) ?? DefaultValue;
                // Nothing is stored when both the value and DefaultValue are null, and the method
                // then returns null below.
                if (valueToAdd != null)
                {
                    this.SetFormsOptions(option, valueToAdd, true, tenantID);
                    return valueToAdd;
                }
            }
            // Reached for global options without AddIfNull, or when there was nothing to store.
            var returnVal = (value) ?? DefaultValue;
            return returnVal;
        }
        /// <summary>
        /// Set an option by key
        /// </summary>
        /// <param name="option">The key</param>
        /// <param name="value">The value</param>
        public void SetFormsOptions(OptionKeys option, string value, bool commitChange = true,int? tenantID=null)
        {
            // Same enum-name key as reads use. The table is chosen by the same
            // tenantSpecificOptions set that _GetFormsOptions checks.
            var optionkey = option.ToString();
            if (tenantSpecificOptions.Contains(option))
            {
                // Tenant-specific: a null tenantID means the default tenant. The tenant must
                // resolve, because its collection is used directly.
                using (var tenantRepo = new TenantRepository(_dbContext))
                {
                    var tenant = tenantID == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantID.Value);
                    var opt = tenant.cf_options_by_tenant.FirstOrDefault(o => o.optionname == optionkey);
                    // Upsert by exact name: a new row is added when the tenant has none, otherwise
                    // the existing value is overwritten.
                    if (opt == null)
                    {
                        tenant.cf_options_by_tenant.Add(new cf_options_by_tenant()
                        {
                            optionname = optionkey,
                            optionvalue = value
                        });
                    }
                    else
                    {
                        opt.optionvalue = value;
                    }
                }
            }
            else
            {
                // Global option: the same exact-name upsert against cf_options.
                var opt = _dbContext.cf_options.FirstOrDefault(p => p.optionname == optionkey);
                if (opt == null)
                {
                    this._dbContext.cf_options.Add(new cf_options
                    {
                        optionname = optionkey,
                        optionvalue = value
                    });
                }
                else
                {
                    opt.optionvalue = value;
                }
            }
            // With commitChange false, the change stays pending so a caller can batch several
            // writes into one SaveChanges. SaveChanges also writes any other pending changes on
            // this context.
            if (commitChange)
            {
                _dbContext.SaveChanges();
            }
        }

        public LogPolicy GetLogPolicyThreshold()
        {
            LogPolicy policyLevel = LogPolicy.GeneralError;
            // A missing option (null) or text that is not a LogPolicy name fails TryParse, and the
            // result is then Debug.
            if (!Enum.TryParse(this.GetFormsOptions(OptionKeys.LogPolicyThreshold), out policyLevel))
            {
                policyLevel = LogPolicy.Debug;
            }
            return policyLevel;
        }

        public bool GetRATracing()
        {
            // Only the exact text "1" turns tracing on; "true" or a missing row reads as off.
            return this.GetFormsOptions(OptionKeys.RATracing) == "1";
        }

        public string GetRATracingPath()
        {
            string pathString = "";
            string path = this.GetFormsOptions(OptionKeys.RATracingPath);

            // A missing option comes back as an empty string rather than null.
            if (path == null)
            {
                path = pathString;
            }

            return path;
        }

        public bool GetWFServerSSL()
        {
            // AddIfNull with "1": the first read of a missing WFSSL stores "1", so SSL is on by
            // default. Any stored value other than "1" means off.
            if (this.GetFormsOptions(OptionKeys.WFSSL, true, "1") == "1")
            {
                return true;
            }
            return false;
        }

        public bool GetFormsServerSSL()
        {
            // Same default-on rule as GetWFServerSSL, applied to FormsSSL.
            if (this.GetFormsOptions(OptionKeys.FormsSSL, true, "1") == "1")
            {
                return true;
            };
            return false;
        }

        public bool GetRedirectAllToSSL()
        {
            // RedirectAllToSSLValue is static and shared by every instance in the process, so the
            // database is read only while it is null or empty. A stored empty string is therefore
            // read again on every call.
            if (string.IsNullOrEmpty(RedirectAllToSSLValue))
            {
                // A missing option is stored as "1" on this read.
                RedirectAllToSSLValue = this.GetFormsOptions(OptionKeys.RedirectAllToSSL, true, "1");
            }
            if (RedirectAllToSSLValue == "1")
            {
                return true;
            }
            return false;
        }

        public bool GetNoCacheRedirectAllToSSL()
        {
            // Always reads the database and refreshes the shared static, so later
            // GetRedirectAllToSSL calls see this value.
            RedirectAllToSSLValue = this.GetFormsOptions(OptionKeys.RedirectAllToSSL, true, "1");
            if (RedirectAllToSSLValue == "1")
            {
                return true;
            }
            return false;
        }

        public void SetRedirectAllToSSL(bool val)
        {
            this.SetFormsOptions(OptionKeys.RedirectAllToSSL, (val ? "1" : "0"));
            // Clearing the static after the write makes the next GetRedirectAllToSSL load the new
            // value from the database.
            RedirectAllToSSLValue = null;
        }



        public bool GetIgnoreSSLGenPDF()
        {
            // Same static-cache scheme as RedirectAllToSSL, with "1" stored when the option is
            // missing.
            if (string.IsNullOrEmpty(IgnoreSSLGenPDF))
            {
                IgnoreSSLGenPDF = this.GetFormsOptions(OptionKeys.IgnoreSSLGenPDF, true, "1");
            }
            return IgnoreSSLGenPDF == "1";
        }

        public bool GetNoCacheIgnoreSSLGenPDF()
        {
            // Skips the cached value and refreshes the shared static.
            IgnoreSSLGenPDF = this.GetFormsOptions(OptionKeys.IgnoreSSLGenPDF, true, "1");
            return IgnoreSSLGenPDF == "1";
        }

        public void SetIgnoreSSLGenPDF(bool val)
        {
            this.SetFormsOptions(OptionKeys.IgnoreSSLGenPDF, (val ? "1" : "0"));
            // Reset so that the cached getter reloads the value just written.
            IgnoreSSLGenPDF = null;
        }



        public bool GetIsLfdsSSL()
        {
            // Reads through the Memoize wrapper; a missing option is stored as "1", so SSL is on
            // by default.
            if (this.GetFormsOptionsMemoize(OptionKeys.IsLfdsSSL, true, "1") == "1")
            {
                return true;
            }
            return false;
        }
        public bool GetLFDSGroupAuthAllowAll()
        {
            // A missing option is stored as "0", so allow-all is off by default.
            if (this.GetFormsOptionsMemoize(OptionKeys.LFDSGroupAuthAllowAll, true, "0") == "1")
            {
                return true;
            }
            return false;
        }

        public DateTime GetLastSyncAccountTimeUTC()
        {
            string lastSyncAccTimeString = this.GetFormsOptions(OptionKeys.LastSyncAccountTimeUTC);
            DateTime parsedSynctTime;
            // AssumeUniversal treats text without a zone as UTC, and AdjustToUniversal converts
            // text with an offset to UTC, so the result is in UTC. The Z-suffixed text written by
            // SetLastSyncAccountTime parses back to the same instant. A null format provider means
            // the current culture.
            if (DateTime.TryParse(lastSyncAccTimeString, null,
                DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal,
                out parsedSynctTime))
            {
                return parsedSynctTime;
            }
            // Missing or unparsable text gives DateTime.MinValue, so any real timestamp compares
            // as later.
            return DateTime.MinValue;
        }

        public string GetFormsOptionsFromCache(OptionKeys option)
        {
            object val = null;
            var optionKey = option.ToString();
            // Builds an entity key from the context's default container name plus ".cf_options",
            // with optionname as the key member and the enum name as its value.
            EntityKey key = new EntityKey(this._dbContext.ConvertToObjectContext().DefaultContainerName + ".cf_options", "optionname", optionKey);

            // ObjectContext.TryGetObjectByKey returns an entity already tracked by the context and
            // otherwise queries the store; when it returns false, the method returns null.
            if (this._dbContext.ConvertToObjectContext().TryGetObjectByKey(key, out val))
            {
                return ((cf_options)val).optionvalue;
            }
            return null;
        }

        public bool GetWFServerSSLFromCache()
        {
            // Unlike GetWFServerSSL, nothing is stored for a missing option, and a missing row
            // reads as false.
            if (this.GetFormsOptionsFromCache(OptionKeys.WFSSL) == "1")
            {
                return true;
            }
            return false;
        }

        public int GetCacheRefreshInterval()
        {
            int interval;
            // The option holds minutes, so 5 becomes 300000 ms. Missing, non-numeric, zero or
            // negative values all fall back to one minute (60000 ms). The product fits in an int
            // only for values up to 35791 minutes.
            if (!int.TryParse(this.GetFormsOptions(OptionKeys.CacheRefreshInterval), out interval) || interval <= 0)
            {
                return MS_PER_MINUTE;
            }

            return interval * MS_PER_MINUTE;
        }

        public bool IsDashboardCacheEnabled()
        {
            var enableDashboardCache = this.GetFormsOptions(OptionKeys.EnableCaching);
            // Only a case-insensitive "true" enables dashboard caching; a missing option means
            // off.
            return enableDashboardCache != null && enableDashboardCache.ToLower() == "true";
        }

        public int GetMinInstancesToCacheDashboard()
        {
            var minInstancesDefault = 100;
            int minInstances = 0;
            // Missing or non-numeric text gives 100, and negative values clamp to 0. For example,
            // "-5" gives 0 and "250" gives 250.
            if (!int.TryParse(this.GetFormsOptions(OptionKeys.MinInstancesToCacheDashboard), out minInstances))
            {
                return minInstancesDefault;
            }
            else if (minInstances < 0)
            {
                return 0;
            }
            else
            {
                return minInstances;
            }
        }

        /// <summary>
        /// Moves the stored counter only upward: a stored 10 stays 10 when counterValue is 7 and
        /// becomes 12 when it is 12. SaveChanges runs on every path, so other pending changes on
        /// the context are committed too.
        /// </summary>
        public void SetAttachmentCounterAndCommit(long counterValue)
        {
            cf_options attachmentCounterEntry = _GetAttachmentCounterEntry();
            if (attachmentCounterEntry != null)
            {
                // long.Parse throws FormatException if the stored text is not a whole number.
                if (long.Parse(attachmentCounterEntry.optionvalue) < counterValue)
                {
                    attachmentCounterEntry.optionvalue = counterValue.ToString();
                }
            }
            else
            {
                // First use: the row is created with the given value.
                cf_options attachmentCounter = new cf_options() { optionname = OptionKeys.AttachmemtCounter.ToString(), optionvalue = counterValue.ToString() };
                _dbContext.cf_options.Add(attachmentCounter);
            }
            _dbContext.SaveChanges();
        }

        /* Find/return from database context */
        internal cf_options _GetAttachmentCounterEntry()
        {
            // The row name is the enum member name exactly as spelled; the getter and the setter
            // both depend on it.
            var attachmemtCounterOptionName = OptionKeys.AttachmemtCounter.ToString();
            // Returns the tracked entity so the setter can change its value in place.
            return _dbContext.cf_options.FirstOrDefault(o => o.optionname == attachmemtCounterOptionName);
        }

        public long GetAttachmentCounter()
        {
            cf_options attachmentCounterEntry = _GetAttachmentCounterEntry();
            if (attachmentCounterEntry != null)
            {
                // A missing row counts as 0; non-numeric stored text throws FormatException.
                return long.Parse(attachmentCounterEntry.optionvalue);
            }
            else
            {
                return 0L;
            }
        }

        public void SetEFormsHostName(string hostName)
        {
            // The lookup uses the literal name and the insert uses
            // OptionKeys.FormsHost.ToString(). The two must stay equal, or every call adds another
            // row.
            var host = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "FormsHost");
            if (host == null)
            {
                cf_options eFormsHostOption = new cf_options() { optionname = OptionKeys.FormsHost.ToString(), optionvalue = hostName };
                _dbContext.cf_options.Add(eFormsHostOption);
            }
            else
            {
                host.optionvalue = hostName;
            }
            // Commits at once, unlike the tenant and payment-gateway methods below.
            _dbContext.SaveChanges();
        }

        public void SetEFormsUseSSL(bool useSSL)
        {
            // Stores "1" or "0", the text that GetFormsServerSSL compares against.
            var useSSLOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "FormsSSL");
            if (useSSLOption == null)
            {
                cf_options eFormsSSLOption = new cf_options() { optionname = OptionKeys.FormsSSL.ToString(), optionvalue = useSSL ? "1" : "0" };
                _dbContext.cf_options.Add(eFormsSSLOption);
            }
            else
            {
                useSSLOption.optionvalue = useSSL ? "1" : "0";
            }
            _dbContext.SaveChanges();
        }

        public void SetIsLfdsSSL(bool IsLfdsSSL)
        {
            // Same literal-name upsert and commit as SetEFormsUseSSL, applied to IsLfdsSSL.
            var useSSLOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "IsLfdsSSL");
            if (useSSLOption == null)
            {
                cf_options option = new cf_options() { optionname = OptionKeys.IsLfdsSSL.ToString(), optionvalue = IsLfdsSSL ? "1" : "0" };
                _dbContext.cf_options.Add(option);
            }
            else
            {
                useSSLOption.optionvalue = IsLfdsSSL ? "1" : "0";
            }
            _dbContext.SaveChanges();
        }

        public void SetLFDSGroupAuthOption(bool groupAuthAllowAll)
        {
            // Stored as "1" or "0" through SetFormsOptions, which commits.
            this.SetFormsOptions(OptionKeys.LFDSGroupAuthAllowAll, (groupAuthAllowAll ? "1" : "0"));
        }

        public void SetLogPolicyThreshold(LogPolicy logPolicy)
        {
            // Stores the member name, which GetLogPolicyThreshold parses back. A value with no
            // named member gives a null name, which is stored and later reads as Debug.
            string policyName = Enum.GetName(typeof(LogPolicy), logPolicy);

            var opt = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "LogPolicyThreshold");

            if (opt == null)
            {
                cf_options logPolicyOption = new cf_options() { optionname = OptionKeys.LogPolicyThreshold.ToString(), optionvalue = policyName };
                _dbContext.cf_options.Add(logPolicyOption);
            }
            else
            {
                opt.optionvalue = policyName;
            }
            _dbContext.SaveChanges();
        }

        public void SetRATracing(bool RATracingEnabled)
        {
            // Stored as "1" or "0", to match the "1" check in GetRATracing.
            var opt = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "RATracing");

            if (opt == null)
            {
                cf_options RATracingOption = new cf_options() { optionname = OptionKeys.RATracing.ToString(), optionvalue = (RATracingEnabled ? "1" : "0") };
                _dbContext.cf_options.Add(RATracingOption);
            }
            else
            {
                opt.optionvalue = (RATracingEnabled ? "1" : "0");
            }
            _dbContext.SaveChanges();
        }

        public void SetRATracingPath(string RATracingPath)
        {
            // The path is stored exactly as given; GetRATracingPath turns a missing value into an
            // empty string.
            var opt = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "RATracingPath");

            if (opt == null)
            {
                cf_options RATracingPathOption = new cf_options() { optionname = OptionKeys.RATracingPath.ToString(), optionvalue = RATracingPath };
                _dbContext.cf_options.Add(RATracingPathOption);
            }
            else
            {
                opt.optionvalue = RATracingPath;
            }
            _dbContext.SaveChanges();
        }

        public void SetLastSyncAccountTime()
        {
            // UTC time in the invariant culture, with millisecond precision and a literal Z
            // suffix, in the shape yyyy-MM-ddTHH:mm:ss.fffZ. GetLastSyncAccountTimeUTC parses it
            // back as UTC.
            string syncTime = DateTime.UtcNow.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", CultureInfo.InvariantCulture);
            this.SetFormsOptions(OptionKeys.LastSyncAccountTimeUTC, syncTime);
        }

        public void SetWFHost(string wfHost)
        {
            // Same literal-name upsert and commit as SetEFormsHostName, applied to WFHost.
            var host = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "WFHost");
            if (host == null)
            {
                cf_options eWFHostOption = new cf_options() { optionname = OptionKeys.WFHost.ToString(), optionvalue = wfHost };
                _dbContext.cf_options.Add(eWFHostOption);
            }
            else
            {
                host.optionvalue = wfHost;
            }
            _dbContext.SaveChanges();
        }

        public void SetWFUseSSL(bool useSSL)
        {
            // Stores "1" or "0" for GetWFServerSSL to compare.
            var useSSLOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == "WFSSL");
            if (useSSLOption == null)
            {
                cf_options eWFSSLOption = new cf_options() { optionname = OptionKeys.WFSSL.ToString(), optionvalue = useSSL ? "1" : "0" };
                _dbContext.cf_options.Add(eWFSSLOption);
            }
            else
            {
                useSSLOption.optionvalue = useSSL ? "1" : "0";
            }
            _dbContext.SaveChanges();
        }

        public void SetUpgradeStep(int upgradeStep)
        {
            var optionKey = OptionKeys.UpgradeStep.ToString();
            var option = _dbContext.cf_options.FirstOrDefault(p => p.optionname == optionKey);
            if (option == null)
            {
                // The step is stored as its decimal text.
                cf_options eUpgradeOption = new cf_options() { optionname = optionKey, optionvalue = upgradeStep.ToString() };
                _dbContext.cf_options.Add(eUpgradeOption);
            }
            else
            {
                option.optionvalue = upgradeStep.ToString();
            }
            _dbContext.SaveChanges();
        }
        public string GetFullFormsServerUrl()
        {
            // Returned unchanged when FormsHost is missing or empty.
            var formsServerURL = "http://localhost/E-forms";
            var hostName = this.GetFormsOptions(OptionKeys.FormsHost);
            if (!string.IsNullOrEmpty(hostName))
            {
                //Forms SSL option been deprecated, but we need to read it for backwards compatibility
                var pFormsUseSSL = this.GetFormsOptions(OptionKeys.FormsSSL);
                // A missing or empty FormsSSL counts as "0", which selects http.
                if (string.IsNullOrEmpty(pFormsUseSSL))
                {
                    pFormsUseSSL = "0";
                }
                if (!hostName.StartsWith("http"))
                {
                    formsServerURL = string.Format("{0}://{1}", (pFormsUseSSL == "0" ? "http" : "https"), hostName);
                }
                else
                {
                    formsServerURL = hostName;
                }

            }
            return formsServerURL;
        }
        public string GetAnswersServerURL()
        {
            string ASURL;
            // Read once per process, because CachedValues is static and shared by every instance.
            // A missing option is cached as null and stays null until SetAnswersServerURL replaces
            // it.
            if (!CachedValues.ContainsKey("AnswersServerURL"))
            {
                ASURL = this.GetFormsOptions(OptionKeys.AnswerServerURL);
                CachedValues["AnswersServerURL"] = ASURL;
            }
            return (string)CachedValues["AnswersServerURL"];
        }
        public void SetAnswersServerURL(string ASURL)
        {
            var optionKey = OptionKeys.AnswerServerURL.ToString();
            var asOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == optionKey);
            if (asOption == null)
            {
                cf_options eASUrlOption = new cf_options() { optionname = optionKey, optionvalue = ASURL };
                _dbContext.cf_options.Add(eASUrlOption);
                // asOption now points to the new entity, so the cache update below works on both
                // paths.
                asOption = eASUrlOption;
            }
            else
            {
                asOption.optionvalue = ASURL;
            }
            // The shared cache is updated before SaveChanges, so GetAnswersServerURL returns the
            // new value without reading the database again.
            CachedValues["AnswersServerURL"] = asOption.optionvalue;
            _dbContext.SaveChanges();
        }
        public bool GetAnswersSSL()
        {
            // Caches the parsed bool rather than the string. A missing option is stored as "0" and
            // cached as false.
            if (!CachedValues.ContainsKey("AnswersSSL"))
            {
                var answersSSL = this.GetFormsOptions(OptionKeys.AnswerSSL, true, "0");
                CachedValues["AnswersSSL"] = answersSSL == "1";
            }
            return (bool)CachedValues["AnswersSSL"];
        }
        public void SetAnswersSSL(bool SSL)
        {
            var ASOption = SSL ? "1" : "0";
            // Cache and database are both set from the same flag.
            CachedValues["AnswersSSL"] = SSL;
            this.SetFormsOptions(OptionKeys.AnswerSSL, ASOption);
        }
        public string GetLFDSUserName()
        {
            // An empty string rather than null when missing; nothing is stored.
            return GetFormsOptions(OptionKeys.LFDSUserName, false, "");
        }
        public void SetLFDSUserName(string username)
        {
            this.SetFormsOptions(OptionKeys.LFDSUserName, username);
        }

        public string GetLFDSServer()
        {
            return GetFormsOptions(OptionKeys.LFDSServer, false, "");
        }

        public void SetLFDSServer(string server)
        {
            this.SetFormsOptions(OptionKeys.LFDSServer, server);
        }

        public string GetLFDSDb()
        {
            return GetFormsOptions(OptionKeys.LFDSDb, false, "");
        }

        public void SetLFDSDb(string db)
        {
            this.SetFormsOptions(OptionKeys.LFDSDb, db);
        }

        public bool IsLFDSOneTimeEnabled()
        {
            // Only "1" counts, and a missing row means not enabled.
            return GetFormsOptions(OptionKeys.LFDSOneTimeEnabled) == "1";
        }

        public void SetLFDSOneTimeEnabled()
        {
            // The flag is set to "1" only; no method here writes any other value.
            this.SetFormsOptions(OptionKeys.LFDSOneTimeEnabled, "1");
        }

        public bool IsLFDSMigrationAttempted()
        {
            // Only "1" counts, and a missing row means no attempt has been recorded.
            return GetFormsOptions(OptionKeys.LFDSMigrationAttempted) == "1";
        }

        public void SetLFDSMigrationAttempted()
        {
            this.SetFormsOptions(OptionKeys.LFDSMigrationAttempted, "1");
        }

        public string GetLFDSAdminSid()
        {
            // Null when no SID is stored.
            return GetFormsOptions(OptionKeys.LFDSAdminSid);
        }

        public void SetLFDSAdminSid(string sid)
        {
            this.SetFormsOptions(OptionKeys.LFDSAdminSid, sid);
        }

        public string GetAnonymousSessionTimeout()
        {
            // Returns the raw text, "1" when missing, without storing it; the caller parses it.
            return GetFormsOptions(OptionKeys.AnonymousSessionTimeout, false, "1");
        }

        public string GetInactivitySessionTimeout()
        {
            // Raw text, "4" when missing, not stored.
            return GetFormsOptions(OptionKeys.InactivitySessionTimeout, false, "4");
        }


        /// <summary>
        /// This method signifies whether of not the application is in LFDS choice mode
        /// In choice mode the user can chose between DB or LFDS authentication during login
        /// </summary>
        /// <returns></returns>
        public bool IsLFDSChoice()
        {
            // Constant: choice mode is always on, whatever is stored.
            return true;
        }

        /// <summary>
        /// Sets the boolean value as to whether to use a prediction server
        /// </summary>
        public void SetUsePredictionServer(bool usePredictionServer)
        {
            // Encoded as "1" or "0" and committed through SetFormsOptions.
            string predictionServer = (usePredictionServer) ? "1" : "0";
            this.SetFormsOptions(OptionKeys.UsePredictionServer, predictionServer);
        }

        /// <summary>
        /// Gets the boolean value as to whether to use a prediction server
        /// </summary>
        /// <returns></returns>
        public string GetUsePredictionServer()
        {
            // Returns the raw text, "0" when missing, and the caller compares it.
            return GetFormsOptions(OptionKeys.UsePredictionServer, false, "0");
        }

        public bool ArePredictionsEnabled()
        {
            var enablePrediction = this.GetFormsOptions(OptionKeys.EnablePrediction);
            // A missing option counts as enabled. Otherwise only a case-insensitive "true"
            // enables, so "false" or even "1" disables.
            return enablePrediction == null || enablePrediction.ToLower() == "true";
        }

        public int GetPredictionRefreshInterval()
        {
            var defaultIntervalMin = 3;
            int interval;
            // Minutes converted to ms. Missing, invalid or non-positive values give 3 minutes,
            // which is 180000 ms.
            if (!int.TryParse(this.GetFormsOptions(OptionKeys.PredictionRefreshIntervalMin), out interval) || interval <= 0)
            {
                return defaultIntervalMin * MS_PER_MINUTE;
            }

            return interval * MS_PER_MINUTE;
        }

        ///<summary>
        /// Sets the value of DateTimePrecision
        /// </summary>
        public void SetDateTimePrecision(DateTimePrecision dateTimePrecision)
        {
            // Format "D" stores the numeric value rather than the member name; the Enum.TryParse
            // in the getters accepts either form.
            var dbConvertedStr = dateTimePrecision.ToString("D");
            this.SetFormsOptions(OptionKeys.DateTimePrecision, dbConvertedStr);
        }

        /// <summary>
        /// Hold the precision value of the DateTimeRule
        /// </summary>
        public DateTimePrecision GetDateTimePrecision()
        {
            DateTimePrecision dateTimePrecision;
            // For a missing option, the name "Minutes" is parsed but not stored. A stored number
            // is accepted even if no member has that value, and unparsable text leaves the enum's
            // zero value.
            Enum.TryParse(this.GetFormsOptions(OptionKeys.DateTimePrecision, false, DateTimePrecision.Minutes.ToString()), out dateTimePrecision);

            return dateTimePrecision;
        }

        /// <summary>
        /// Hold the precision value of the monitor datetime
        /// </summary>
        public DateTimePrecision GetMonitorDateTimePrecision()
        {
            DateTimePrecision dateTimePrecision;
            // Same parsing as GetDateTimePrecision, with Seconds as the default that is not
            // stored.
            Enum.TryParse(this.GetFormsOptions(OptionKeys.MonitorDateTimePrecision, false, DateTimePrecision.Seconds.ToString()), out dateTimePrecision);

            return dateTimePrecision;
        }

        /// <summary>
        /// Remove the answers server URL
        /// </summary>
        public void UnsetAnswersServerURL()
        {
            // Blanks the value instead of deleting the row, and creates an empty row if none
            // exists.
            var optionKey = OptionKeys.AnswerServerURL.ToString();
            var asOption = _dbContext.cf_options.FirstOrDefault(p => p.optionname == optionKey);
            if (asOption == null)
            {
                cf_options eASUrlOption = new cf_options() { optionname = optionKey, optionvalue = "" };
                _dbContext.cf_options.Add(eASUrlOption);
            }
            else
            {
                asOption.optionvalue = "";
            }
            _dbContext.SaveChanges();
        }

        /// <summary>
        /// Get the number of concurrent asynchronous threads that are currently allowed
        /// </summary>
        /// <returns>
        /// If DB value never stored, 50 (which is then stored). If the stored value cannot be parsed to an int, 0.
        /// Otherwise, the integer returned from DB.
        /// </returns>
        public int GetAllowedAsyncThreads()
        {
            var defaultValue = 50;
            // The TryParse result is ignored, so the parsed or zero value is returned as-is.
            int.TryParse(this.GetFormsOptions(OptionKeys.AllowedLimitAsyncThreads, true, "50"), out defaultValue);

            return defaultValue;
        }

        public int GetThrottleInterval()
        {
            int defaultValue = 10;
            // These throttle getters store their literal defaults on the first read of a missing
            // option. Unparsable stored text gives 0, because TryParse assigns 0 when it fails.
            int.TryParse(this.GetFormsOptions(OptionKeys.ThrottleInterval, true, "10"), out defaultValue);
            return defaultValue;
        }

        public int GetThrottleThreshold()
        {
            int defaultValue = 50;
            int.TryParse(this.GetFormsOptions(OptionKeys.ThrottleThreshold, true, "50"), out defaultValue);
            return defaultValue;
        }

        public int GetThrottleMaxCount()
        {
            int defaultValue = 20;
            int.TryParse(this.GetFormsOptions(OptionKeys.ThrottleMaxCount, true, "20"), out defaultValue);
            return defaultValue;
        }


        public bool IsEmailPriorityFollowingUsertaskPriority(int? tenantId = null)
        {
            // Per-tenant only, with no global fallback; a null tenantId means the default tenant.
            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                tenantId = tenant == null ? 0 : tenant.tenant_id;
                // Any stored text other than "0" means the email priority follows the user task
                // priority.
                var o = tenant?.cf_options_by_tenant.Where(opt => opt.optionname == OptionKeys.EmailFollowUTPriority.ToString()).Select(opt => opt.optionvalue).FirstOrDefault();
                if (o != null)
                {
                    return !o.Equals("0") ? true : false;
                }
                // A missing row is added as "1" to the tenant's collection but not saved here; it
                // persists only if SaveChanges later runs on this context. With no tenant, nothing
                // is added and the result is still true.
                tenant?.cf_options_by_tenant.Add(new cf_options_by_tenant()
                {
                    optionname = OptionKeys.EmailFollowUTPriority.ToString(),
                    optionvalue = "1"
                });
                
                return true;
            }
        }

        /// <summary>
        /// Gets the aggregate notification settings
        /// Accepts an int tenantId as optional parameter
        /// </summary>
        /// <returns></returns>
        public AggregateMailNotificationConfig GetAggregateNotificationSettings(int? tenantId = null)
        {
            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                tenantId = tenant == null ? 0 : tenant.tenant_id;
                
                // The pattern match rejects null, so a missing row or a missing tenant falls
                // through to the built-in defaults.
                if (tenant?.cf_options_by_tenant.Where(o => o.optionname == OptionKeys.AggregateMailConfigXml.ToString()).Select(o => o.optionvalue).FirstOrDefault() is string value)
                { 
                    XmlSerializer serializer = new XmlSerializer(typeof(AggregateMailNotificationConfig));

                    // Default reader settings. The text must be the XmlSerializer form of
                    // AggregateMailNotificationConfig that SetAggregateNotificationSettings
                    // writes.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    using (StringReader textReader = new StringReader(value))
                    {
                        using (XmlReader reader = XmlReader.Create(textReader, settings))
                        {
                            return (AggregateMailNotificationConfig)serializer.Deserialize(reader);
                        }
                    }
                }
                // These defaults are returned but not stored, so the tenant still has no row until
                // the setter runs.
                return new AggregateMailNotificationConfig()
                {
                    IsEnabled = false,
                    TriggerTime = "08:00 AM",
                    Sunday = false,
                    Monday = true,
                    Tuesday = true,
                    Wednesday = true,
                    Thursday = true,
                    Friday = true,
                    Saturday = false
                };
            }
        }

        /// <summary>
        /// Sets the aggregate notification settings
        /// Accepts the AggregateMailNotificationConfig as config and optional parameter tenantId
        /// </summary>
        public void SetAggregateNotificationSettings(AggregateMailNotificationConfig config, int? tenantId = null)
        {
            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                // The tenant must resolve, because its option collection is used directly.
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                var aggregateMailOption = tenant.cf_options_by_tenant.FirstOrDefault(o => o.optionname == OptionKeys.AggregateMailConfigXml.ToString());
                
                XmlSerializer serializer = new XmlSerializer(typeof(AggregateMailNotificationConfig));
                XmlWriterSettings settings = new XmlWriterSettings();
                // UTF-16 little-endian without a byte order mark, no indentation, and the XML
                // declaration kept.
                settings.Encoding = new UnicodeEncoding(false, false);
                settings.Indent = false;
                settings.OmitXmlDeclaration = false;

                using (StringWriter textWriter = new StringWriter())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, settings))
                    {
                        serializer.Serialize(xmlWriter, config);
                        var xmlString = textWriter.ToString();
                        // Upsert on the tenant's collection. Nothing is saved here; a later
                        // SaveChanges on this context persists it.
                        if (aggregateMailOption == null)
                        {
                            tenant.cf_options_by_tenant.Add(new cf_options_by_tenant()
                            {
                                optionname = OptionKeys.AggregateMailConfigXml.ToString(),
                                optionvalue = xmlString
                            });
                        }
                        else
                        {
                            aggregateMailOption.optionvalue = xmlString;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the settings of an existing payment gateway.
        /// </summary>
        public void SetPaymentGateway(int id, string name, string merchantId, string privateKey, string publicKey, string apiLoginKey, string transactionKey,
                                      PaymentCurrency currency, short isSandbox, short optCardCode, short optZipCode, short optFullName, short optBillingCompany,
                                      short optBillingAddress, short optBillingCity, short optBillingState, short optBillingCountry,
                                      short optBillingPhone, short optBillingFax, short optBillingEmail, short optBillingCustomerId, int? tenantId = null)
        {
            cf_tenants tenant;
                using (var tenantRepo = new TenantRepository(_dbContext))
                {
                    tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                    // Takes the gateway with this id that belongs to the resolved tenant; the
                    // result is used without a null check, so the gateway must exist. Edits are
                    // tracked, not saved.
                    payment_gateway paymentSettingOption = tenant.payment_gateway.FirstOrDefault(ps => ps.id == id && ps.tenant_id == tenant.tenant_id);
                    paymentSettingOption.merchant_id = merchantId;
                    paymentSettingOption.private_key = privateKey;
                    paymentSettingOption.public_key = publicKey;
                    paymentSettingOption.api_login_key = apiLoginKey;
                    paymentSettingOption.transaction_key = transactionKey;
                    paymentSettingOption.currency = currency;
                    paymentSettingOption.is_sandbox = isSandbox;
                    paymentSettingOption.opt_card_code = optCardCode;
                    paymentSettingOption.opt_zip_code = optZipCode;
                    paymentSettingOption.opt_full_name = optFullName;
                    paymentSettingOption.opt_b_company = optBillingCompany;
                    paymentSettingOption.opt_b_address = optBillingAddress;
                    paymentSettingOption.opt_b_city = optBillingCity;
                    paymentSettingOption.opt_b_state = optBillingState;
                    paymentSettingOption.opt_b_country = optBillingCountry;
                    paymentSettingOption.opt_b_phone = optBillingPhone;
                    paymentSettingOption.opt_b_fax = optBillingFax;
                    paymentSettingOption.opt_b_email = optBillingEmail;
                    paymentSettingOption.opt_b_customer_id = optBillingCustomerId;
                    paymentSettingOption.name = name;
                
                }
        }
        public void CreatePaymentGateway(payment_gateway newPaymentGateway, string name, PaymentGateway paymentGatewayType,
                                      string merchantId, string privateKey, string publicKey, string apiLoginKey, string transactionKey,
                                      PaymentCurrency currency, short isSandbox, short optCardCode, short optZipCode, short optFullName, 
                                      short optBillingCompany, short optBillingAddress, short optBillingCity, short optBillingState, 
                                      short optBillingCountry, short optBillingPhone, short optBillingFax, short optBillingEmail, 
                                      short optBillingCustomerId, int? tenantId = null)
        {
            // Fills the caller's instance field by field; the tenant must resolve, because the
            // gateway is added to its collection.
            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                newPaymentGateway.tenant_id = tenantId == null ? 0 : tenantId.Value;
                newPaymentGateway.gateway_type = paymentGatewayType;
                newPaymentGateway.merchant_id = merchantId;
                newPaymentGateway.private_key = privateKey;
                newPaymentGateway.public_key = publicKey;
                newPaymentGateway.api_login_key = apiLoginKey;
                newPaymentGateway.transaction_key = transactionKey;
                newPaymentGateway.currency = currency;
                newPaymentGateway.is_sandbox = isSandbox;
                newPaymentGateway.opt_card_code = optCardCode;
                newPaymentGateway.opt_zip_code = optZipCode;
                newPaymentGateway.opt_full_name = optFullName;
                newPaymentGateway.opt_b_company = optBillingCompany;
                newPaymentGateway.opt_b_address = optBillingAddress;
                newPaymentGateway.opt_b_city = optBillingCity;
                newPaymentGateway.opt_b_state = optBillingState;
                newPaymentGateway.opt_b_country = optBillingCountry;
                newPaymentGateway.opt_b_phone = optBillingPhone;
                newPaymentGateway.opt_b_fax = optBillingFax;
                newPaymentGateway.opt_b_email = optBillingEmail;
                newPaymentGateway.opt_b_customer_id = optBillingCustomerId;
                newPaymentGateway.name = name;
                newPaymentGateway.is_deleted = false;
                // Adding to the tenant's collection stages the insert for a later SaveChanges on
                // this context.
                tenant.payment_gateway.Add(newPaymentGateway);
            }
        }
        public payment_gateway GetPaymentGateway( int id , int? tenantId = null)
        {
            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                tenantId = tenant == null ? 0 : tenant.tenant_id;
                // Soft-deleted gateways are excluded, so a deleted id looks the same as a missing
                // one.
                var paymentSettings = tenant?.payment_gateway.FirstOrDefault(ps=>ps.tenant_id== tenantId && ps.id == id && !ps.is_deleted);

                if (paymentSettings != null)
                    return paymentSettings;
                // For a missing or deleted id, an unsaved blank gateway is returned. It keeps the
                // requested id, uses the AuthorizeNet type and US currency, and has empty
                // credentials with every option flag at 0.
                return new payment_gateway()
                {
                    id=id,
                    name = "",
                    merchant_id = "",
                    currency = PaymentCurrency.US,
                    private_key = "",
                    public_key = "",
                    gateway_type = PaymentGateway.AuthorizeNet,
                    is_sandbox =(short)0,
                    api_login_key = "",
                    transaction_key = "",
                    opt_card_code = (short)0,
                    opt_zip_code = (short)0,
                    opt_full_name = (short)0,
                    opt_b_company = (short)0,
                    opt_b_address = (short)0,
                    opt_b_city = (short)0,
                    opt_b_state = (short)0,
                    opt_b_country = (short)0,
                    opt_b_phone = (short)0,
                    opt_b_fax = (short)0,
                    opt_b_email = (short)0,
                    opt_b_customer_id = (short)0
                };
            }
        }
        public IEnumerable<payment_gateway> GetPaymentGateways(int? tenantId = null)
        {
            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                tenantId = tenant == null ? 0 : tenant.tenant_id;
                // ToList runs the filter now and returns a separate list; with no tenant, an empty
                // list is returned instead of null.
                var paymentSettings = tenant?.payment_gateway.Where(ps => ps.tenant_id == tenantId && !ps.is_deleted).ToList();

                if (paymentSettings != null)
                    return paymentSettings;
                return new List<payment_gateway>();
            }
        }
        public void DeletePaymentGateway(int id, int? tenantId = null)
        {

            using (var tenantRepo = new TenantRepository(_dbContext))
            {
                var tenant = tenantId == null ? tenantRepo.GetDefaultTenant() : tenantRepo.GetTenant(tenantId.Value);
                tenantId = tenant == null ? 0 : tenant.tenant_id;
                // SingleOrDefault throws InvalidOperationException if two gateways of this tenant
                // share the id; gateways already deleted still match.
                var paymentGarewayOption = tenant?.payment_gateway.SingleOrDefault(ps => ps.tenant_id == tenantId && ps.id == id);

                if (paymentGarewayOption != null)
                {
                    // Soft delete: the row stays, is_deleted hides it from GetPaymentGateway and
                    // GetPaymentGateways, and its credential fields are blanked. Nothing is saved
                    // here.
                    paymentGarewayOption.is_deleted = true;
                    paymentGarewayOption.merchant_id = "";
                    paymentGarewayOption.private_key = "";
                    paymentGarewayOption.public_key = "";
                    paymentGarewayOption.api_login_key = "";
                    paymentGarewayOption.transaction_key = "";

              
                }
            }
        }
        public cf_templates GetTerminationNotificationTemplate()
        {
            // First template of the Terminated type. When none is stored, an unsaved default is
            // built from localized resources, with the message wrapped in a paragraph element.
            var template = _dbContext.cf_templates.FirstOrDefault(temp => temp.templates_type == (int)EmailTemplateType.Terminated);
            if (template != null)
            {
                return template;
            }
            return new cf_templates
            {
                templates_type = (int)EmailTemplateType.Terminated,
                subject = Resources.STR_DEF_EMAIL_TERMINOTI,
                body = "<p>" + Resources.STR_DEF_EMAIL_TERMINOTI_MSG + "</p>"
            };
        }

        public cf_templates GetSuspendNotificationTemplate()
        {
            // Same fallback scheme as the termination template, for the Suspended type.
            var template = _dbContext.cf_templates.FirstOrDefault(temp => temp.templates_type == (int)EmailTemplateType.Suspended);
            if (template != null)
            {
                return template;
            }
            return new cf_templates
            {
                templates_type = (int)EmailTemplateType.Suspended,
                subject = Resources.STR_DEF_EMAIL_SUSPEND,
                body = "<p>" + Resources.STR_DEF_EMAIL_SUSPEND_MSG + "</p>"
            };
        }

        public int GetProcessLoopThreshold()
        {
            var defaultValue = 50;
            // A missing option is stored as "50"; unparsable text gives 0.
            int.TryParse(this.GetFormsOptions(OptionKeys.ProcessLoopThreshold, true, "50"), out defaultValue);

            return defaultValue;
        }

        public bool GetAsyncSessionStorageCache()
        {
            // A missing option is stored as "1" (on), and only "1" reads as true.
            return this.GetFormsOptionsMemoize(OptionKeys.AsyncSessionStorageCache, true, "1") == "1";
        }

        public string GetFormsServerTimeZone(string formsServDefTz)
        {
            // The caller's default is stored on the first read, so later calls with a different
            // default get the stored value.
            return this.GetFormsOptions(OptionKeys.FormsServerTimeZone, true, formsServDefTz);
        }

        public string GetFormsServerForEmail()
        {
            // FormsServerForEmail is preferred, with FormsHost used when it is empty; both default
            // to empty and nothing is stored.
            string url = this.GetFormsOptionsMemoize(OptionKeys.FormsServerForEmail, false, "");
            if (string.IsNullOrEmpty(url))
                url = this.GetFormsOptionsMemoize(OptionKeys.FormsHost, false, "");

            // Trailing slashes are removed and the whole URL is lower-cased, so "Host/" becomes
            // "host".
            url = url.TrimEnd('/').ToLower();

            return url;
        }

        public bool GetAutoRetryExcludeWorkFlow()
        {
            bool exlcudeWorkFlow = false;
            // The default "true" is stored when missing. bool.TryParse accepts true or false in
            // any letter case, and anything else gives false.
            bool.TryParse(this.GetFormsOptions(OptionKeys.AutoRetryExcludeWorkFlow, true, "true"), out exlcudeWorkFlow);
            return exlcudeWorkFlow;
        }

        public bool GetLogNotifErrors()
        {
            return this.GetFormsOptionsMemoize(OptionKeys.LoggingNotificationErrors, true, "0") == "1";
        }

        public bool validateNonReadonlyDropdown()
        {
            // No default: a missing option reads as off.
            return GetFormsOptionsMemoize(OptionKeys.NonReadonlyDropdownValidation) == "1";
        }

        /***** Retention *****/
        public bool GetInstanceDataRetentionEnabled()
        {
            bool enabled = false;
            // A missing option reads as false and is not stored; the same holds for the other
            // retention-enabled flags.
            bool.TryParse(this.GetFormsOptions(OptionKeys.InstanceRetentionEnabled), out enabled);
            return enabled;
        }
        public int GetInstanceDataRetentionDays()
        {
            // A missing option is stored as "0"; int.Parse throws FormatException on non-numeric
            // stored text.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.InstanceRetentionDays, true, "0"));
        }
        public bool GetInstanceStatsRetentionEnabled()
        {
            bool enabled = false;
            bool.TryParse(this.GetFormsOptions(OptionKeys.InstanceStatsRetentionEnabled), out enabled);
            return enabled;
        }
        public int GetInstanceStatsRetentionDays()
        {
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.InstanceStatsRetentionDays, true, "0"));
        }
        public TimeSpan GetDataRetentionScheduledTime()
        {
            TimeSpan output = new TimeSpan(0, 0, 0);
            // The option is read twice, once for the emptiness check and once to parse. Text like
            // "02:30" gives 2 h 30 min. Missing, empty or unparsable text gives zero (midnight),
            // since TryParse leaves TimeSpan.Zero on failure.
            if(!String.IsNullOrEmpty(this.GetFormsOptions(OptionKeys.DataRetentionTime)) && TimeSpan.TryParse(this.GetFormsOptions(OptionKeys.DataRetentionTime), out output))
            {
                return output;
            }
            else
            {
                return output;
            }
        }
        /// <summary>
        /// Gets the end to the period which the data retention should run.
        /// </summary>
        /// <returns></returns>
        public TimeSpan GetDataRetentionScheduledEndTime()
        {
            TimeSpan output = new TimeSpan(0, 0, 0);
            // Same parsing and zero fallback as the start time.
            if (!String.IsNullOrEmpty(this.GetFormsOptions(OptionKeys.DataRetentionTimeEnd)) && TimeSpan.TryParse(this.GetFormsOptions(OptionKeys.DataRetentionTimeEnd), out output))
            {
                return output;
            }
            else
            {
                return output;
            }
        }
        /// <summary>
        /// Gets whether there should be an end to the time period to which the data retention should run.
        /// </summary>
        public bool GetDataRetentionScheduledEndTimeEnabled()
        {
            bool enabled = false;
            // A missing option reads as false and nothing is stored.
            bool.TryParse(this.GetFormsOptions(OptionKeys.DataRetentionTimeEndEnabled), out enabled);
            return enabled;
        }

        public bool GetAttachmentRetentionEnabled()
        {
            bool enabled = false;
            bool.TryParse(this.GetFormsOptions(OptionKeys.AttachmentRetentionEnabled), out enabled);
            return enabled;
        }
        public int GetAttachmentRetentionDays()
        {
            // A missing option is stored as "0"; non-numeric text throws.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.AttachmentRetentionDays, true, "0"));
        }
        public int GetAttachmentRetentionLimits()
        {
            // "1000" is stored when missing; non-numeric text throws.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.AttachmentRetentionLimits, true, "1000"));
        }
        public void SetTimeoutInMinutes(int time)
        {
            // Stored in minutes; 0 means no timeout for the helpers below.
            this.SetFormsOptions(OptionKeys.Timeout, time.ToString());
        }
        public int GetTimeoutInMinutes(bool SaveDefault = false)
        {
            // SaveDefault decides whether a missing option is stored as "0". int.Parse throws on
            // non-numeric text.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.Timeout, SaveDefault, "0"));
        }

        public int GetRemainingTimeoutInSeconds(DateTime lastActivity)
        {
            int timeout = this.GetTimeoutInMinutes();
            // A zero timeout means no timeout, reported as int.MaxValue seconds.
            if (timeout == 0) return int.MaxValue;

            // lastActivity is compared with DateTime.UtcNow, so it must be in UTC. Example: a
            // 20-minute timeout with the last activity 15 minutes ago gives about 300. Past expiry
            // the result is negative. The cast drops the fraction toward zero.
            double timeLeft = lastActivity.AddMinutes(timeout).Subtract(DateTime.UtcNow).TotalSeconds;
            return (int)timeLeft;
        }

        public DateTime GetSessionExpiredStampedTime(DateTime lastActivity)
        {
            int timeout = this.GetTimeoutInMinutes();
            // A zero timeout never expires, so DateTime.MaxValue is returned.
            if (timeout == 0) return DateTime.MaxValue;
            return lastActivity.AddMinutes(timeout);
        }

        public void SetTimeoutWarningInMinutes(int time)
        {
            this.SetFormsOptions(OptionKeys.TimeoutWarning, time.ToString());
        }
        public int GetTimeoutWarningInMinutes()
        {
            // Warning lead time in minutes: "2" is stored when missing, and non-numeric text
            // throws.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.TimeoutWarning, true, "2"));
        }
        public void SetTimeoutAutoSaveDraft(bool timeOutAutoDraft)
        {
            // Stored as lower-case "true" or "false", which the getter's bool.TryParse reads back.
            this.SetFormsOptions(OptionKeys.TimeoutAutoDraft, (timeOutAutoDraft) ? "true" : "false");
        }
        public bool GetTimeoutAutoSaveDraft()
        {
            bool enabled = false;
            // A missing option reads as false and nothing is stored.
            bool.TryParse(this.GetFormsOptions(OptionKeys.TimeoutAutoDraft), out enabled);
            return enabled;
        }

        public int GetInstanceRetentionLimits()
        {
            // "5000" is stored when missing; non-numeric text throws.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.InstanceRetentionLimits, true, "5000"));
        }

        public string GetUniqueDatabaseId()
        {
            // A new GUID is made as the default on every call but stored only when the option is
            // missing. The first read fixes the id, and later reads return the stored one.
            return this.GetFormsOptionsMemoize(OptionKeys.UniqueDatabaseId, true, Guid.NewGuid().ToString());
        }

        public bool GetGlobalInstanceStatsRetentionLocked()
        {
            bool enabled = false;
            // These lock flags read as false when missing and nothing is stored.
            bool.TryParse(this.GetFormsOptions(OptionKeys.GlobalInstanceStatsRetentionLocked), out enabled);
            return enabled;
        }

        public bool GetGlobalInstanceDataRetentionLocked()
        {
            bool enabled = false;
            bool.TryParse(this.GetFormsOptions(OptionKeys.GlobalInstanceDataRetentionLocked), out enabled);
            return enabled;
        }

        public bool GetGlobalFileRetentionLocked()
        {
            bool enabled = false;
            bool.TryParse(this.GetFormsOptions(OptionKeys.GlobalFileRetentionLocked), out enabled);
            return enabled;
        }

        /***** LDAP Migration *****/
        public LdapMigrationStatus GetLdapMigrationStatus()
        {
            // The stored integer is cast to the enum without a range check. A missing option is
            // stored as "1", and non-numeric text throws.
            return (LdapMigrationStatus)int.Parse(this.GetFormsOptionsMemoize(OptionKeys.LdapMigrationStatus, true, "1"));
        }
        public void SetLdapMigrationStatus(LdapMigrationStatus status)
        {
            // Stored as the numeric value, the form the getter parses.
            this.SetFormsOptions(OptionKeys.LdapMigrationStatus, ((int)status).ToString());
        }
        public bool GetRetainADSids()
        {
            // "0" is stored when missing, and only "1" reads as true.
            return this.GetFormsOptionsMemoize(OptionKeys.RetainADSids, true, "0") == "1";
        }
        public void SetRetainADSids(bool retainADSids)
        {
            // Encoded as "1" or "0", to match the getter.
            this.SetFormsOptions(OptionKeys.RetainADSids, (retainADSids) ? "1" : "0");
        }

        /***** Anonymous Draft Lockout *****/
        public bool GetDraftLockoutEnabled()
        {
            bool output;
            // A missing option is stored as "True"; unparsable stored text also gives true.
            if (bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DraftLockoutEnabled, true, bool.TrueString), out output))
            {
                return output;
            }
            else
            {
                return true;
            }
        }
        public void SetDraftLockoutEnabled(bool value)
        {
            // bool.ToString gives "True" or "False", which bool.TryParse reads back.
            this.SetFormsOptions(OptionKeys.DraftLockoutEnabled, value.ToString());
        }
        public int GetDraftMaxFailureAttempt()
        {
            int output;
            // A missing option is stored as "5"; stored text that is not an integer gives 3.
            if (int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DraftMaxFailureAttempt, true, "5"), out output))
            {
                return output;
            }
            else
            {
                return 3;
            }
        }
        public void SetDraftMaxFailureAttempt(int value)
        {
            this.SetFormsOptions(OptionKeys.DraftMaxFailureAttempt, value.ToString());
        }
        public int GetDraftLockedInSecond()
        {
            int output;
            // Lockout length in seconds: "600", which is 10 minutes, is stored when missing, and
            // non-integer text falls back to 1800.
            if (int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DraftLockedInSecond, true, "600"), out output))
            {
                return output;
            }
            else
            {
                return 1800; //30 min
            }
        }
        public void SetDraftLockedInSecond(int value)
        {
            this.SetFormsOptions(OptionKeys.DraftLockedInSecond, value.ToString());
        }

        public bool GetDisableInboxExpensiveSearch()
        {
            bool output;
            // The default "True" is stored when missing; unparsable text gives true.
            if (bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DisableInboxExpensiveSearch, true, bool.TrueString), out output))
            {
                return output;
            }
            else
            {
                return true;
            }
        }

        public void SetDisableInboxExpensiveSearch(bool value)
        {
            this.SetFormsOptions(OptionKeys.DisableInboxExpensiveSearch, value.ToString());
        }

        public bool GetDisableMonitorExpensiveSearch()
        {
            bool output;
            // A missing option is stored as "False"; unparsable stored text gives true.
            if (bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DisableMonitorExpensiveSearch, true, bool.FalseString), out output))
            {
                return output;
            }
            else
            {
                return true;
            }
        }

        public void SetDisableMonitorExpensiveSearch(bool value)
        {
            this.SetFormsOptions(OptionKeys.DisableMonitorExpensiveSearch, value.ToString());
        }

        public bool GetDisableMonitorReportVariableSearch()
        {
            bool output;
            // False when missing (stored as "False") or unparsable; true only when the text parses
            // as true.
            return bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DisableMonitorReportVariableSearch, true, bool.FalseString), out output) && output;
        }

        /// <summary>
        /// The Forms host that email links use instead of FormsHost; empty when none is set.
        /// </summary>
        public string GetFormsHostEmailOverride()
        {
            return this.GetFormsOptionsMemoize(OptionKeys.FormsHostEmailOverride, true, "");
        }

        public int GetActionHistoryLimitInEmail()
        {
            int limit;
            // "10" is stored when missing, and non-integer text also gives 10.
            return int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.ActionHistoryLimitInEmail, true, "10"), out limit) ? limit : 10;
        }

        public bool GetDatabaseQueryLoggingEnabled()
        {
            bool output;
            // Off unless the stored text parses as true; the default "False" is stored when
            // missing.
            return bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DatabaseQueryLoggingEnabled, true, bool.FalseString), out output) && output;
        }

        public int GetDatabaseQueryLoggingThreshold()
        {
            int threshold;
            // "5000" is stored when missing, and unparsable text also gives 5000.
            return int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.DatabaseQueryLoggingThreshold, true, "5000"), out threshold) ? threshold : 5000;
        }

        public bool GetLegacyRoutingErrorCleared()
        {
            bool output;
            // A missing option is stored as "False"; unparsable text reads as false.
            if (bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.LegacyRoutingErrorCleared, true, bool.FalseString), out output))
            {
                return output;
            }
            else
            {
                return false;
            }
        }

        public void SetLegacyRoutingErrorCleared(bool value)
        {
            this.SetFormsOptions(OptionKeys.LegacyRoutingErrorCleared, value.ToString());
        }

        public int GetPublicUserDownloadTimeoutInMinutes()
        {
            int output;
            // Reads the PublicUserSessionTimeout option: "5" is stored when missing, and 5 is
            // returned for unparsable text.
            if (int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.PublicUserSessionTimeout, true, "5"), out output))
            {
                return output;
            }
            else
            {
                return 5;
            }
        }

        public bool GetPublicUserDownloadEnabled()
        {
            var enablePublicUserDownload = this.GetFormsOptionsMemoize(OptionKeys.PublicUserDownloadEnabled, true, "false");
            // Only a case-insensitive "true" enables it; "false" is stored when missing.
            return enablePublicUserDownload != null && enablePublicUserDownload.ToLower() == "true";
        }

        public bool GetFileExtensionBlockingEnabled()
        {

            bool output;
            // Blocking is on by default: "True" is stored when missing, and unparsable text reads
            // as true.
            if (bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.FileExtensionBlockingEnabled, true, bool.TrueString), out output))
            {
                return output;
            }
            else
            {
                return true;
            }
        }

        public void SetFileExtensionBlockingEnabled(bool value)
        {
            this.SetFormsOptions(OptionKeys.FileExtensionBlockingEnabled, value.ToString());
        }

        public string GetFileExtensionBlockingValue()
        {
            // Comma-and-space separated list, stored on the first read when the option is missing.
            string defaultOutput = "ac, action, ade, adp, apk, app, application, aru, as, asp, aspx, asx, awk, bas, bat, bin, btm, cer, chm, class, cmd, cnt, com, command, cpl, crt, csh, der, diagcab, dll, docm, dotm, drv, ear, exe, fxp, gadget, grp, gzquar, hlp, hpj, hta, htc, iim, inf, ins, inx, ipa, isp, isu, its, jar, jnlp, job, js, jse, jsx, ksh, lnk, lo, ls, lua, mad, maf, mag, mam, maq, mar, mas, mat, mau, mav, maw, mcf, mda, mdb, mde, mdt, mdw, mdz, msc, msh, msh1, msh1xml, msh2, msh2xml, mshxml, msi, msp, mst, msu, mxe, nexe, obs, ocx, ops, osd, osx, otm, out, ozd, paf, pcd, pf, pif, plg, plx, potm, ppam, ppsm, pptm, prf, prg, printerexport, ps1, ps1xml, ps2, ps2xml, psc1, psc2, psd1, psd2, psdm1, pst, pvd, py, pyc, pyo, pyz, pyzw, rb, reg, rgs, run, sca, scb, scf, scr, script, sct, shb, shs, sldm, theme, tlb, tmp, u3p, udf, url, vb, vbe, vbp, vbs, vbscript, vhd, vhdx, vsmacros, vsw, webpnp, website, wiz, wmf, workflow, wpk, wpm, ws, wsc, wsf, wsh, xap, xbap, xlam, xll, xlm, xlsm, xltm, xnk, zix";
            return this.GetFormsOptionsMemoize(OptionKeys.FileExtensionBlockingValue, true, defaultOutput);
        }

        public void SetFileExtensionBlockingValue(string value)
        {
            this.SetFormsOptions(OptionKeys.FileExtensionBlockingValue, value);
        }

        public string GetFileExtensionAllowingValue()
        {
            var Output = string.Empty;  
            // An empty allow list is stored when the option is missing.
            return this.GetFormsOptionsMemoize(OptionKeys.FileExtensionAllowingValue, true, Output);
        }
        public void SetFileExtensionAllowingValue(string value)
        {
            this.SetFormsOptions(OptionKeys.FileExtensionAllowingValue, value);
        }

        public string GetFileExtensionBlockingList()
        {
            // In blocking mode, line breaks become commas and backslashes are dropped, so
            // "exe\r\nbat" becomes "exe,bat"; spaces are kept as stored. With blocking disabled,
            // an empty string is returned.
            return this.GetFileExtensionBlockingEnabled() ? this.GetFileExtensionBlockingValue().Replace("\r\n", ",").Replace("\n", ",").Replace("\\", "") : string.Empty;  
        }

        public string GetFileExtensionAllowingList()
        {
            // The allow list is returned only while blocking is disabled, so at most one of the
            // two lists is non-empty at a time.
            return this.GetFileExtensionBlockingEnabled() ? string.Empty : this.GetFileExtensionAllowingValue().Replace("\r\n", ",").Replace("\n", ",").Replace("\\", "");
        }

        public bool GetUnreferencedFileRetentionEnabled()
        {
            var value = false;
            // The default "True" is stored when missing, and unparsable text gives false.
            bool.TryParse(this.GetFormsOptions(OptionKeys.UnreferencedFileRetentionEnabled, true, bool.TrueString), out value);
            return value;
        }

        public int GetUnreferencedFileRetentionDays()
        {
            var value = 0;
            // "7" is stored when missing; unparsable text gives 0.
            int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.UnreferencedFileRetentionDays, true, "7"), out value);
            return value;
        }

        public int GetUnreferencedAttachmentRetentionLimits()
        {
            // This getter and the two below store "5000" when the option is missing; int.Parse
            // throws on non-numeric text.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.UnreferencedAttachmentRetentionLimits, true, "5000"));
        }

        public int GetReferencedFileRetentionTotalLimit()
        {
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.ReferencedFileRetentionTotalLimit, true, "5000"));
        }

        public int GetInstanceRetentionTotalLimit()
        {
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.InstanceRetentionTotalLimit, true, "5000"));
        }

        public int GetTimerThrottleMaxCount()
        {
            var output = 10;
            // Only this timer-throttle value is stored when missing. The delay settings below pass
            // AddIfNull false and return their defaults without storing them.
            int.TryParse(this.GetFormsOptions(OptionKeys.TimerThrottleMaxCount, true, "10"), out output);
            return output;

        }

        public int GetTimerThrottleDelayMin()
        {
            var output = 60;
            // 60 when missing; unparsable text gives 0.
            int.TryParse(this.GetFormsOptions(OptionKeys.TimerThrottleDelayMin, false, "60"), out output);
            return output;
        }

        public int GetTimerThrottleDelayMax()
        {
            var output = 600;
            // 600 when missing; unparsable text gives 0.
            int.TryParse(this.GetFormsOptions(OptionKeys.TimerThrottleDelayMax, false, "600"), out output);
            return output;
        }

        public int GetTimerThrottleDelayMaxFactor()
        {
            var output = 16;
            // A missing option gives 10 from the default text; unparsable text gives 0.
            int.TryParse(this.GetFormsOptions(OptionKeys.TimerThrottleDelayMaxFactor, false, "10"), out output);
            return output;
        }


        public int GetTimerThrottleTriggerLimitPerFiveSecond()
        {
            var output = 100;
            // 100 when missing; unparsable text gives 0.
            int.TryParse(this.GetFormsOptions(OptionKeys.TimerThrottleTriggerLimitPerFiveSecond, false, "100"), out output);
            return output;
        }

        public bool GetAnonymousDraftsRetentionEnabled()
        {
            bool enabled = false;
            // "false" is stored when missing; unparsable text reads as false.
            bool.TryParse(this.GetFormsOptions(OptionKeys.AnonymousDraftsRetentionEnabled, true, "false"), out enabled);
            return enabled;
        }

        public int GetAnonymousDraftsRetentionDays()
        {
            var value = 0;
            // "0" is stored when missing; unparsable text also gives 0.
            int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.AnonymousDraftsRetentionDays, true, "0"), out value);
            return value;
        }
        public bool GetAuthenticatedDraftsRetentionEnabled()
        {
            bool enabled = false;
            // Same rule as the anonymous-draft flag: "false" is stored when missing.
            bool.TryParse(this.GetFormsOptions(OptionKeys.AuthenticatedDraftsRetentionEnabled, true, "false"), out enabled);
            return enabled;
        }

        public int GetAuthenticatedDraftsRetentionDays()
        {
            var value = 0;
            // "0" is stored when missing; unparsable text gives 0.
            int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.AuthenticatedDraftsRetentionDays, true, "0"), out value);
            return value;
        }

        public int GetWorkflowCallbackThrottleMaxCount()
        {
            // "10" is stored when missing; non-numeric text throws.
            return int.Parse(this.GetFormsOptionsMemoize(OptionKeys.WorkflowCallbackThrottleMaxCount, true, "10"));
        }

        public int GetFileMaxSize()
        {
            var size = 250;
            // "250" is stored when missing; unparsable text gives 0.
            int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.FileMaxSize, true, "250"), out size);
            return size;
        }

        public void SetFileMaxSize(int value)
        {
            this.SetFormsOptions(OptionKeys.FileMaxSize, value.ToString());
        }

        public int GetSMTPClientMaxAttachmentSizePerMail()
        {
            var size = 250;
            // Same rule as GetFileMaxSize: "250" is stored when missing, and unparsable text gives
            // 0.
            int.TryParse(this.GetFormsOptionsMemoize(OptionKeys.SMTPClientMaxAttachmentSizePerMail, true, "250"), out size);
            return size;
        }

        public string GetPuppeteerExecutablePathValue()
        {
            // Null when not configured; nothing is stored.
            return this.GetFormsOptions(OptionKeys.PuppeteerExecutablePath);
        }

        public bool GetEnableAntiForgery()
        {
            // No default: missing or unparsable text reads as false.
            bool.TryParse(this.GetFormsOptionsMemoize(OptionKeys.EnableAntiForgery), out bool enableAntiForgery);
            return enableAntiForgery;
        }

        public void SetEnableAntiForgery(bool value)
        {
            // Lower-case "true" or "false", which the getter's bool.TryParse reads.
            this.SetFormsOptions(OptionKeys.EnableAntiForgery, value ? "true" : "false");
        }

        public bool GetEmailApprovalEnabled()
        {
            // The default "true" is stored when missing; unparsable text gives false.
            bool.TryParse(this.GetFormsOptions(OptionKeys.EnableEmailApproval, true, "true"), out bool retVal);
            return retVal;
        }

        public EmailApprovalSetting GetEmailApprovalSetting()
        {
            // The stored integer is cast to the enum without a range check. "1" is stored when
            // missing, and non-numeric text throws.
            return (EmailApprovalSetting)int.Parse(this.GetFormsOptionsMemoize(OptionKeys.EmailApprovalSetting, true, "1"));
        }

        public void SetFormsAuditingEnabled(bool FormsAuditingEnabled)
        {
            this.SetFormsOptions(OptionKeys.IsFormsAuditingEnabled, (FormsAuditingEnabled) ? "true":"false");
        }
        public bool GetFormsAuditingEnabled()
        {
            // The default "false" is stored when missing.
            bool.TryParse(this.GetFormsOptions(OptionKeys.IsFormsAuditingEnabled, true, "false"), out bool retVal);
            return retVal;
        }

        public void SetAuditTrailURL(string auditTrailURL)
        {
            this.SetFormsOptions(OptionKeys.AuditTrailURL, auditTrailURL);
        }
        public string GetAuditTrailURL()
        {
            // Null when not configured.
            return this.GetFormsOptions(OptionKeys.AuditTrailURL);
        }
        public void SetEventTypeSettings(EventTypeSettings eventTypeSettings)
        {
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // Raises JavaScriptSerializer's length cap to int.MaxValue, so large settings are not
            // rejected when serialized.
            serializer.MaxJsonLength = int.MaxValue;
            this.SetFormsOptions(OptionKeys.EventTypeSettings, serializer.Serialize(eventTypeSettings));
        }
        
        public EventTypeSettings GetEventTypeSettings(string settingStr)
        {
            var json = new System.Web.Script.Serialization.JavaScriptSerializer();
            json.MaxJsonLength = int.MaxValue;
            // The caller's JSON default is stored when the option is missing, and is then
            // deserialized like a stored value.
            var settingString = this.GetFormsOptions(OptionKeys.EventTypeSettings, true, settingStr);
            return json.Deserialize<EventTypeSettings>(settingString);
        }

        public void SetAuditZeroMQConfig(string zeroMQConfig)
        {
            this.SetFormsOptions(OptionKeys.AuditZeroMQConfig, zeroMQConfig);
        }

        public string GetAuditZeroMQConfig()
        {
            // Null when not configured.
            return this.GetFormsOptions(OptionKeys.AuditZeroMQConfig);
        }

        public int GetSearchBoxDebounceTime()
        {
            var retVal = 1500;
            // 1500 when missing (and then stored) or when the stored text is unparsable.
            if (int.TryParse(this.GetFormsOptions(OptionKeys.SearchDebounceTime, true, 1500.ToString()), out int time))
            {
                retVal = time;
            }
            return retVal;
        }

        public void SetSameSiteCookie(string sameSite)
        {
            SetFormsOptions(OptionKeys.SameSiteCookie, sameSite);
        }

        public string GetSameSiteCookie()
        {
            // No default: null when missing. The security-header getters here all read through the
            // Memoize wrapper and store nothing.
            return GetFormsOptionsMemoize(OptionKeys.SameSiteCookie);
        }

        public void SetXFrameOptions(string options)
        {
            SetFormsOptions(OptionKeys.SecurityXFrameOptions, options);
        }

        public string GetSecurityXFrameOptions()
        {
            return GetFormsOptionsMemoize(OptionKeys.SecurityXFrameOptions);
        }

        public string GetSecruityStrictTransportSecurity()
        {
            return GetFormsOptionsMemoize(OptionKeys.SecurityStrictTransportSecurity);
        }

        public void SetSecruityStrictTransportSecurity(string value)
        {
            SetFormsOptions(OptionKeys.SecurityStrictTransportSecurity, value);
        }

        public string GetSecurityContentSecurityPolicy()
        {
            return GetFormsOptionsMemoize(OptionKeys.SecurityContentSecurityPolicy);
        }

        public void SetSecurityContentSecurityPolicy(string value)
        {
            SetFormsOptions(OptionKeys.SecurityContentSecurityPolicy, value);
        }

        public string GetSecurityXXSSProtection()
        {
            return GetFormsOptionsMemoize(OptionKeys.SecurityXXSSProtection);
        }

        public void SetSecurityXXSSProtection(string value)
        {
            SetFormsOptions(OptionKeys.SecurityXXSSProtection, value);
        }

        public string GetSecurityXContentTypeOptions()
        {
            return GetFormsOptionsMemoize(OptionKeys.SecurityXContentTypeOptions);
        }

        public void SetSecurityXContentTypeOptions(string value)
        {
            SetFormsOptions(OptionKeys.SecurityXContentTypeOptions, value);
        }
        /// <summary>
        /// Static, so every repository instance in the process shares it; a ConcurrentDictionary
        /// lets concurrent callers read and write it. It holds "AnswersServerURL" (a string that
        /// may be null) and "AnswersSSL" (a bool). Once set, entries change only through
        /// SetAnswersServerURL and SetAnswersSSL.
        /// </summary>
        private static ConcurrentDictionary<string, object> CachedValues = new ConcurrentDictionary<string, object>();
        /// <summary>
        /// Static cache for GetRedirectAllToSSL: null or empty means the next read loads from the
        /// database. SetRedirectAllToSSL clears it, and GetNoCacheRedirectAllToSSL refreshes it.
        /// </summary>
        private static string RedirectAllToSSLValue = null;
        /// <summary>
        /// Same scheme for GetIgnoreSSLGenPDF: SetIgnoreSSLGenPDF clears it, and
        /// GetNoCacheIgnoreSSLGenPDF refreshes it.
        /// </summary>
        private static string IgnoreSSLGenPDF = null;
    }
}
