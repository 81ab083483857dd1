/*
 * Builds the list of email templates for the forms configuration. It starts from six defaults
 * taken from localized resources and replaces them with any templates saved in the database. The
 * aggregate notification template also carries its schedule from the options repository. Current
 * creates one shared instance, and ReloadCache rebuilds that instance's list in place. Callers
 * work on their own instance: GetEmailTemplates copies the reloaded shared list into it.
 * SaveEmailTemplates compares the local list with the shared one, writes templates and schedule
 * only when something differs, commits, and then reloads the shared list.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Forms.Persistence.EntityFramework.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace FormsConfig.Infrastructure
{
    public class EmailTemplatesInfo
    {
        /// <summary>
        /// The shared cache, assigned only inside Current. ReloadCache and GetEmailTemplates both
        /// lock on this object, so Current must have been read before either of them runs; a lock
        /// on a null field throws.
        /// </summary>
        private static EmailTemplatesInfo CachedInfo;
        private static readonly object CacheInitLock = new object();
        internal static EmailTemplatesInfo Current
        {
            get
            {
                // The whole check-and-create runs under the lock. Every access takes the lock, but
                // the database load happens only on the first call.
                lock (CacheInitLock)
                {
                    if (CachedInfo == null)
                    {
                        CachedInfo = new EmailTemplatesInfo();
                        // ReloadCache works through CachedInfo, so the field is set first. Other
                        // threads cannot see the half-filled instance because they wait on
                        // CacheInitLock until the load finishes.
                        ReloadCache();
                    }
                    return CachedInfo;
                }
            }
        }
        /// <summary>
        /// All email templates of the web form instance (which is monolayer in the current version)
        /// </summary>
        public List<EmailTemplate> Templates { get; set; }

        public EmailTemplatesInfo()
        {
            Templates = new List<EmailTemplate>();
        }

        public EmailTemplatesInfo(EmailTemplate[] emailTemplates)
        {
            // The new list copies the array's references. A null array makes the List constructor
            // throw ArgumentNullException.
            Templates = new List<EmailTemplate>(emailTemplates);
        }

        private static void ReloadCache()
        {
            // Monitor locks are re-entrant, so GetEmailTemplates can call this while it already
            // holds the same lock.
            lock (CachedInfo)
            {
                // The list is refilled in a fixed order: FormSaved, PasswordReset, FormSubmission,
                // AggregateNotification, InstanceTerminated, FormSubmissionSuspended. Each
                // default's body wraps its resource text in a paragraph tag. FormSaved uses the
                // same text for both subject and body.
                CachedInfo.Templates.Clear();
                CachedInfo.Templates.Add(new EmailTemplate
                {
                    Type = EmailTemplateType.FormSaved,
                    Subject = FormsResource.Properties.Resources.STR_DEF_EMAIL_FORMSAVED,
                    Body = $@"<p>{FormsResource.Properties.Resources.STR_DEF_EMAIL_FORMSAVED}</p>"
                });
                CachedInfo.Templates.Add(new EmailTemplate
                {
                    Type = EmailTemplateType.PasswordReset,
                    Subject = FormsResource.Properties.Resources.STR_DEF_EMAIL_RESET,
                    Body = $@"<p>{FormsResource.Properties.Resources.STR_DEF_EMAIL_RESET_MSG}</p>"
                });
                CachedInfo.Templates.Add(new EmailTemplate
                {
                    Type = EmailTemplateType.FormSubmission,
                    Subject = FormsResource.Properties.Resources.STR_DEF_EMAIL_FORMSUBMIT,
                    Body = $@"<p>{FormsResource.Properties.Resources.STR_DEF_EMAIL_FORMSUBMIT_MSG}</p>"
                });
                CachedInfo.Templates.Add(new EmailTemplate
                {
                    Type = EmailTemplateType.AggregateNotification,
                    Subject = FormsResource.Properties.Resources.STR_DEF_EMAIL_AGGRENOTI,
                    Body = $@"<p>{FormsResource.Properties.Resources.STR_DEF_EMAIL_AGGRENOTI_MSG}</p>"
                });
                CachedInfo.Templates.Add(new EmailTemplate
                {
                    Type = EmailTemplateType.InstanceTerminated,
                    Subject = FormsResource.Properties.Resources.STR_DEF_EMAIL_TERMINOTI,
                    Body = $@"<p>{FormsResource.Properties.Resources.STR_DEF_EMAIL_TERMINOTI_MSG}</p>"
                });
                CachedInfo.Templates.Add(new EmailTemplate
                {
                    Type = EmailTemplateType.FormSubmissionSuspended,
                    Subject = FormsResource.Properties.Resources.STR_DEF_EMAIL_SUSPEND,
                    Body = $@"<p>{FormsResource.Properties.Resources.STR_DEF_EMAIL_SUSPEND_MSG}</p>"
                });

                // overwrite the saved templates
                string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
                // Without a connection string the list stays at the six defaults, and the
                // aggregate template has no schedule values.
                if (!string.IsNullOrEmpty(entityConnStr))
                {
                    FormsConfigContext context = new FormsConfigContext(entityConnStr);
                    foreach (var template in CachedInfo.Templates)
                    {
                        // pull up real email templates to overwrite the default values
                        cf_templates template_ef = cf_templates.GetEmailTemplate(context, template.Type);
                        // A saved row replaces both subject and body. Each value passes through
                        // ResourcesEx.GetString before use. Types with no saved row keep their
                        // defaults.
                        if (template_ef != null)
                        {
                            template.Subject = FormsResource.ResourcesEx.GetString(template_ef.subject);
                            template.Body = FormsResource.ResourcesEx.GetString(template_ef.body);
                        }
                        // pull up aggregate notification settings to overwrite the defaults : time and date
                        if (template.Type == EmailTemplateType.AggregateNotification)
                        {
                            // Only this template carries schedule fields. RepeatDays is filled
                            // Sunday first through Saturday, so index 0 is Sunday and index 6 is
                            // Saturday. This matches the DayOfWeek values the comparer uses as
                            // indexes.
                            using (IOptionRepository _OptionRepository = new OptionRepository(context))
                            {
                                AggregateMailNotificationConfig aggConfig = _OptionRepository.GetAggregateNotificationSettings(null);
                                template.IsRepeatableNotificationEnabled = aggConfig.IsEnabled;
                                template.SentTime = aggConfig.TriggerTime;
                                template.RepeatDays = new bool[]
                                {
                                    aggConfig.Sunday, 
                                    aggConfig.Monday, 
                                    aggConfig.Tuesday, 
                                    aggConfig.Wednesday, 
                                    aggConfig.Thursday, 
                                    aggConfig.Friday, 
                                    aggConfig.Saturday
                                };
                            }
                        }
                    }
                }
            }
        }

        private bool SameWithCachedInfo()
        {
            EmailTemplateComparer comparer = new EmailTemplateComparer();
            // Except yields each distinct local template that has no equal in the cached list, and
            // a count of zero means nothing changed. For example, if one subject is edited, Except
            // returns that one template, the count is 1, and the result is false. Cached templates
            // missing from the local list are not counted.
            return this.Templates.Except(CachedInfo.Templates, comparer).ToList().Count == 0;
        }

        public EmailTemplate[] GetEmailTemplates()
        {
            // Reloads from the database on every call. The new local list is a shallow copy, so
            // the returned array holds the same template objects as the shared cache.
            lock (CachedInfo)
            {
                ReloadCache();
                Templates = new List<EmailTemplate>(CachedInfo.Templates);
                return Templates.ToArray();
            }
        }

        public void SaveEmailTemplates()
        {
            //NOTICE: this method is not thread safe, use with locking!
            lock (Current)
            {
                // The lock is taken on the same shared instance that ReloadCache and
                // GetEmailTemplates lock, so a save cannot interleave with a reload. When every
                // local template matches a cached one, nothing is written.
                if (SameWithCachedInfo())
                {
                    return;
                }

                string entityConnStr = DatabaseInfo.Current.EntityConnectionString;
                if (!string.IsNullOrEmpty(entityConnStr))
                {
                    FormsConfigContext context = new FormsConfigContext(entityConnStr);
                    foreach (var template in Templates)
                    {
                        if (template.Type == EmailTemplateType.AggregateNotification)
                        {
                            // RepeatDays needs at least seven entries here, Sunday first. A null
                            // SentTime is stored as "08:00 AM".
                            bool isEnable = template.IsRepeatableNotificationEnabled;
                            string sentTime = template.SentTime;

                            using (IOptionRepository _OptionRepository = new OptionRepository(context))
                            {
                                AggregateMailNotificationConfig aggConfig = new AggregateMailNotificationConfig
                                {
                                    IsEnabled = isEnable,
                                    TriggerTime = sentTime == null ? "08:00 AM" : sentTime,
                                    Sunday = template.RepeatDays[0],
                                    Monday = template.RepeatDays[1],
                                    Tuesday = template.RepeatDays[2],
                                    Wednesday = template.RepeatDays[3],
                                    Thursday = template.RepeatDays[4],
                                    Friday = template.RepeatDays[5],
                                    Saturday = template.RepeatDays[6]
                                };

                                _OptionRepository.SetAggregateNotificationSettings(aggConfig);
                            }

                        }
                        // An existing row is changed on the tracked entity and saved by the commit
                        // below. A missing row is inserted with the enum's integer value as its
                        // type. Both paths replace the ’ character with ' in subject and body.
                        cf_templates template_ef = cf_templates.GetEmailTemplate(context, template.Type);
                        if (template_ef != null)
                        {
                            template_ef.subject = template.Subject.Replace("’", "'");
                            template_ef.body = template.Body.Replace("’", "'");
                        }
                        else
                        {
                            cf_templates savedTemplete = new cf_templates
                            {
                                templates_type = (int)template.Type,
                                subject = template.Subject.Replace("’", "'"),
                                body = template.Body.Replace("’", "'"),
                                bizprocess_applied = -1
                            };
                            savedTemplete.Add(context);
                        }
                    }
                    // One commit covers every template and the schedule. The following ReloadCache
                    // refreshes the shared list, so the next comparison runs against what was just
                    // stored.
                    context.Commit(0);
                    ReloadCache();
                }
            }
        }

        /// <summary>
        /// Two templates are equal when type, body, subject, enabled flag, sent time and repeat
        /// days all match. GetHashCode mixes only type, body and subject. That keeps it consistent,
        /// because equal templates always share those three values.
        /// </summary>
        private class EmailTemplateComparer : IEqualityComparer<EmailTemplate>
        {
            public bool Equals(EmailTemplate x, EmailTemplate y)
            {
                //Check whether the compared objects reference the same data.
                if (Object.ReferenceEquals(x, y)) return true;

                //Check whether any of the compared objects is null.
                if (Object.ReferenceEquals(x, null) || Object.ReferenceEquals(y, null))
                    return false;

                //Check whether the email templates' properties are equal.
                if (x.Type != y.Type || 
                    !string.Equals(x.Body, y.Body) || !string.Equals(x.Subject, y.Subject) ||
                    x.IsRepeatableNotificationEnabled != y.IsRepeatableNotificationEnabled || !string.Equals(x.SentTime, y.SentTime))
                {
                    return false;
                }

                // Compare RepeatDays
                if(x.RepeatDays == null && y.RepeatDays == null)
                {
                    // Two null RepeatDays arrays count as equal, while one null and one set array
                    // count as different.
                    return true;
                }
                if (x.RepeatDays == null || y.RepeatDays == null)
                {
                    return false;
                }

                // DayOfWeek values run from Sunday = 0 to Saturday = 6, so each array needs at
                // least seven entries; entries past index 6 are ignored.
                return x.RepeatDays[(int)DayOfWeek.Sunday] == y.RepeatDays[(int)DayOfWeek.Sunday] &&
                    x.RepeatDays[(int)DayOfWeek.Monday] == y.RepeatDays[(int)DayOfWeek.Monday] &&
                    x.RepeatDays[(int)DayOfWeek.Tuesday] == y.RepeatDays[(int)DayOfWeek.Tuesday] &&
                    x.RepeatDays[(int)DayOfWeek.Wednesday] == y.RepeatDays[(int)DayOfWeek.Wednesday] &&
                    x.RepeatDays[(int)DayOfWeek.Thursday] == y.RepeatDays[(int)DayOfWeek.Thursday] &&
                    x.RepeatDays[(int)DayOfWeek.Friday] == y.RepeatDays[(int)DayOfWeek.Friday] &&
                    x.RepeatDays[(int)DayOfWeek.Saturday] == y.RepeatDays[(int)DayOfWeek.Saturday];
            }

            public int GetHashCode(EmailTemplate obj)
            {
                if (Object.ReferenceEquals(obj, null)) return 0;

                //Calculate the hash code for the product.
                int hashType = obj.Type.GetHashCode();
                // Null and empty strings both hash to 0. That is consistent with string.Equals,
                // because null and "" never compare equal and so never need matching hashes.
                int hashBody = string.IsNullOrEmpty(obj.Body) ? 0 : obj.Body.GetHashCode();
                int hashSubject = string.IsNullOrEmpty(obj.Subject) ? 0 : obj.Subject.GetHashCode();
                
                return hashType ^ hashBody ^ hashSubject;
            }
        }
    }
}
