/*
 * Holds the settings for listing instances: listing and total-count modes, nested worker instance
 * parameters, and comma-separated filter lists. The constructor parses the modes, builds the
 * nested parameters and splits each non-empty list on commas. The properties turn the stored
 * strings into their final form on every read, while PreLoadingComponents is worked out once and
 * cached. An "all" entry empties the user filters, and category names map to numeric codes.
 */
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Instance listing query parameters.
    /// </summary>
    public class InstanceQueryParameters : DCFieldsSelectorBase, IInstanceQueryParameters
    {
        private InstanceListingMode _InstanceMode;
        private InstancePreLoadingComponents _PreLoadingComponents;
        /// <summary>
        /// One shared empty array, returned by the user filter properties whenever their list
        /// contains "all".
        /// </summary>
        private string[] _Empty = { };
        /// <summary>
        /// These lists start empty, so a null or empty constructor argument leaves the filter empty
        /// rather than null.
        /// </summary>
        private string[] _StartedByList = { };
        private string[] _AssignedToList = { };
        private string[] _BpIdsList = { };
        private string[] _Categories = { };
        private string[] _SubmissionByList = { };
        private TotalCountListingMode _TotalCountPopulationMode;

        /// <summary>
        /// Worker Instance query parameters.
        /// </summary>
        public IWorkerInstanceQueryParameters WorkerInstanceQueryParameters { get; set; }

        /// <summary>
        /// Total count population mode.
        /// </summary>
        public TotalCountListingMode TotalCountPopulationMode
        {
            get
            {
                return _TotalCountPopulationMode;
            }
        }


        /// <summary>
        /// Instance listing mode.
        /// </summary>
        public InstanceListingMode InstanceMode
        {
            get
            {
                return _InstanceMode;
            }
        }

        /// <summary>
        /// Users who started the instances, empty when "all" is given.
        /// </summary>
        public String[] StartedByList
        {
            get
            {
                // The match ignores case but not spaces: "Bob,ALL" returns the empty array, while
                // "Bob, all" keeps both entries because " all" does not equal "all".
                if (_StartedByList.Any(t => t.ToLower() == "all"))
                {
                    return _Empty;
                }
                return _StartedByList;
            }
        }

        public String[] AssignedToList
        {
            get
            {
                if (_AssignedToList.Any(t => t.ToLower() == "all"))
                {
                    return _Empty;
                }
                return _AssignedToList;
            }
        }

        public String[] SubmissionByList
        {
            get
            {
                if (_SubmissionByList.Any(t => t.ToLower() == "all"))
                {
                    return _Empty;
                }
                return _SubmissionByList;
            }
        }

        public int[] BpIdsList
        {
            get
            {
                // Every entry must be numeric text; "3,12" gives {3, 12}, and an entry such as "x"
                // makes Convert.ToInt32 throw when this is read.
                return _BpIdsList.Select(n => Convert.ToInt32(n)).ToArray();
            }
        }

        public int[] Categories
        {
            get
            {
                // A fresh array is built on each read from the stored category names.
                List<int> lstCategories = new List<int>();

                foreach (string categoryAsStr in _Categories)
                {
                    InstanceCategory category;
                    // Names that do not parse are skipped; a parsed value adds one code for each
                    // flag it contains.
                    if (Enum.TryParse(categoryAsStr, true, out category))
                    {
                        if (category.HasFlag(InstanceCategory.ARCHIVED))
                        {
                            lstCategories.Add(99);
                        }
                        if (category.HasFlag(InstanceCategory.CANCELLED))
                        {
                            lstCategories.Add(3);
                        }
                        if (category.HasFlag(InstanceCategory.COMPLETED))
                        {
                            lstCategories.Add(2);
                            // COMPLETED adds two codes; "completed,running" gives {2, 5, 1}.
                            lstCategories.Add(5);
                        }
                        if (category.HasFlag(InstanceCategory.RUNNING))
                        {
                            lstCategories.Add(1);
                        }
                        if (category.HasFlag(InstanceCategory.TERMINATED))
                        {
                            lstCategories.Add(4);
                        }
                        if (category.HasFlag(InstanceCategory.TERMINATEENDEVENT))
                        {
                            // Duplicates are not removed: "completed,terminateEndEvent" gives {2,
                            // 5, 5}.
                            lstCategories.Add(5);
                        }
                    }
                }

                return lstCategories.ToArray();
            }
        }

        public InstancePreLoadingComponents PreLoadingComponents
        {
            get
            {
                // Built only on the first read and then cached, so WorkerInstanceQueryParameters
                // must already be set, as the constructor does, before anyone reads this.
                if (this._PreLoadingComponents == null)
                {
                    this._PreLoadingComponents = new InstancePreLoadingComponents();
                    this._PreLoadingComponents.Components = new List<InstanceComponents>();
                    if (this.WorkerInstanceQueryParameters != null)
                    {
                        // The worker component is preloaded only for these three worker modes;
                        // every other mode leaves the component list empty.
                        if (this.WorkerInstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.USED_FOR_RETRY_ONLY
                            || this.WorkerInstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.USED_FOR_INTERRUPT_ONLY
                            || this.WorkerInstanceQueryParameters.WorkerInstancePopulationMode == WorkerInstanceListingMode.USED_FOR_SKIP_ONLY)
                        {
                            this._PreLoadingComponents.Components.Add(InstanceComponents.WORKER);
                        }
                    }
                }
                return this._PreLoadingComponents;
            }
        }

        /// <summary>
        /// Construct Instance List parameters.
        /// </summary>
        /// <param name="instanceMode"></param>
        /// <param name="instance_fields"></param>
        /// <param name="steps_fields"></param>
        /// <param name="totalCountMode"></param>
        /// <param name="startedByList"></param>
        /// <param name="assignedToList"></param>
        /// <param name="submissionByList"></param>
        /// <param name="bpIdsList"></param>
        /// <param name="categories"></param>
        /// <param name="workerMode"></param>
        /// <param name="worker_fields"></param>
        /// <param name="workerHistoryMode"></param>
        /// <param name="worker_history_fields"></param>
        /// <param name="stepMode"></param>
        /// <param name="step_fields"></param>
        /// <param name="submissionMode"></param>
        /// <param name="submission_fields"></param>
        /// <param name="workerResumeMode"></param>
        /// <param name="workerResume_fields"></param>
        /// <param name="filterByAssignedUsers"></param>
        /// <param name="completedWorkerResumeMode"></param>
        /// <param name="completedWorkerResume_fields"></param>
        /// <param name="workerResumeStatus"></param>
        /// <param name="paymentHistoryMode"></param>
        /// <param name="paymentHistory_fields"></param>
        /// <param name="wokerHistoryStepMode"></param>
        /// <param name="worker_history_step_fields"></param>
        /// <param name="workerHistoryOnlyGetLatest"></param>
        public InstanceQueryParameters(String instanceMode, String instance_fields, String steps_fields,
            String totalCountMode, String startedByList, String assignedToList, String submissionByList, String bpIdsList, String categories,
            String workerMode, String worker_fields, String workerHistoryMode, String worker_history_fields, String stepMode, String step_fields, String submissionMode, String submission_fields, String workerResumeMode, String workerResume_fields, string filterByAssignedUsers,
            string completedWorkerResumeMode, string completedWorkerResume_fields, string workerResumeStatus,
            string paymentHistoryMode, string paymentHistory_fields, string wokerHistoryStepMode, string worker_history_step_fields, bool workerHistoryOnlyGetLatest)
        {

            // A mode that fails to parse falls back to the enum's default value instead of
            // throwing.
            InstanceListingMode.TryParse(instanceMode, true, out _InstanceMode);
            TotalCountListingMode.TryParse(totalCountMode, true, out _TotalCountPopulationMode);
            this.WorkerInstanceQueryParameters = new WorkerInstanceQueryParameters(workerMode, worker_fields,
                workerHistoryMode, worker_history_fields, stepMode, step_fields, submissionMode, submission_fields,
                workerResumeMode, workerResume_fields, filterByAssignedUsers, completedWorkerResumeMode, completedWorkerResume_fields, workerResumeStatus,
                paymentHistoryMode, paymentHistory_fields, wokerHistoryStepMode, worker_history_step_fields, workerHistoryOnlyGetLatest);
            // The instance field list is stored as given, with no mode check that could skip it.
            _FieldArrayStr = instance_fields;
            // The user and id filters are split on commas with no trimming, so any spaces stay
            // part of each entry.
            if (!String.IsNullOrEmpty(startedByList))
            {
                _StartedByList = startedByList.Split(',');
            }
            if (!String.IsNullOrEmpty(assignedToList))
            {
                _AssignedToList = assignedToList.Split(',');
            }
            if (!String.IsNullOrEmpty(bpIdsList))
            {
                _BpIdsList = bpIdsList.Split(',');
            }
            if (!String.IsNullOrEmpty(submissionByList))
            {
                _SubmissionByList = submissionByList.Split(',');
            }
            if (!String.IsNullOrEmpty(categories))
            {
                _Categories = categories.Split(',');
            }
            else
            {
                // With no categories given, the default list holds the single name "all", which
                // Categories then tries to parse like any other name.
                _Categories = new string[] { "all" };
            }
        }
    }
}
