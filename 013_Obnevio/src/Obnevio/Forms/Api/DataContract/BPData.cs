/*
 * Looks up a business-process submission or main instance by its ids and returns its variable data
 * as XML. Two overloads also fill a string dictionary of submission metadata. Callers set
 * MainInstanceId and, where needed, SubmissionId first. Each method then opens a new entity
 * context and stores it in the shared _DB property. It fills ProcessId and Initiator from the row
 * it finds, and the submission overloads pass the ids to VariableXMLGenerator to build the XML.
 * Dictionary entries are keyed by the SubmissionDataKey constants.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Web;

using Obnevio.Forms;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.CommonUtils.Redaction;
using Obnevio.Forms.Routing;
using WebCommonCtrls.XML_Extensions;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "BPData", Namespace = "")]
    public class BPData : BaseModel
    {
        /// <summary>
        /// None of these properties is a DataMember, so a data contract serializer does not write
        /// them even though the class is a DataContract.
        /// </summary>
        public int MainInstanceId { get; set; }
        public int SubmissionId { get; set; }
        public int ProcessId { get; set; }
        public string Initiator { get; set; }

        /// <summary>
        /// Get variables of the submission
        /// </summary>
        public XmlDocument GetBPDataBySubmissionId()
        {
            // The context is disposed when the block ends, so the query and every navigation
            // property read below must happen while it is still open.
            using (this._DB = new CymeTixEntities())
            {
                // Both ids must match the same row; eager-loading the main instance lets
                // submission.cf_bp_main_instances be read without a separate query.
                cf_submissions submission = this._DB.cf_submissions
                    .Include("cf_bp_main_instances")
                    .FirstOrDefault(s => s.submission_id == this.SubmissionId &&
                        s.bp_instance_id == this.MainInstanceId);

                if(submission == null)
                {
                    throw new Exception("Submission cannot be found by given submission id");
                }

                // A submission is treated as either a form submission, whose nullable process id
                // is read through Value, or a data submission; any other subtype makes the cast in
                // the else branch throw.
                if(submission is cf_form_submissions)
                {
                    this.ProcessId = ((cf_form_submissions)submission).process_id.Value;
                }
                else
                {
                    this.ProcessId = ((cf_data_submissions)submission).process_id;
                }

                // This overload uses the snapshot's display name, whereas the dictionary overload
                // stores the raw username.
                this.Initiator = submission.cf_bp_main_instances.cf_user_snapshot.GetDisplayName();
                return new VariableXMLGenerator(this._AppContext).GetLatestDataBySubmission(this.MainInstanceId, 0, this.SubmissionId, submission.cf_bp_main_instances.cf_user_snapshot).ToXmlDocument();
            }
        }

        /// <summary>
        /// These are the keys of the submissionData dictionary; the time zone entry is stored under
        /// BPTimeZone, so readers should use the constant rather than the property name.
        /// </summary>
        public const string SubmissionDataKey_Initiator = "Initiator";
        public const string SubmissionDataKey_Action = "Action";
        public const string SubmissionDataKey_Comment = "Comment";
        public const string SubmissionDataKey_Submitter = "Submitter";
        public const string SubmissionDataKey_TimeZone = "BPTimeZone";
        public const string SubmissionDataKey_CreationDate = "CreationDate";
        public const string SubmissionDataKey_StartDate = "StartDate";

        /// <summary>
        /// Get variables of the submission
        /// </summary>
        public XmlDocument GetBPDataBySubmissionId(out IDictionary<string, string> submissionData)
        {
            using (this._DB = new CymeTixEntities())
            {
                cf_submissions submission = this._DB.cf_submissions
                    .Include("cf_bp_main_instances")
                    .FirstOrDefault(s => s.submission_id == this.SubmissionId &&
                        s.bp_instance_id == this.MainInstanceId);

                if (submission == null)
                {
                    // Both ids are attached to Exception.Data so a handler can log which lookup
                    // failed.
                    throw new Exception("Submission cannot be found by given submission id")
                    {
                        Data =
                        {
                            { "SubmissionId", this.SubmissionId },
                            { "MainInstanceId", this.MainInstanceId }
                        }
                    };
                }

                if (submission is cf_form_submissions)
                {
                    this.ProcessId = ((cf_form_submissions)submission).process_id.Value;
                }
                else
                {
                    this.ProcessId = ((cf_data_submissions)submission).process_id;
                }
                
                this.Initiator = submission.cf_bp_main_instances.cf_user_snapshot.username;

                submissionData = new Dictionary<string, string>();
                submissionData[SubmissionDataKey_Initiator] = this.Initiator;
                submissionData[SubmissionDataKey_Action] = submission.action;
                submissionData[SubmissionDataKey_Comment] = submission.comment;
                submissionData[SubmissionDataKey_Submitter] = submission.cf_user_snapshot.username;
                // If reading the time zone through the process navigation throws, the key is still
                // added with a null value, so callers find the key present either way.
                try
                {
                    submissionData[SubmissionDataKey_TimeZone] = submission.cf_bp_main_instances.cf_bp_processes.tz_setting;
                }
                catch(Exception)
                {
                    submissionData[SubmissionDataKey_TimeZone] = null;
                }

                //Add submission date
                {
                    // SpecifyKind labels the stored value as UTC without shifting it, so the
                    // round-trip "o" format ends in Z rather than a local offset.
                    DateTime dateCreated = DateTime.SpecifyKind(submission.date_created, DateTimeKind.Utc);

                    submissionData[SubmissionDataKey_CreationDate] = dateCreated.ToString("o");
                }

                //Add start date
                {
                    DateTime? startDate = submission.cf_bp_main_instances.start_date;

                    // StartDate is added only when the instance has a start date, so unlike
                    // CreationDate the key can be absent.
                    if (startDate != null)
                    {
                        DateTime startedOn = DateTime.SpecifyKind(startDate.Value, DateTimeKind.Utc);

                        submissionData[SubmissionDataKey_StartDate] = startedOn.ToString("o");
                    }
                }

                VariableXMLGenerator xmlGenerator = new VariableXMLGenerator(this._AppContext);
                // This option is set only in this overload; the first overload leaves the
                // generator's default.
                xmlGenerator.ExcludeOtherCheckboxValueIfNotPresent = true;
                return xmlGenerator.GetLatestDataBySubmission(this.MainInstanceId, 0, this.SubmissionId, submission.cf_bp_main_instances.cf_user_snapshot).ToXmlDocument();
            }
        }

        /// <summary>
        /// Get variables of the main instance
        /// </summary>
        public XmlDocument GetBPDataByMainInstanceId(out IDictionary<string, string> submissionData)
        {
            using (this._DB = new CymeTixEntities())
            {
                cf_bp_main_instances mainInstance = this._DB.cf_bp_main_instances
                    .FirstOrDefault(s => s.bp_instance_id == this.MainInstanceId);

                if (mainInstance == null)
                {
                    throw new Exception("Submission cannot be found by given maininstance id")
                    {
                        Data =
                        {
                            { "MainInstanceId", this.MainInstanceId }
                        }
                    };
                }

                this.Initiator = mainInstance.cf_user_snapshot.username;

                // No submission row is involved, so the submission-specific entries get the
                // localized not-available text instead of being left out; StartDate is still
                // omitted when empty.
                submissionData = new Dictionary<string, string>();
                submissionData[SubmissionDataKey_Initiator] = this.Initiator;
                submissionData[SubmissionDataKey_Action] = FormsResource.Properties.Resources.STR_NOT_AVAILABLE;
                submissionData[SubmissionDataKey_Comment] = FormsResource.Properties.Resources.STR_NOT_AVAILABLE;
                submissionData[SubmissionDataKey_Submitter] = FormsResource.Properties.Resources.STR_NOT_AVAILABLE;
                submissionData[SubmissionDataKey_CreationDate] = FormsResource.Properties.Resources.STR_NOT_AVAILABLE;
                try
                {
                    submissionData[SubmissionDataKey_TimeZone] = mainInstance.cf_bp_processes.tz_setting;
                }
                catch (Exception)
                {
                    submissionData[SubmissionDataKey_TimeZone] = null;
                }

                //Add start date
                {
                    DateTime? startDate = mainInstance.start_date;

                    if (startDate != null)
                    {
                        DateTime startedOn = DateTime.SpecifyKind(startDate.Value, DateTimeKind.Utc);

                        submissionData[SubmissionDataKey_StartDate] = startedOn.ToString("o");
                    }
                }

                return new XmlDocument();
            }
        }
    }
}
