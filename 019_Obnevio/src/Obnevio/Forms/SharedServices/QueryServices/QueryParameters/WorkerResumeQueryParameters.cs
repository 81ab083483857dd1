/*
 * Turns raw request strings into typed settings for listing worker resumes: listing modes, an
 * offline filter, field selections for instances, workers and teams, instance status, approval and
 * owner filters, and resume statuses. The public constructor runs the private one and then
 * Initialize, which parses enums case-insensitively and keeps each field string only when its mode
 * is not None. Approval and owner keep only the first comma-separated value, and the getters read
 * a missing value or "all" as empty. ReplaceSelfWithSID swaps a literal "self" for a caller's SID,
 * so it must run after Initialize.
 */
using Obnevio.Forms.EntityModels.QueryObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class WorkerResumeQueryParameters : DCFieldsSelectorBase, IWorkerResumeQueryParameters
    {
        WorkerResumeListingMode _WorkerResumeMode;
        InstanceListingMode _InstanceListingMode;
        WorkerInstanceListingMode _WorkerInstanceMode;
        BPOfflineFilter _BPOffline;
        WorkerResumePreLoadingComponents _PreLoadingComponents;
        string _Approval = null;
        string _Owner = null;
        string _InstanceFields;
        string _WorkerInstanceFields;
        string _TeamFields;
        /// <summary>
        /// Unlike the history-resume parameters, this list starts null and is created only when
        /// Initialize gets a non-null status string. The constructor's "" default ensures that
        /// unless null is passed explicitly, and WorkerResumeStatus needs the list to exist.
        /// </summary>
        List<EntityModels.WorkerInstanceToResumeStatus> _WorkerResumeStatus;
        private string _instanceStatus;

        public string InstanceStatus
        {
            get
            {
                return _instanceStatus;
            }
        }

        public WorkerResumeListingMode WorkerResumeListingMode { get { return _WorkerResumeMode; } }
        public InstanceListingMode InstanceListingMode { get { return _InstanceListingMode; } }
        public WorkerInstanceListingMode WorkerInstanceListingMode { get { return _WorkerInstanceMode; } }
        public WorkerResumePreLoadingComponents PreLoadingComponents { get { return _PreLoadingComponents; } }
        public EntityModels.WorkerInstanceToResumeStatus[] WorkerResumeStatus { get { return _WorkerResumeStatus.ToArray(); } }
        public BPOfflineFilter BPOfflineFilter { get { return _BPOffline; } }

        public string InstanceFields { get { return _InstanceFields; } }
        public string WorkerInstanceFields { get { return _WorkerInstanceFields; } }
        public string TeamFields { get { return _TeamFields; } }

        public string Approval
        {
            get
            {
                // A missing value, or "all" in any case, means no approval filter, so "ALL" reads
                // as an empty string.
                if (_Approval == null || _Approval.ToLower() == "all")
                {
                    return string.Empty;
                }
                return _Approval;
            }
        }

        public string Owner
        {
            get
            {
                if (_Owner == null || _Owner.ToLower() == "all")
                {
                    return string.Empty;
                }
                return _Owner;
            }
        }

        private WorkerResumeQueryParameters()
        {
            _PreLoadingComponents = null;

        }

        public WorkerResumeQueryParameters(string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string workerMode, string worker_fields, string instanceMode, string instance_fields, string instanceStatus = "", string workerStatus = "", string filterByTaskOwner = "", string offline = "all", string team_fields = "")
            : this()
        {
            Initialize(
                workerResumeMode, workerResume_fields, filterByAssignedUsers, workerMode, worker_fields, instanceMode, instance_fields, instanceStatus, workerStatus, filterByTaskOwner, offline, team_fields
                );
        }

        public void Initialize(string workerResumeMode, string workerResume_fields, string filterByAssignedUsers, string workerMode, string worker_fields, string instanceMode, string instance_fields, string instanceStatus, string workerStatus, string filterByTaskOwner, string offline, string team_fields)
        {
            System.Enum.TryParse(workerResumeMode, true, out _WorkerResumeMode);
            System.Enum.TryParse(instanceMode, true, out _InstanceListingMode);
            System.Enum.TryParse(workerMode, true, out _WorkerInstanceMode);
            // The offline filter defaults to "all" in the constructor and is parsed like the
            // listing modes.
            System.Enum.TryParse(offline, true, out _BPOffline);

            if (_InstanceListingMode != InstanceListingMode.None)
            {
                _InstanceFields = instance_fields;
            }
            if (_WorkerInstanceMode != WorkerInstanceListingMode.None)
            {
                _WorkerInstanceFields = worker_fields;
            }
            if (instanceStatus != null)
            {
                _instanceStatus = instanceStatus;
            }
            else
            {
                _instanceStatus = "all";
            }

            if (_WorkerResumeMode != WorkerResumeListingMode.None)
            {
                _FieldArrayStr = workerResume_fields;
                if (!String.IsNullOrEmpty(filterByAssignedUsers))
                {
                    // Only the first listed user is kept: "self,u2" stores "self".
                    _Approval = filterByAssignedUsers.Split(',')[0];
                }
                if (!String.IsNullOrEmpty(filterByTaskOwner))
                {
                    _Owner = filterByTaskOwner.Split(',')[0];
                }
                // Empty or null team fields fall back to a fixed default list, but only when the
                // resume mode is set; otherwise _TeamFields stays unset.
                _TeamFields = String.IsNullOrEmpty(team_fields) ? "id,name,yourAdminRights,yourMemberRights,settings" : team_fields;
            }
            // Unrecognized items are dropped, so the default "" splits to one empty item and
            // yields an empty list.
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

        /// <summary>
        /// The comparison with "self" is exact and case-sensitive, unlike the getters' "all" check,
        /// so "Self" is left as it is. Example: _Approval "self" and sid "abc" make Approval return
        /// "abc".
        /// </summary>
        public void ReplaceSelfWithSID(string sid)
        {
            if (_Approval == "self")
            {
                _Approval = sid;
            }
            if (_Owner == "self")
            {
                _Owner = sid;
            }
        }

    }
}
