/*
 * Builds an XML "dataset" document for a business process instance or a single submission,
 * choosing which sections to write from the ListingMode flags. GenerateXml is the central path: it
 * resolves the instance, or the process behind a standalone submission, collects the ordered
 * submissions up to a given id, then appends system, payment, saved-form, task, instance,
 * user-task, variable and submission elements as the flags allow. It fills the shared datasetCache
 * and memberCache before member data and entity validation read them. Lazy loading is switched on
 * for the build and restored in a finally block. The public Get* methods only pick arguments for
 * GenerateXml.
 */
using FormsModel.RoutingModels;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using FormsResource.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using static Obnevio.Forms.EntityModels.routing_history_extended_data;
using Expr = System.Linq.Expressions.Expression;

namespace Obnevio.Forms.Routing
{
    public class VariableXMLGenerator : XMLGeneratorBase
	{
		/// <summary>
		/// Passed to both AddMemberData and ValidateEntity to narrow which variables they write.
		/// </summary>
		public bool OnlySummaryVariables { get; set; } = false;
		/// <summary>
		/// Read only by AddMemberData in the VARIABLEDATA section.
		/// </summary>
		public bool OnlySingleSubmission { get; set; } = false;
		public XMLExtDataInfo.Options ExtDataInfoOptions { get; set; }

		/// <summary>
		/// Defaults to ALL; every optional section of GenerateXml is gated by HasFlag on this
		/// value, so clearing a flag drops that whole block of elements.
		/// </summary>
		public XMLListingMode ListingMode { get; set; } = XMLListingMode.ALL;
		/// <summary>
		/// Appended after the stored submissions, and only when some were found. They therefore
		/// come last whatever their ids, and the final one becomes latestSubmission in the
		/// SUBMISSIONDATA section. They are not searched for payments, because that lookup runs
		/// before they are added.
		/// </summary>
		public List<cf_submissions> AddedSubmissions { get; set; } = new List<cf_submissions>();

		public VariableXMLGenerator(IEntityContext appContext) : base(appContext, true)
		{
		}

		public VariableXMLGenerator(IEntityContext appContext, XMLListingMode listingMode) : base(appContext, true)
		{
			this.ListingMode = listingMode;
		}

        /// <summary>
        /// Takes the repositories from the caller; the other constructors pass only the context to
        /// the base.
        /// </summary>
        public VariableXMLGenerator(IEntityContext appContext, IBusinessProcessRepository bpRepository, IFormRepository formRepository, IMemberRepository memberRepository, IOptionRepository optionRepository) : base(appContext, bpRepository, formRepository, memberRepository, optionRepository, true)
        {
        }

