/*
 * Builds optional metadata about a stored data entry or dataset, setting only the properties whose
 * bits are set in an Options mask. The entry constructor reads user, snapshot, time and choice
 * details from the linked submission. Both constructors share one helper that derives a field type
 * label from the dataset. Properties that are not selected stay null.
 */
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;

namespace Obnevio.Forms.Routing
{
    public class XMLExtDataInfo
    {
        [Flags]
        public enum Options
        {
            /// <summary>
            /// Every bit is set, so HasFlag returns true for each option.
            /// </summary>
            ALL = -1,
            NONE = 0,
            UserName = 1,
            UserId = 2,
            SnapShotName = 4,
            SnapShotId = 8,
            Sid = 16,
            TimeSubmission = 32,
            FieldType = 64,
        }

        public string _UserName { get; private set; }
        public int? _UserId { get; private set; }
        public string _SnapshotName { get; private set; }
        public int? _SnapshotId { get; private set; }
        public DateTime? _TimeSubmission { get; private set; }
        public string _UserSid { get; private set; }
        public string _FieldType { get; private set; }
        public Dictionary<string, SubmissionChoiceData> _Choices { get; private set; }

        public XMLExtDataInfo(cf_bp_data bpData, Options ext, Dictionary<string, SubmissionChoiceData> choices = null)
        {
            UpdateFieldType(bpData.cf_bp_dataset, ext);
            var submission = bpData.cf_submissions;
            // When there is no submission, all user, snapshot and time properties stay null, and
            // so does _Choices, even if choices were passed.
            if (submission != null)
            {
                if (ext.HasFlag(Options.UserId))
                    _UserId = submission.cf_user_snapshot.cf_users.user_id;
                if (ext.HasFlag(Options.UserName))
                    _UserName = submission.cf_user_snapshot.cf_users.username;
                if (ext.HasFlag(Options.SnapShotId))
                    _SnapshotId = submission.cf_user_snapshot.id;
                if (ext.HasFlag(Options.SnapShotName))
                    _SnapshotName = submission.cf_user_snapshot.displayname;
                if (ext.HasFlag(Options.TimeSubmission))
                    _TimeSubmission = submission.date_created;
                if (ext.HasFlag(Options.Sid))
                    _UserSid = submission.cf_user_snapshot.sid;
                // Choices are stored whenever a submission exists, whatever flags are set.
                _Choices = choices;
            }

        }

        /// <summary>
        /// Only _FieldType can be filled here; every other property stays null.
        /// </summary>
        public XMLExtDataInfo(cf_bp_dataset bpDataSet, Options ext)
        {
            UpdateFieldType(bpDataSet, ext);
        }

        private void UpdateFieldType(cf_bp_dataset bpDataSet, Options ext)
        {
            // Without the FieldType bit, _FieldType stays null.
            if (ext.HasFlag(Options.FieldType))
            {
                if (bpDataSet.attribute_type == "number")
                {
                    // Inside a Geolocation parent, a member named "Latitude" gives "latitude" and
                    // any other name gives "longitude", so "Altitude" would give "longitude".
                    if (bpDataSet.member.parent_entity != null && bpDataSet.member.parent_entity.name == "Geolocation")
                        _FieldType = bpDataSet.member.name == "Latitude" ? "latitude" : "longitude";
                    else
                        _FieldType = "number";
                } else
                    _FieldType = bpDataSet.attribute_type;
            }
        }
    }
}
