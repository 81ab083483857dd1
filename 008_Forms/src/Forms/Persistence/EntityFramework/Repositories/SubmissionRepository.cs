/*
 * Entity Framework repository for form submissions, working on the persistence context taken from
 * the IEntityContext passed to the constructor. Find, insert, update and delete only track changes
 * in that context and never call SaveChanges, so the caller must save afterwards; only the draft
 * batch delete hands work straight to a context method. ConvertDraftTypeToBpData turns a draft's
 * serialized JSON into cf_bp_data rows on the same submission, replacing any it already had.
 */
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.CommonUtils.Loggers;
using Obnevio.Forms.CommonUtils;
using FormsResource.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Data.SqlClient;
using Obnevio.Forms.EntityModels.QueryObjects;
using WebCommonCtrls;

namespace Forms.Persistence.EntityFramework.Repositories
{
    public class SubmissionRepository : ISubmissionRepository
    {
        #region common methods

        private readonly IFormsEntities _dbContext;
        /// <summary>
        /// Kept because ConvertDraftTypeToBpData asks it for the persistence context again when it
        /// removes and adds cf_bp_data rows.
        /// </summary>
        private readonly IEntityContext _appContext;

        /// <summary>
        /// Batch size for DeleteDraftsInProcess; for example, 2500 draft ids are deleted in batches
        /// of 1000, 1000 and 500.
        /// </summary>
        private readonly int MaxDraftSubmissionsToDeleteOneTime = 1000;


        /// <summary>
        /// A null appContext throws ArgumentNullException, and a null persistence context from it
        /// throws ArgumentException.
        /// </summary>
        public SubmissionRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }

            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;
            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        /// <summary>
        /// Unfiltered and deferred: nothing runs until the caller enumerates or filters it further.
        /// </summary>
        public IQueryable<cf_submissions> All { get { return _dbContext.cf_submissions; } }

        /// <summary>
        /// Find a submission references by primary key
        /// </summary>
        /// <param name="submissionId">the primary key of the submission object</param>
        /// <returns>the submission object</returns>
        public cf_submissions Find(object submissionId)
        {
            // The id must be a boxed int; a boxed long or a string throws InvalidCastException
            // here. Returns null when no row matches.
            return _dbContext.cf_submissions.FirstOrDefault(i => i.submission_id == (int)submissionId);
        }

        /// <summary>
        /// Find a submission references by primary key and include referencing preferences
        /// </summary>
        /// <param name="submissionId">the primary key of the submission object</param>
        /// <param name="includeProperties">the submission's referencing attributes to be included along with the submission object</param>
        /// <returns></returns>
        public cf_submissions FindIncluding(object submissionId, params System.Linq.Expressions.Expression<Func<cf_submissions, object>>[] includeProperties)
        {
            // SingleOrDefault returns null for no match and throws if more than one row has this
            // submission_id.
            return _dbContext.AllIncluding(includeProperties).Where(s => s.submission_id == (int)submissionId).SingleOrDefault();
        }

        /// <summary>
        /// Find a submission references by primary key and include referencing preferences
        /// </summary>
        /// <param name="submissionId">the primary key of the submission object</param>
        /// <param name="includeProperties">the submission's referencing attributes to be included along with the submission object</param>
        /// <returns></returns>
        public cf_submissions FindIncludingOptimized(object submissionId, params System.Linq.Expressions.Expression<Func<cf_submissions, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(s => s.submission_id == (int)submissionId).SingleOrDefault();
        }

        /// <summary>
        /// Insert or update a submission
        /// </summary>
        /// <param name="submission">the submission to be inserted or updated</param>
        public void InsertOrUpdate(cf_submissions submission)
        {
            // An id of 0, the int default, marks the submission as new; any other id is attached
            // as Modified, so all of its columns are written on the next save.
            if (submission.submission_id == default(int))
            {
                _dbContext.Entry(submission).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(submission).State = EntityState.Modified;
            }
        }

        /// <summary>
        /// Insert a submission with all its children
        /// </summary>
        /// <param name="submissionGraph">the Entities containing the parent submission and all the children child objects</param>
        public void InsertGraph(cf_submissions submissionGraph)
        {
            // Add also marks untracked entities reachable from the submission as Added, so the
            // children are inserted with the parent on the next save.
            _dbContext.cf_submissions.Add(submissionGraph);
        }

