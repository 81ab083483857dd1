/*
 * The contract of SubmissionRepository (008), as its callers use it.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using WebCommonCtrls;

namespace Obnevio.Forms.EntityModels.Repositories
{
    /// <summary>
    /// Adds three members to the generic submission repository: two take arrays of ids, and one
    /// takes a single cf_form_submissions.
    /// </summary>
    public interface ISubmissionRepository : IEntityRepository<cf_submissions>
    {
        void DeleteDraftsInProcess(int[] bpIds);

        void ConvertDraftTypeToBpData(cf_form_submissions Submission);

        /// <summary>
        /// Returns strings rather than submission entities for the given main instance ids.
        /// </summary>
        IEnumerable<string> GetSubmissionUqidByMainInsts(int[] mainInstIds);
    }
}
