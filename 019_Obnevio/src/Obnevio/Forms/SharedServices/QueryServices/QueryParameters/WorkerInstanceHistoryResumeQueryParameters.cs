/*
 * Turns raw query-string options into typed settings for listing completed worker resumes: listing
 * modes, field selections, instance status, an owner filter and a list of resume statuses. Each
 * public constructor runs the private one and then the matching Initialize overload. The
 * two-argument overload sets only the resume listing mode and its field string, while the long one
 * fills everything. Enum options are parsed case-insensitively with Enum.TryParse, and a field
 * string is kept only when its mode parsed to something other than None; Initialize can run again,
 * and members a call does not set keep their earlier values.
 */
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class WorkerInstanceHistoryResumeQueryParameters : DCFieldsSelectorBase, IWorkerInstanceHistoryResumeParameters
    {
        WorkerInstanceHistoryResumeListingMode _WorkerInstanceHistoryResumeListingMode;
        InstanceListingMode _InstanceListingMode;
        WorkerInstanceListingMode _WorkerInstanceMode;
        WorkerResumePreLoadingComponents _PreLoadingComponents;
        string[] _OwnerList = null;
        string _InstanceFields;
        string _WorkerInstanceFields;
        /// <summary>
        /// Starts empty so WorkerResumeStatus returns an empty array when no status string is ever
        /// parsed, as with the two-argument overload.
        /// </summary>
        List<EntityModels.WorkerInstanceToResumeStatus> _WorkerResumeStatus = new List<EntityModels.WorkerInstanceToResumeStatus>();
        private string _instanceStatus;

        public string InstanceStatus
        {
            get
            {
                return _instanceStatus;
            }
        }

        public WorkerInstanceHistoryResumeListingMode WorkerInstanceHistoryResumeListingMode { get { return _WorkerInstanceHistoryResumeListingMode; } }
        public InstanceListingMode InstanceListingMode { get { return _InstanceListingMode; } }
        public WorkerInstanceListingMode WorkerInstanceListingMode { get { return _WorkerInstanceMode; } }
        public WorkerResumePreLoadingComponents PreLoadingComponents { get { return _PreLoadingComponents; } }
        /// <summary>
        /// ToArray hands out a copy, so callers cannot change the stored list.
        /// </summary>
        public EntityModels.WorkerInstanceToResumeStatus[] WorkerResumeStatus { get { return _WorkerResumeStatus.ToArray(); } }

        public string InstanceFields { get { return _InstanceFields; } }
        public string WorkerInstanceFields { get { return _WorkerInstanceFields; } }
        public string[] OwnerList
        {
            get
            {
                // A missing list, or any entry equal to "all" in any case, means no owner filter.
                // Entries are not trimmed, so "u1,ALL" gives an empty array while "u1, all" keeps
                // both entries.
                if (_OwnerList == null || _OwnerList.Any(t => t.ToLower() == "all"))
                {
                    return _Empty;
                }
                return _OwnerList;
            }
        }


        /// <summary>
        /// A constant empty array.
        /// </summary>
        string[] _Empty = new string[0];

        private WorkerInstanceHistoryResumeQueryParameters()
        {
            _PreLoadingComponents = null;

        }

        public WorkerInstanceHistoryResumeQueryParameters(string completedWorkerResumeMode, string completedWorkerResume_fields)
            : this()
        {
            Initialize(
                completedWorkerResumeMode, completedWorkerResume_fields
                );
        }

        public void Initialize(string completedWorkerResumeMode, string completedWorkerResume_fields)
        {
            // When the parse fails, TryParse writes the enum's default value into the field; the
            // result flag is not checked.
            System.Enum.TryParse(completedWorkerResumeMode, true, out _WorkerInstanceHistoryResumeListingMode);
            if (_WorkerInstanceHistoryResumeListingMode != WorkerInstanceHistoryResumeListingMode.None)
            {
                _FieldArrayStr = completedWorkerResume_fields;
            }

        }

        public WorkerInstanceHistoryResumeQueryParameters(string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string workerMode, string worker_fields, string instanceMode, string instance_fields, string instanceStatus = "", string workerStatus = "", string filterByTaskOwner = "")
            : this()
        {
            Initialize(
                workerResumeMode, workerResume_fields, filterByAssignedUsers, workerMode, worker_fields, instanceMode, instance_fields, instanceStatus, workerStatus, filterByTaskOwner
                );
        }

        public void Initialize(string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string workerMode, string worker_fields, string instanceMode, string instance_fields, string instanceStatus, string workerStatus, string filterByTaskOwner)
        {
            System.Enum.TryParse(workerResumeMode, true, out _WorkerInstanceHistoryResumeListingMode);
            System.Enum.TryParse(instanceMode, true, out _InstanceListingMode);
            System.Enum.TryParse(workerMode, true, out _WorkerInstanceMode);

            if (_InstanceListingMode != InstanceListingMode.None)
            {
                _InstanceFields = instance_fields;
            }
            if (_WorkerInstanceMode != WorkerInstanceListingMode.None)
            {
                _WorkerInstanceFields = worker_fields;
            }
            // Only null becomes "all", and the default empty string is stored as it is. So an
            // omitted argument gives "" and an explicit null gives "all".
            if (instanceStatus != null)
            {
                _instanceStatus = instanceStatus;
            }
            else
            {
                _instanceStatus = "all";
            }

            if (_WorkerInstanceHistoryResumeListingMode != WorkerInstanceHistoryResumeListingMode.None)
            {
                _FieldArrayStr = workerResume_fields;
                // Owners are read only when the resume listing mode is not None, and the filter is
                // split on commas without trimming.
                if (!String.IsNullOrEmpty(filterByTaskOwner))
                {
                    _OwnerList = filterByTaskOwner.Split(',');
                }
            }
            // A null string keeps the current list and any other string replaces it. Unrecognized
            // items are dropped, so the default "" splits to one empty item, fails to parse and
            // yields an empty list. Numeric text also parses, as Enum.TryParse allows.
            if (workerStatus != null)
            {
                _WorkerResumeStatus = new List<EntityModels.WorkerInstanceToResumeStatus>();
                var arr = workerStatus.Split(',');
                foreach (var item in arr)
                {
                    EntityModels.WorkerInstanceToResumeStatus status;
                    if (System.Enum.TryParse(item, true, out status))
                    {
                        _WorkerResumeStatus.Add(status);
                    }
                }
            }

        }
    }
}
