/*
 * Builds a serializable task record from either a worker instance waiting to resume or a form
 * submission. Each field is read from the database only when no field filter is given or the
 * filter selects it; otherwise it gets an empty or default value. The worker path finds the latest
 * running history entry for the task's step. From it, that path sets StartDate converted into the
 * zone held by DateTimeCalculator, along with an age description, and it clears HasStartDate when
 * no such date exists. DateTimeCalculator must be set before the worker overload runs, since that
 * path dereferences it.
 */
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Name = "task", Namespace = "")]
    public class TaskDC : Api.DataContract.BaseModel
    {
        [DataMember(Name = "stepName")]
        public string StepName { get; set; }
        [DataMember(Name = "startDate")]
        public DateTime StartDate { get; set; }
        [DataMember(Name = "priority")]
        public int Priority { get; set; }
        [DataMember(Name = "assignedTo")]
        public List<string> AssignedTo { get; set; }
        [DataMember(Name = "mainInstance")]
        public MainInstanceDC MainInstance { get; set; }
        [DataMember(Name = "type")]
        public int Type { get; set; }
        [DataMember(Name = "resumeId")]
        public string ResumeId { get; set; }
        [DataMember(Name = "submission")]
        public SubmissionDC Submission { get; set; }
        [DataMember(Name = "timeAgoByStart")]
        public string TimeAgoByStart { get; set; }
        [DataMember(Name = "timeAgoByStartDetail")]
        public string TimeAgoByStartDetail { get; set; }

        /// <summary>
        /// Not serialized; supplies the target time zone and the age calculation used when the
        /// worker overload fills StartDate and the age fields.
        /// </summary>
        public Obnevio.Forms.CommonUtils.DateTimeCalculator DateTimeCalculator { get; set; }
        public AgoType AgoType { get; set; }
        /// <summary>
        /// Set true by the constructor and cleared only by the worker overload when no matching
        /// history entry or start date exists; TaskDCList drops tasks whose flag is false.
        /// </summary>
        public bool HasStartDate { get; set; }
        public TaskDC()
        {
            this.HasStartDate = true;
          
        }

        /// <summary>
        /// Each section runs only if elementsSelected is null or PropertyHelper reports that
        /// property as selected; otherwise the field gets "" or 0, or StartDate keeps its default
        /// while HasStartDate stays true.
        /// </summary>
        public void GetAllDataFromDb(cf_bp_worker_instnc_to_resume cf_wi , string[] elementsSelected = null)
        {
            using (CymeTixEntities cf_ds = new CymeTixEntities())
            {
                //Step Name
                this.StepName = elementsSelected == null || PropertyHelper.IsSelected<TaskDC, string>(this, f => f.StepName, elementsSelected) ? cf_wi.step_name : "";
                //Priority
                this.Priority = elementsSelected == null ? cf_wi.current_priority : PropertyHelper.IsSelected<TaskDC, int>(this, f => f.Priority, elementsSelected) ? cf_wi.current_priority : 0;
                //Resume Id
                this.ResumeId = elementsSelected == null || PropertyHelper.IsSelected<TaskDC, string>(this, f => f.ResumeId, elementsSelected) ? cf_wi.resume_id : "";

                //Start Date
                if (elementsSelected == null || PropertyHelper.IsSelected<TaskDC, DateTime>(this, f => f.StartDate, elementsSelected))
                {
                    // OrderBy followed by LastOrDefault returns the running entry for this step
                    // with the latest start_date, or null when none match.
                    var cf_wih = cf_wi.cf_bp_worker_instances.cf_bp_worker_instance_history.Where(i => i.IsStatus("running") && i.step_id == cf_wi.step_id).OrderBy(i => i.start_date).LastOrDefault();
                    if (cf_wih != null)
                    {
                        if (cf_wih.start_date != null)
                        {
                            // The stored value is marked as UTC so the conversion starts from UTC;
                            // with a calculator zone two hours ahead, 10:00 stored becomes 12:00
                            // in StartDate, while the age is computed from the unconverted UTC
                            // value.
                            DateTime utcStartDate = DateTime.SpecifyKind((DateTime)cf_wih.start_date, DateTimeKind.Utc);
                            StartDate = System.TimeZoneInfo.ConvertTimeBySystemTimeZoneId(utcStartDate, "UTC", DateTimeCalculator.TimeZone);
                            var ago = DateTimeCalculator.CalculateAgoTypeOfUTCTime(utcStartDate);
                            AgoType = ago.AgoType;
                            TimeAgoByStartDetail = ago.AgoDetail;
                            // TimeAgoByStart is the lower-cased enum name of AgoType.
                            TimeAgoByStart = AgoType.ToString().ToLower();
                        }
                        else
                        {
                            this.HasStartDate = false;
                        }
                            
                    }
                    else
                    {
                        this.HasStartDate = false;
                    }
                }

                //Assigned To
                if (elementsSelected == null || PropertyHelper.IsSelected<TaskDC, List<string>>(this, f => f.AssignedTo, elementsSelected))
                {
                    // Left-joins approvers to users by the snapshot's user id, so each approver
                    // yields exactly one entry: the first matching user's display name, or null
                    // when none matches. Two approvers with one unmatched give a two-item list
                    // holding one null.
                    AssignedTo = cf_wi.cf_bp_instance_approvers.GroupJoin(cf_ds.cf_users,
                        wir => wir.cf_user_snapshot.user_id,
                        u => (int?)u.user_id,
                        (wir, u) => u.Select(us => us.GetDisplayName()).DefaultIfEmpty().FirstOrDefault())
                        .ToList();
                }
                else
                {
                    AssignedTo = new List<string>();
                }
                

                // Marks the record as built from a worker instance; the submission overload sets 2
                // instead.
                Type = 1;
            }
            
        }

        /// <summary>
        /// Never touches HasStartDate, so it stays true. StartDate is taken straight from
        /// date_created marked as UTC with no zone conversion, or set to 2000-01-01 when a filter
        /// omits it.
        /// </summary>
        public void GetAllDataFromDb(IWebApiContext _WebApiContext, cf_form_submissions cf_s, string[] elementsSelected = null)
        {
            using (CymeTixEntities cf_ds = new CymeTixEntities())
            {
                //Step Name
                this.StepName = elementsSelected == null || PropertyHelper.IsSelected<TaskDC, string>(this, f => f.StepName, elementsSelected) ? cf_s.cf_bp_step_form_mapping.cf_bp_steps.name : "";
                //Priority
                this.Priority = elementsSelected == null ? cf_s.priority : PropertyHelper.IsSelected<TaskDC, int>(this, f => f.Priority, elementsSelected) ? cf_s.priority : 0;

                //Start Date
                this.StartDate = elementsSelected == null ? DateTime.SpecifyKind(cf_s.date_created, DateTimeKind.Utc) : PropertyHelper.IsSelected<TaskDC, DateTime>(this, f => f.StartDate, elementsSelected) ? DateTime.SpecifyKind(cf_s.date_created, DateTimeKind.Utc) : new DateTime(2000, 1, 1);
                //Main Instance
                if(elementsSelected != null)
                {
                    PropertyHelper.IsSelected<TaskDC, MainInstanceDC>(this, f => f.MainInstance, elementsSelected);
                }
                
                //Submission
                if (elementsSelected == null || PropertyHelper.IsSelected<TaskDC, SubmissionDC>(this, f => f.Submission, elementsSelected))
                {
                    // The nested submission comes from SubmissionServices using the caller's
                    // context rather than from fields of cf_s.
                    SubmissionServices sds = new SubmissionServices("all", "all", null, null, "all", "all");
                    Submission = sds.Get(_WebApiContext, cf_s.submission_id);
                }
                

                // 2 marks a submission-based task, against 1 from the worker overload.
                Type = 2;
            }

        }
    }
}
