/*
 * Gives data access to forms and to the records that lead to a form: business processes,
 * submissions, bp instances and resume entries. Reads query the context directly, and several
 * lookups finish through FindMemoize, which calls FunctionCacheService.Memoize wrapped around
 * Find. Writes such as InsertOrUpdate, InsertGraph, Delete, DeleteRuleFromForm and
 * SaveModernFormImageMapping only change tracked state. No member of this class calls SaveChanges,
 * so the caller must save the shared context afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System.Linq.Expressions;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels.Services;
using System.Data.Entity;
using Forms.Persistence.EntityFramework.Repositories;
using EntityState = System.Data.Entity.EntityState;
using Obnevio.Forms.DataObjects;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// FormRepository provides data access for forms created by the user(s).
    /// </summary>
    public class FormRepository : IFormRepository
    {
        private readonly IFormsEntities _dbContext;
        public FormRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }
            _dbContext = appContext.GetPersistenceContext();

            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Lets a caller that already holds the context, such as another repository, share it
        /// directly. A null context throws.
        /// </summary>
        public FormRepository(IFormsEntities dbContext)
        {
            _dbContext = dbContext;
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        public IQueryable<cf_forms> All
        {
            get { return _dbContext.cf_forms; }
        }
        /// <summary>
        /// formId must be a boxed int, or the unboxing cast throws InvalidCastException. An unknown
        /// id returns null.
        /// </summary>
        public cf_forms Find(object formId)
        {
            return _dbContext.cf_forms.FirstOrDefault(i => i.form_id == (int)formId);
        }
        public cf_forms FindMemoize(object formId)
        {
            return FunctionCacheService.Memoize<object, cf_forms>(Find)(formId);
        }

        public cf_forms FindIncluding(object formId, params Expression<Func<cf_forms, object>>[] includeProperties)
        {
            // SingleOrDefault returns null when nothing matches and throws if more than one form
            // has the id.
            return _dbContext.AllIncluding(includeProperties).Where(f => f.form_id == (int)formId).SingleOrDefault();
        }

        public cf_forms FindIncludingOptimized(object formId, params Expression<Func<cf_forms, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(f => f.form_id == (int)formId).SingleOrDefault();
        }

        /// <summary>
        /// Returns null both when the form does not exist and when its date_updated is null.
        /// </summary>
        public DateTime? GetDateUpdatedByFormId(int formId)
        {
            return _dbContext.cf_forms.FirstOrDefault(f => f.form_id == formId)?.date_updated;
        }

        public DateTime? GetDateUpdatedByFormIdMemoize(int formId)
        {
            return FunctionCacheService.Memoize<int, DateTime?>(GetDateUpdatedByFormId)(formId);
        }

        /// <summary>
        /// A form_id of 0 means the form was never saved, so it is marked Added. Any other id marks
        /// the whole entity Modified, so every column is written on the next save.
        /// </summary>
        public void InsertOrUpdate(cf_forms form)
        {
            if (form.form_id == 0)
            {
                _dbContext.Entry(form).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(form).State = EntityState.Modified;
            }

        }

        public void InsertGraph(cf_forms formGraph)
        {
            _dbContext.cf_forms.Add(formGraph);
        }

        public void Delete(object formId)
        {
            var form = Find(formId);
            _dbContext.cf_forms.Remove(form);
        }

        public void Dispose()
        {
            //place for clean-up
        }

        public cf_forms GetStartingForm(int bpId)
        {
            return GetStartingFormQuery(bpId).FirstOrDefault();
        }

        public int GetStartingFormId(int bpId)
        {
            return GetStartingFormQuery(bpId).Select(f => f.form_id).FirstOrDefault();
        }

        /// <summary>
        /// Walks business process bpId to its processes with is_global == 1, and from them to their
        /// forms with is_triggerform == 1. GetStartingFormId returns 0 when this yields nothing,
        /// because FirstOrDefault on an int gives 0.
        /// </summary>
        private IQueryable<cf_forms> GetStartingFormQuery(int bpId)
        {
            return _dbContext.cf_business_processes.
                Where(bp => bp.bp_id == bpId).SelectMany(bp => bp.cf_bp_processes).
                Where(p => p.is_global == 1).SelectMany(p => p.cf_forms).
                Where(f => f.is_triggerform == 1);
        }

        public void DeleteRuleFromForm(cf_forms form, cf_rules rule)
        {
            // Removes the rule from the form's collection and from the set, then forces its state
            // to Deleted so the rule row is deleted at the next save.
            form.cf_rules.Remove(rule);
            _dbContext.cf_rules.Remove(rule);
            _dbContext.Entry(rule).State = EntityState.Deleted;
        }

        public bool HasSignatureField(int formId)
        {
            // A form counts as having a signature when any of its fields has a type of exactly
            // "signature".
            return _dbContext.cf_fields.Any(f => f.form_id == formId && f.type == "signature");
        }

        public bool HasSignatureFieldMemoize(int formId)
        {
            return FunctionCacheService.Memoize<int, bool>(HasSignatureField)(formId);
        }

        public List<cf_bp_dataset> GetAttributesForForm(int formId)
        {
           return _dbContext.cf_forms.Where(f => f.form_id == formId).SelectMany(fi => fi.cf_fields).Select(a => a.cf_bp_dataset).ToList();
        }

        public cf_forms GetFormFromSubmission(int submissionId)
        {
            var submission = _dbContext.cf_submissions.FirstOrDefault(s => s.submission_id == submissionId);
            if (submission == null) return null;

            // Only submissions of the cf_form_submissions subtype can name a form, and others
            // return null. The step-form mapping's form_id wins over the submission's own form_id,
            // and 0 counts as no form. For example, a mapping form 0 with a form_id of 12 resolves
            // form 12.
            if (!(submission is cf_form_submissions submission_))
            {
                return null;
            }
            var mappedFormId = submission_.cf_bp_step_form_mapping?.form_id;
            if (mappedFormId != null && mappedFormId != 0)
            {
                return FindMemoize((int)mappedFormId);
            }
            if (submission_.form_id != null && submission_.form_id != 0)
            {
                return FindMemoize((int)submission_.form_id);
            }
            return null;
        }

        public cf_forms GetStartingFormFromInstance(int instanceId)
        {
            var instance = _dbContext.cf_bp_main_instances.FirstOrDefault(i => i.bp_instance_id == instanceId);
            //return null if no instance is found so any error can be handled by the caller
            if (instance == null) return null;
            // Unlike GetStartingForm, this picks the trigger form of the instance's own process
            // without checking is_global.
            return instance.cf_bp_processes.cf_forms.Where(f => f.is_triggerform == 1).FirstOrDefault();
        }

        public cf_forms GetFormFromResume(string resumeId)
        {
            var instance = _dbContext.cf_bp_worker_instnc_to_resume.FirstOrDefault(r => r.resume_id == resumeId);

            if (instance == null) return null;

            // The resume's own form_id is used first. When it is null or 0, the form is taken from
            // the worker instance's step mapping, and a null at any link of that chain gives null.
            if (instance.form_id != null && instance.form_id != 0)
            {
                return FindMemoize((int)instance.form_id);
            }

            //In case of older resumes
            var mappedForm = instance.cf_bp_worker_instances?.cf_bp_steps?.cf_bp_step_form_mapping?.form_id;
            if (mappedForm != null && mappedForm != 0)
            {
                return FindMemoize((int)mappedForm);
            }
            return null;
        }

        // Image mapping
        public void SaveModernFormImageMapping(cf_forms form, string componentStr)
        {
            // Replaces the form's image mappings. All existing mapping rows are removed first, so
            // an empty component string leaves the form with none. Each extracted id is kept only
            // if it parses as a Guid and FindByUqid finds a logo; unmatched ids are skipped
            // without error.
            var logoIds = RetrieveUsingImageId(componentStr);
            _dbContext.modern_form_image_mapping.RemoveRange(form.modern_form_image_mapping);
            form.modern_form_image_mapping.Clear();

            if (logoIds?.Count == 0)
            {
                return;
            }

            // The logo repository is built on this same context, so its lookups see the same
            // tracked state.
            using (var logoRepository = new LogoRepository(_dbContext))
            {
                foreach (var logoId in logoIds)
                {
                    var isValidLogoId = Guid.TryParse(logoId, out Guid logoUqId);
                    if (isValidLogoId)
                    {
                        logo logo = logoRepository.FindByUqid(logoUqId);
                        if (logo != null)
                        {
                            // The mapping is added through the form's collection and carries
                            // form.form_id as it is at this moment.
                            var mapping = new modern_form_image_mapping
                            {
                                modern_form_id = form.form_id,
                                logo_id = logo.logo_id
                            };
                            form.modern_form_image_mapping.Add(mapping);
                        }
                    }
                }
            }
        }

        private HashSet<string> RetrieveUsingImageId(string componentStr)
        {
            // Null or empty input yields an empty set. Ids are lowercased into a set, so "AB12"
            // and "ab12" collapse into one entry.
            if (string.IsNullOrEmpty(componentStr)) return new HashSet<string>();

            var images = ModernFormImageHelper.RetrieveModernFormImages(componentStr);
            return images.Select(item => item.LogoId.ToLower()).ToHashSet();
        }

        // FormType

        public FormType GetFormTypeByFormId(int formId)
        {
            // When no form has the id, the default value of FormType is returned.
            return _dbContext.cf_forms.Where(f => f.form_id == formId).Select(f => f.form_type).FirstOrDefault();
        }
    }
}
