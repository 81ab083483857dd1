/*
 * The contract of FormRepository (008), as its callers use it.
 */
using EntityState = System.Data.Entity.EntityState;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.Repositories
{
    public interface IFormRepository : IEntityRepository<cf_forms>
    {
        /// <summary>
        /// Takes the form id as an object, as the inherited Find does, while the other form lookups
        /// here take int.
        /// </summary>
        cf_forms FindMemoize(object formId);

        DateTime? GetDateUpdatedByFormId(int formId);

        DateTime? GetDateUpdatedByFormIdMemoize(int formId);

        cf_forms GetStartingForm(int bpId);

        /// <summary>
        /// Takes the same bpId as GetStartingForm but returns only the form's int id.
        /// </summary>
        int GetStartingFormId(int bpId);

        void DeleteRuleFromForm(cf_forms form, cf_rules rule);

        bool HasSignatureField(int formId);

        bool HasSignatureFieldMemoize(int formId);

        List<cf_bp_dataset> GetAttributesForForm(int formId);

        cf_forms GetFormFromSubmission(int submissionId);

        cf_forms GetStartingFormFromInstance(int instanceId);

        cf_forms GetFormFromResume(string resumeId);

        /// <summary>
        /// componentStr is passed as a string together with the form entity.
        /// </summary>
        void SaveModernFormImageMapping(cf_forms form, string componentStr);

        /// <summary>
        /// Returns a FormType for the form id.
        /// </summary>
        FormType GetFormTypeByFormId(int formId);
    }
}