        /// <summary>
        /// Delete a submission object on its primary key
        /// </summary>
        /// <param name="submissionId">the primary key of the submission object</param>
        public void Delete(object submissionId)
        {
            cf_submissions objectToBeDeleted = Find(submissionId);
            if (objectToBeDeleted != null)
            {
                // Only submissions whose action is save or save-draft may be deleted; any other
                // action throws. An unknown id does nothing.
                if (objectToBeDeleted.action == NoTranslate.STR_XPATH_ACTION_SAVE || objectToBeDeleted.action == NoTranslate.STR_XPATH_ACTION_SAVE_DRAFT)
                {
                    // reset previous tree link
                    objectToBeDeleted.prev_submission_id = null;
                    // This only marks the row for deletion; prev_submission_id is cleared first so
                    // the removed row no longer points back to its predecessor.
                    _dbContext.cf_submissions.Remove(objectToBeDeleted);
                }
                else
                {
                    throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.WL_FormsException_InvalidSubmissionToDelete);
                }
            }
        }

        #endregion common methods

        public void DeleteDraftsInProcess(int[] bpIds)
        {
            // An empty array skips the query entirely.
            if (bpIds.Count() > 0)
            {
                // Selects draft form submissions filtered by Utility.FastContains over bpIds along
                // the named navigation path. Only the ids are loaded, ordered so the batches come
                // out in ascending id order.
                List<int> submissionIdsToProcess = _dbContext.cf_submissions.OfType<cf_form_submissions>()
                     .Where(f => f.status == SubmissionStatus.Draft)
                     .Where(Utility.FastContains<cf_form_submissions, int>(bpIds, "cf_bp_step_form_mapping.cf_bp_steps.cf_bp_processes.cf_business_processes.bp_id"))
                     .OrderBy(s => s.submission_id)
                     .Select(s => s.submission_id)
                     .ToList();

                // Each pass sends the first batch to DeleteDraftSubmissions, then rebuilds the
                // list without that batch. The loop ends when the list is empty.
                while (submissionIdsToProcess.Count() > 0)
                {
                    IEnumerable<int> ids = submissionIdsToProcess.Take(MaxDraftSubmissionsToDeleteOneTime);

                    _dbContext.DeleteDraftSubmissions(ids);

                    submissionIdsToProcess = submissionIdsToProcess.Skip(MaxDraftSubmissionsToDeleteOneTime).ToList();
                }
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns at once when the submission is null or has no draft_contains text, so a
        /// submission that was already converted is left alone.
        /// </summary>
        public void ConvertDraftTypeToBpData(cf_form_submissions Submission)
        {
            if (Submission == null || String.IsNullOrEmpty(Submission.draft_contains))
            {
                return;
            }

            // Existing bp data is removed first, so the converted rows replace those rows instead
            // of being added to them.
            if (Submission.cf_bp_data?.Count > 0)
            {
                _appContext.GetPersistenceContext().cf_bp_data.RemoveRange(Submission.cf_bp_data);
            }

            IJsonSerialization serializer = new DataContractJsonSerialization();
            // draft_contains holds a JSON-serialized SubmissionDataSet.
            SubmissionDataSet dataSet = (SubmissionDataSet)serializer.DeserializeObject(typeof(SubmissionDataSet), Submission.draft_contains);
            List<cf_bp_data> attrData = new List<cf_bp_data>();
            foreach (var attr in dataSet.AttributeDataSet)
            {
                cf_bp_data saveData = new cf_bp_data
                {
                    attribute_id = attr.AttributeId,
                    value = "",
                    member_path = attr.MemberPath
                };
                // Linking each row to the submission sets its owner for the insert.
                saveData.cf_submissions = Submission;

                // Attributes that are not of type "doc" copy their value as-is. Doc attributes
                // keep an empty value and link their attachment rows instead, or store null when
                // there is no value.
                if (attr.Type != "doc")
                {
                    saveData.value = attr.Value;
                }
                else
                {
                    if (attr.Value != null)
                    {
                        // For example, "12,,15" yields "12" and "15". A non-integer entry makes
                        // int.Parse throw FormatException, and ids with no attachment row are
                        // skipped.
                        string[] attachments = attr.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string singleAtt in attachments)
                        {
                            // we assume attachment id to be a integer, i.e. not an uids
                            int attachid = int.Parse(singleAtt);
                            cf_bp_attachment_data thisatt = _dbContext.cf_bp_attachment_data.FirstOrDefault(att => att.attachment_id == attachid);
                            if (thisatt != null)
                            {
                                saveData.cf_bp_attachment_data.Add(thisatt);
                            }
                        }
                    }
                    else
                    {
                        saveData.value = null;
                    }
                }

                attrData.Add(saveData);
            }

            if (attrData.Count > 0)
            {
                _appContext.GetPersistenceContext().cf_bp_data.AddRange(attrData);
            }

            // comment

            if (dataSet.HeaderData != null)
            {
                ((cf_submissions)Submission).comment = dataSet.HeaderData.Comment;
            }

            // Clearing the draft text means a second call returns early. Nothing here is saved;
            // the caller must call SaveChanges.
            Submission.draft_contains = null;
        }

        public IEnumerable<string> GetSubmissionUqidByMainInsts(int[] mainInstIds)
        {
            // Submissions with a null bp_instance_id are excluded before the cast. The Contains
            // over mainInstIds is translated into an IN list in SQL.
            return _dbContext.cf_submissions.Where(item => (item.bp_instance_id != null) && (mainInstIds.Contains((int)item.bp_instance_id))).Select(item => item.unique_id.ToString()).ToArray();
        }
    }
}