        override public XDocument GenerateEmptyXml(int? formId)
        {
            XDocument emptyDataset = new XDocument();

            var rootDataset = new XElement("dataset");
            emptyDataset.Add(rootDataset);

            // A form id of 0 is handled like null: the dataset then holds only the forms server
            // element.
            if (formId.HasValue && formId != 0)
            {
                var q = _FormRepository.Find(formId);
                // Id, name and time zone all come from the first process linked to the form.
                rootDataset.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_ID_VALUE, q.cf_bp_processes.FirstOrDefault().cf_business_processes.bp_id));
                rootDataset.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_NAME_VALUE, q.cf_bp_processes.FirstOrDefault().cf_business_processes.name));
                rootDataset.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_TIME_ZONE, GenerateTimeZoneToken(q.cf_bp_processes.FirstOrDefault().tz_setting)));
            }

            // Append form server element for form. 
            rootDataset.Add(new XElement(NoTranslate.STR_XPATH_FORMS_SERVER, _FormsHost));

            return emptyDataset;
        }

        /// <summary>
        /// submissionId selects the submissions: -1 takes all of the instance's submissions and
        /// then becomes the newest id; a value of 0 or more takes those with ids up to and
        /// including it. For example, with submissions 5, 9 and 12, -1 yields 5, 9 and 12 and sets
        /// submissionId to 12, while 9 yields 5 and 9. Null or values below -1 leave submissions
        /// null when an instance is found, which leads to the early return.
        /// </summary>
        override public XDocument GenerateXml(int bpInstanceId, int? formId, cf_user_snapshot? initiator = null, int? submissionId = -1, DateTime? initiatedTime = null, DateTime? taskTime = null, int viewedSubmissionId = -1)
		{
			_AppContext.TraceMethodEnter($"instance {bpInstanceId} submission {submissionId}");

			XDocument xml = new XDocument();
			XElement rootDataset = new XElement("dataset");
			xml.Add(rootDataset);

			// The caller's lazy-load setting is saved so the finally block can restore it. Lazy
			// loading stays on during the build so the navigation properties read below load on
			// demand.
			var lazy = _DbContext.GetLazyLoad();
			try
			{
				_DbContext.SetLazyLoad(true);
				var instance = GetLatestData(bpInstanceId, ListingMode);

				IEnumerable<cf_submissions>? submissions = null;
				cf_submissions? viewedSubmit = null;
				cf_business_processes? bp = null;
				if (instance != null)
				{
					if (submissionId == -1)
					{
						submissions = instance.cf_submissions.OrderBy(s => s.submission_id);
						cf_submissions? lastSubmission = submissions.LastOrDefault();
						if (lastSubmission != null)
						{
							submissionId = lastSubmission.submission_id;
						}
					}
					else if (submissionId > -1)
					{
						submissions = instance.cf_submissions.Where(s => s.submission_id <= submissionId).OrderBy(s => s.submission_id);
					}
					// A caller-supplied initiator is kept. Without one, both the initiator and
					// initiatedTime come from the instance, replacing any initiatedTime that was
					// passed in.
					if (initiator == null)
					{
						initiator = instance.cf_user_snapshot;
						initiatedTime = instance.start_date;
					}
					bp = instance.cf_bp_processes.cf_business_processes;
					// Only SearchHistoryContextForSavedForm reads viewedSubmit. Ids of 0 or less
					// leave it null, so that search uses the newest saved form instead.
					if (viewedSubmissionId > 0)
					{
						viewedSubmit = instance.cf_submissions.FirstOrDefault(s => s.submission_id == viewedSubmissionId);
					}
				}
				else if (submissionId.HasValue)
				{
					// Get bp object from submission id.
					submissions = new List<cf_submissions> { _BpRepository.FindSubmissionBySubmissionIdMemoize(submissionId.Value) };
					if (submissions.Count() > 0)
					{
						cf_submissions sub = submissions.First();
						// The process id is taken from whichever submission subtype matches. Any
						// other subtype leaves it at 0 for the business process lookup.
						int procId = 0;
						if (sub is cf_data_submissions)
						{
							procId = ((cf_data_submissions)sub).process_id;
						}
						else if (sub is cf_form_submissions)
						{
							procId = ((cf_form_submissions)sub).process_id.Value;
						}
						bp = _BpRepository.GetBusinessProcessByProcessId(procId);
					}
				}

				if (ListingMode.HasFlag(XMLListingMode.SYSTEMDATA))
				{
					// Append form server element for both Cloud and Premise. 
					rootDataset.Add(new XElement(NoTranslate.STR_XPATH_FORMS_SERVER, _FormsHost));
				}

				if (submissions != null)
				{
					IEnumerable<int> ids = submissions.Select(i => i.submission_id);
					// Picks the payment with the highest submission id among the selected
					// submissions. SearchPaymentForSubmission then fetches a payment for that
					// submission again and appends it.
					cf_payment_history payment = _DbContext.cf_payment_history.Where(i => ids.Contains(i.submission_id)).OrderByDescending(s => s.submission_id).FirstOrDefault();
					if (payment != null)
					{
						SearchPaymentForSubmission(payment.cf_submissions, ref rootDataset);
					}

					// Without an instance id (-1) or an explicit time, the initiation time falls
					// back to the creation date of the lowest-id submission.
					if (initiatedTime == null && submissionId.HasValue && bpInstanceId == -1 && submissions.Count() > 0)
					{
						initiatedTime = submissions.FirstOrDefault().date_created;
					}
				}

				if (ListingMode.HasFlag(XMLListingMode.SAVEDFORMDATA))
				{
				    SearchHistoryContextForSavedForm(rootDataset, bpInstanceId, viewedSubmit);
				}

				if (taskTime.HasValue) {
					AddElementWithStepIdBeingCurrent(rootDataset, NoTranslate.STR_XPATH_TASK_TIME_VALUE, GeneratDateTimeToken(taskTime));
					// The date is formatted with the invariant culture, so the element text does
					// not depend on the server locale.
					AddElementWithStepIdBeingCurrent(rootDataset, NoTranslate.STR_XPATH_TASK_DATE_VALUE, taskTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
				}

				if (ListingMode.HasFlag(XMLListingMode.INSTANCEDATA))
				{
					// The instance id is written even when it is -1.
					AddInitiator(ref rootDataset, initiator, initiatedTime);
					rootDataset.Add(new XElement(NoTranslate.STR_XPATH_INSTANCE_ID_VALUE, bpInstanceId));
				}

				if (ListingMode.HasFlag(XMLListingMode.USERTASKDATA) && instance != null)
				{
					AddAllUserTaskInfo(rootDataset, instance);
				}

				if (AddedSubmissions != null && AddedSubmissions.Count > 0 && submissions != null)
				{
					submissions = submissions.Concat(AddedSubmissions);
				}

                // Without submissions or a business process no variable data can be built. The
                // only extra output is the process id, name and time zone, taken from the instance
                // when SUBMISSIONDATA is set.
                if (submissions == null || bp == null)
                {
                    if (ListingMode.HasFlag(XMLListingMode.SUBMISSIONDATA) && instance != null)
                    {
                        rootDataset.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_ID_VALUE, instance.cf_bp_processes.cf_business_processes.bp_id));
                        rootDataset.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_NAME_VALUE, instance.cf_bp_processes.cf_business_processes.name));
                        rootDataset.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_TIME_ZONE, GenerateTimeZoneToken(instance.cf_bp_processes.tz_setting)));
                    }
                    return xml;
                }
                else
                {
                    // 'dataset' cache with global dataset variables only.
                    if (instance != null)
                    {
                        // The dataset comes from the global root process, the one with no
                        // root_process_id and is_global equal to 1. memberCache is keyed by member
                        // id and is left empty when the first member is null.
                        datasetCache = instance.cf_bp_processes.cf_business_processes.cf_bp_processes.FirstOrDefault(f => f.root_process_id == null && f.is_global == 1).cf_bp_dataset.ToList();
                        var members = datasetCache.Select(d => d.member).Distinct().ToList();
                        if (members.Any() && members.First() != null)
                        {
                            memberCache = members.ToDictionary(f => f.id);
                        }
                        else
                        {
                            memberCache = new Dictionary<int, member>();
                        }
                    }
                    else if (bp != null)
                    {
                        // Same lookup through the business process when no instance was loaded.
                        datasetCache = bp.cf_bp_processes.FirstOrDefault(f => f.root_process_id == null && f.is_global == 1).cf_bp_dataset.ToList();
                        memberCache = datasetCache.Select(d => d.member).Distinct().ToDictionary(f => f.id);
                    }
                }

                // Rebuilds memberCache from datasetCache, so both variable modes see an empty
                // dictionary rather than a failed ToDictionary when the first member is null.
                if (ListingMode.HasFlag(XMLListingMode.VARIABLEDATA) || ListingMode.HasFlag(XMLListingMode.NULLVARIABLEDATA))
                {
                    IEnumerable<member> members = datasetCache.Select(d => d.member).Distinct();
                    if (members.Any() && members.First() != null)
                    {
                        memberCache = members.ToDictionary(f => f.id);
                    }
                    else
                    {
                        memberCache = new Dictionary<int, member>();
                    }
                }


                if (ListingMode.HasFlag(XMLListingMode.VARIABLEDATA))
                {
					// The submissions pass through CleanUpDraftSubmissions before AddMemberData
					// reads them. submissionId has a value here, because every path that sets
					// submissions required one, but it can still be -1 for an instance without
					// submissions.
					CleanUpDraftSubmissions(submissions);
                    this.AddMemberData(ref xml, ref submissions, submissionId.Value, OnlySingleSubmission, OnlySummaryVariables, ExtDataInfoOptions);
                }

                if (ListingMode.HasFlag(XMLListingMode.SUBMISSIONDATA))
                {
                    // The last submission in order, which is an AddedSubmissions item whenever any
                    // were added.
                    cf_submissions? latestSubmission = submissions.LastOrDefault();
                    if (latestSubmission != null)
                    {
                        AddSubmissionAndProcessData(ref rootDataset, latestSubmission, formId.HasValue ? _FormRepository.FindMemoize(formId) : null);
                        _AddStepSubmissionInfo(ref rootDataset, instance, latestSubmission);
                    }
                    else if (instance != null)
                    {
                        rootDataset.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_ID_VALUE, instance.cf_bp_processes.cf_business_processes.bp_id));
                        rootDataset.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_NAME_VALUE, instance.cf_bp_processes.cf_business_processes.name));
                        rootDataset.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_TIME_ZONE, GenerateTimeZoneToken(instance.cf_bp_processes.tz_setting)));
                    }

                    // Form data needs a form submission. For example, with form submission 5
                    // followed by data submission 9, the process and step data come from 9 while
                    // the form data comes from 5.
                    if (!(latestSubmission is cf_form_submissions))
                    {
                        latestSubmission = submissions.LastOrDefault(s => s is cf_form_submissions);
                    }
                    if (latestSubmission != null)
                    {
                        AddFormSubmissionData(rootDataset, latestSubmission);
                    }
                }

                if (ListingMode.HasFlag(XMLListingMode.NULLVARIABLEDATA) || ListingMode.HasFlag(XMLListingMode.SUBMISSIONDATA))
                {
                    // Validation walks the starting entity of the first root process, so variables
                    // missing from the data can still be accounted for in the NULLVARIABLEDATA and
                    // SUBMISSIONDATA modes.
                    entity ent = bp.GetRootProccesses().First().starting_entity;
                    ValidateEntity(xml.Root, ent, "", datasetCache, OnlySummaryVariables, ListingMode, ExtDataInfoOptions);
                }
            }
			finally
			{
				_DbContext.SetLazyLoad(lazy);
			}

			_AppContext.TraceMethodExit();
			return xml;
		}

        /// <summary>
        /// Passing viewedSubmissionId lets the saved-form search stop at that submission's history
        /// instead of taking the newest save.
        /// </summary>
        public XDocument GetViewDataBySubmission(int mainInstanceId, int? formId, int? prevSubmissionId, int viewedSubmissionId)
        {
            return GenerateXml(mainInstanceId, formId, null, prevSubmissionId, null, null, viewedSubmissionId);
        }

        public XDocument GetLatestDataBySubmission(int mainInstanceId, int? formId, int? submissionId, cf_user_snapshot? initiator = null, DateTime? initiatedTime = null)
        {
            // The same submission id doubles as the viewed submission, and -1 is used when none is
            // given.
            return GenerateXml(mainInstanceId, formId, initiator, submissionId, initiatedTime, null, submissionId ?? -1);
        }

        public XDocument GetLatestProcessData(int bpInstanceId)
        {
            // Non-positive ids produce the empty dataset with only the forms server element.
            if (bpInstanceId <= 0)
            {
                //No body has been attached to this instance yet
                return GenerateEmptyXml(null);
            }

            var instance = _BpRepository.FindInstanceByInstanceId(bpInstanceId);
            cf_user_snapshot? initiator = null;
            DateTime? initiatedTime = null;
            DateTime? taskTime = null;

            if (instance != null)
            {
                initiator = instance.cf_user_snapshot;
                initiatedTime = instance.start_date;
                // The task time is the start date of the newest unfinished worker history for the
                // instance, which is the task currently in progress.
                var currUserTaskActivities =
                    (from i in _DbContext.cf_bp_worker_instance_history
                     where
                         i.cf_bp_worker_instances.cf_bp_main_instances.bp_instance_id == instance.bp_instance_id &&
                         i.finish_date == null
                     orderby i.start_date descending
                     select i.start_date).FirstOrDefault();

                taskTime = currUserTaskActivities;
            }

            return GenerateXml(bpInstanceId, null, initiator, -1, initiatedTime, taskTime);
        }

        /// <summary>
        /// Writes process id and name only when the submission is linked to an instance process.
        /// The business process id, name and time zone come from the submission's process when it
        /// has one, and from the form's first process otherwise.
        /// </summary>
        void AddSubmissionAndProcessData(ref XElement parentElement, cf_submissions? submission, cf_forms? form)
        {
            if (submission != null)
            {
                AddSubmissionData(parentElement, submission);

                if(submission.cf_bp_main_instances != null && submission.cf_bp_main_instances.cf_bp_processes != null)
                {
                    parentElement.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_ID, submission.cf_bp_main_instances.cf_bp_processes.process_id));
                    parentElement.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_NAME, submission.cf_bp_main_instances.cf_bp_processes.process_name));
                }
			}

			if (form != null)
			{
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_FORM_ID, form.form_id));
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_FORM_NAME, form.name));
			}

			if (submission != null && submission.cf_bp_main_instances != null && submission.cf_bp_main_instances.cf_bp_processes != null)
			{
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_ID_VALUE, submission.cf_bp_main_instances.cf_bp_processes.cf_business_processes.bp_id));
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_NAME_VALUE, submission.cf_bp_main_instances.cf_bp_processes.cf_business_processes.name));
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_TIME_ZONE, GenerateTimeZoneToken(submission.cf_bp_main_instances.cf_bp_processes.tz_setting)));
			}
			else if (form != null)
			{
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_ID_VALUE, form.cf_bp_processes.FirstOrDefault().cf_business_processes.bp_id));
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_BPPOC_NAME_VALUE, form.cf_bp_processes.FirstOrDefault().cf_business_processes.name));
				parentElement.Add(new XElement(NoTranslate.STR_XPATH_PROCESS_TIME_ZONE, GenerateTimeZoneToken(form.cf_bp_processes.FirstOrDefault().tz_setting)));
			}
		}

        /// <summary>
        /// Maps each step to one submission and writes the pairs through AddStepSubmissionData. The
        /// latest form submission's step is filled first, so it wins over history. Each other step
        /// takes the submission of its most recently finished completed history entry that has a
        /// submission.
        /// </summary>
        void _AddStepSubmissionInfo(ref XElement parentElement, cf_bp_main_instances? instance, cf_submissions? latestSubmission)
        {
            if (parentElement == null || instance == null)
            {
                return;
            }
            Dictionary<cf_bp_steps, cf_submissions> submissions = new Dictionary<cf_bp_steps, cf_submissions>();

            if (latestSubmission != null && latestSubmission is cf_form_submissions)
            {
                cf_bp_step_form_mapping mapping = ((cf_form_submissions)latestSubmission).cf_bp_step_form_mapping;
                if (mapping != null)
                {
                    cf_bp_steps step = mapping.cf_bp_steps;
                    submissions[step] = latestSubmission;
                }
            }
            // Compared as a string because the query below filters on the stored status text.
            String status = RoutingHistoryStatus.complete.StatusString();

            foreach (var worker_instance_history in
                _DbContext.cf_bp_worker_instance_history.Where(
                    wih => wih.cf_bp_worker_instances.cf_bp_main_instances.bp_instance_id == instance.bp_instance_id
                    && wih.finish_date != null
                    && wih.status == status
                    && wih.submission != null
                    ).GroupBy(wih => wih.cf_bp_steps))
            {
                // If we already stored this, then skip.
                if (submissions.ContainsKey(worker_instance_history.Key) || worker_instance_history.Count() == 0)
                {
                    continue;
                }
                cf_bp_worker_instance_history wih = worker_instance_history.OrderByDescending(h => h.finish_date).FirstOrDefault();
                if (wih != null)
                {
                    submissions[worker_instance_history.Key] = wih.submission;
                }
            }

            foreach (cf_bp_steps step in submissions.Keys)
            {
                cf_submissions submission = submissions[step];
                AddStepSubmissionData(parentElement, step, submission);
            }
        }

        /// <summary>
        /// Writes payment data for one submission, using the first payment row found for its id; a
        /// null submission or no payment adds nothing.
        /// </summary>
        void SearchPaymentForSubmission(cf_submissions? submit, ref XElement parentElement)
		{
			if (submit != null)
			{
				cf_payment_history payment = _DbContext.cf_payment_history.Where(p => p.submission_id == submit.submission_id).FirstOrDefault();
				if (payment != null)
				{
					AppendPaymentXMLData(ref parentElement, payment);
				}
			}
		}

        /// <summary>
        /// Finds the newest completed saveToLF service task of the instance and adds the saved form
        /// data from its stored JSON context. When the viewed submission has a worker history, only
        /// saves finished before that history count. For example, with saves finished at t1 and t3
        /// and the viewed submission finished at t2, the t1 save is used.
        /// </summary>
        void SearchHistoryContextForSavedForm(XElement parentElement, int bpInstanceId, cf_submissions? lastSubmission)
        {
            _AppContext.TraceMethodEnter($"instance {bpInstanceId}");
            cf_bp_worker_instance_history? worker_instance_history = null;
            if (lastSubmission?.submission_worker_instance_history != null)
            {
                var submissionHistory = lastSubmission.submission_worker_instance_history;
                // Including the extended data loads history_context together with the history row.
                worker_instance_history = _DbContext.cf_bp_worker_instance_history.Include("worker_instance_history_extended_data")
                                              .Where(wih => wih.cf_bp_worker_instances.bp_instance_id == bpInstanceId
                                                  && wih.cf_bp_steps.step_type == "serviceTask"
                                                  && wih.cf_bp_steps.step_sub_type == "saveToLF"
                                                  && wih.finish_date != null
                                                  && wih.finish_date < submissionHistory.finish_date
                                                  && wih.status == "complete")
                                              .OrderByDescending(wih => wih.finish_date)
                                              .FirstOrDefault();
            }
            else
            {
                worker_instance_history = _DbContext.cf_bp_worker_instance_history.Include("worker_instance_history_extended_data")
                                              .Where(wih => wih.cf_bp_worker_instances.bp_instance_id == bpInstanceId
                                                  && wih.cf_bp_steps.step_type == "serviceTask"
                                                  && wih.cf_bp_steps.step_sub_type == "saveToLF"
                                                  && wih.finish_date != null
                                                  && wih.status == "complete")
                                              .OrderByDescending(wih => wih.finish_date)
                                              .FirstOrDefault();
            }

            // A missing history row, missing extended data or null context all end the search
            // without adding elements.
            var context = worker_instance_history?.worker_instance_history_extended_data?.history_context;
            if (context != null)
            {
                // The JSON context is deserialized into SaveToObnevioHistoryContext before
                // AddSavedFormData writes its contents.
                var ctx = JsonConvert.DeserializeObject<SaveToObnevioHistoryContext>(context);
                AddSavedFormData(parentElement, ctx);
            }

            _AppContext.TraceMethodExit();
        }
    }
}
