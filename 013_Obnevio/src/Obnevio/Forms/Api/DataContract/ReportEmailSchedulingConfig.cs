/*
 * Carries a report email schedule as sent over the API and saves it to report_email_scheduling
 * rows through ReportSchedulingRepository. Each public entry point opens a CymeTixEntities context
 * and a repository bound to the caller's IEntityContext, keeps the repository in
 * _ReportSchedulingRepository, and does its work inside those using blocks, so both are disposed
 * afterwards. Create and update parse SchedulingDefinitionJson for the schedule name and repeat
 * type, reject duplicate names and make sure a timer row exists. They then save and commit through
 * the IEntityContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json;
using Forms.Persistence.EntityFramework.Repositories;
using Forms.Persistence.EntityFramework;
using System.Web;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "reportEmailSchedulingConfig", Namespace = "")]
    public class ReportEmailSchedulingConfig : BaseModel
    {
        /// <summary>
        /// Stored as a byte in the status column: Disabled is 0 and Enabled is 1.
        /// </summary>
        public enum ReportSchedulingStatus : byte
        {
            [Description("Disabled")]
            Disabled = 0,
            [Description("Enabled")]
            Enabled = 1
        }

        /// <summary>
        /// Copied into scheduling_id on create, where the duplicate-name check only applies when it
        /// is 0; update looks up the row by it.
        /// </summary>
        [DataMember(Order = 1, Name = "schedulingId")]
        public int SchedulingId { get; set; }

        [DataMember(Order = 2, Name = "subviewId")]
        public int SubViewId { get; set; }

        [DataMember(Order = 3, Name = "status")]
        public ReportSchedulingStatus Status { get; set; }

        [DataMember(Order = 4, Name = "schedulingDefinitionJson")]
        public string SchedulingDefinitionJson { get; set; }

        [DataMember(Order = 5, Name = "emailDefinitionJson")]
        public string EmailDefinitionJson { get; set; }
        
        /// <summary>
        /// Not read by create or update, which store RepositoryFileConfigurationJson in
        /// repository_configuration_json.
        /// </summary>
        [DataMember(Order = 6, Name = "repositoryConnectionConfigurationJson")]
        public string RepositoryConnectionConfigurationsJson { get; set; }

        [DataMember(Order = 7, Name = "repositoryFileConfigurationJson")]
        public string RepositoryFileConfigurationJson { get; set; }

        /// <summary>
        /// Assigned only inside the using blocks of the public methods below and disposed when they
        /// end. The create and update helpers read it, so calling them directly requires it to be
        /// set first.
        /// </summary>
        ReportSchedulingRepository _ReportSchedulingRepository;

        /// <summary>
        /// Returns the scheduling_id read after CreateReportEmailScheduling commits.
        /// </summary>
        public int CreateDataInDb(IEntityContext appContext, int viewId) 
        {
            using (_DB = new CymeTixEntities())
            using (_ReportSchedulingRepository = new ReportSchedulingRepository(appContext))
            {
                return CreateReportEmailScheduling(viewId, appContext);
            }
        }

        public int UpdateDataInDb(IEntityContext appContext, int viewId)
        {
            using (_DB = new CymeTixEntities())
            using (_ReportSchedulingRepository = new ReportSchedulingRepository(appContext))
            {
                return UpdateReportEmailScheduling(viewId, appContext);
            }
        }

        public int UpdateReportEmailScheduling(int viewId, IEntityContext appContext)
        {
            report_email_scheduling targetScheduling = _ReportSchedulingRepository.Find(SchedulingId);

            // Parsed before the row check so the schedule name is available for the cannot-update
            // error.
            var SchedulingDefinition = JsonConvert.DeserializeObject<ReportSchedulingParameters>(SchedulingDefinitionJson);

            if (targetScheduling != null)
            {
                targetScheduling.email_definition_json = EmailDefinitionJson;
                targetScheduling.scheduling_definition_json = SchedulingDefinitionJson;
                targetScheduling.repository_configuration_json = RepositoryFileConfigurationJson;
                targetScheduling.status = (byte)Status;
                targetScheduling.last_updated = DateTime.UtcNow;                            
                // Names longer than 100 characters are cut to their first 100. A 130-character
                // name keeps characters 0 to 99, and that shortened name is what the duplicate
                // check below compares.
                targetScheduling.name = SchedulingDefinition.SchedulingName.Length > 100 ? SchedulingDefinition.SchedulingName.Substring(0,100) : SchedulingDefinition.SchedulingName ;
                targetScheduling.frequency = (byte)SchedulingDefinition.RepeatType;

                // Clear next_trigger_time so it will be updated automatically
                if(Status == ReportSchedulingStatus.Disabled)
                {
                    targetScheduling.next_trigger_time = null;
                }

                // A row loaded with no timer gets one new email_report_timer tied to its id;
                // existing timers are left as they are.
                if (targetScheduling.email_report_timer.Count() == 0)
                {
                    var timer = new email_report_timer()
                    {
                        scheduling_id = targetScheduling.scheduling_id
                    };

                    targetScheduling.email_report_timer = new List<email_report_timer>() { timer };
                }
            }
            else
            {
                // Here the targetScheduling is null because the SchedulingId is 0 (was not retrieved from GET schedulings) or it is invalid
                 
                 throw Obnevio.Forms.CommonUtils.Exceptions.CymeTixExceptionFactory.Current.NewExceptionToLog(Obnevio.Forms.CommonUtils.Exceptions.FormsErrorCode.blueReportSchedulingCannotUpdate, SchedulingDefinition.SchedulingName);
            }

            // Check if report schedule with a same name already exists,
            // If so, fail the operation.

            if (_ReportSchedulingRepository.ScheduleExists(targetScheduling.name , targetScheduling.scheduling_id))
            {
                // Thrown when ScheduleExists matches the stored name for this id, before
                // InsertOrUpdate and Commit run.
                throw Obnevio.Forms.CommonUtils.Exceptions.CymeTixExceptionFactory.Current.NewExceptionToLog(Obnevio.Forms.CommonUtils.Exceptions.FormsErrorCode.blueReportSchedulingNameDuplicatedOnUpdate, new object[] { targetScheduling.name });
            }

            // InsertOrUpdate is followed by Commit on the caller's context, and the id is returned
            // after that commit.
            _ReportSchedulingRepository.InsertOrUpdate(targetScheduling);
            appContext.Commit();

            return targetScheduling.scheduling_id;

        }

        public int CreateReportEmailScheduling(int viewId, IEntityContext appContext)
        {
            var scheduling = new report_email_scheduling();
            
            using (var rep = new UserRepository(appContext))
            {
                // The creator comes from the current HTTP request, so this path needs an
                // HttpContext whose user identity is an ObnevioIdentity; its snapshot id becomes
                // created_by.
                var user = (ObnevioIdentity)HttpContext.Current.User.Identity;

                scheduling.created_by = rep.GetSnapshotByUserId(user.UserId).id;
            }

            scheduling.email_definition_json = EmailDefinitionJson;
            scheduling.scheduling_definition_json = SchedulingDefinitionJson;
            scheduling.repository_configuration_json = RepositoryFileConfigurationJson;
            scheduling.status = (byte)Status;
            scheduling.subview_id = SubViewId;
            scheduling.scheduling_id = SchedulingId;            
            // Both timestamps call DateTime.UtcNow separately, so they can differ by a few ticks.
            scheduling.last_updated = DateTime.UtcNow;
            scheduling.creation_date = DateTime.UtcNow;           

            var SchedulingDefinition = JsonConvert.DeserializeObject<ReportSchedulingParameters>(SchedulingDefinitionJson);
            // Same 100-character cut as on update.
            scheduling.name = SchedulingDefinition.SchedulingName.Length > 100 ? SchedulingDefinition.SchedulingName.Substring(0,100) : SchedulingDefinition.SchedulingName;
            scheduling.frequency = (byte)SchedulingDefinition.RepeatType;            
            
            
            // Check if report schedule with a same name already exists,
            // If so, fail the operation.
            if (_ReportSchedulingRepository.ScheduleExists(scheduling.name, SchedulingId) && SchedulingId == 0)
            {                                 
                // The duplicate name only blocks creation when SchedulingId is 0; with a nonzero
                // id the row is saved even if ScheduleExists is true.
                throw Obnevio.Forms.CommonUtils.Exceptions.CymeTixExceptionFactory.Current.NewExceptionToLog(Obnevio.Forms.CommonUtils.Exceptions.FormsErrorCode.blueReportSchedulingNameDuplicatedOnCreate, new object[] { scheduling.name });
            }

            // A new schedule always gets exactly one timer, keyed by the scheduling_id copied from
            // SchedulingId.
            var timer = new email_report_timer()
            {
                scheduling_id = scheduling.scheduling_id
            };

            scheduling.email_report_timer = new List<email_report_timer>() { timer };

            _ReportSchedulingRepository.InsertOrUpdate(scheduling);
            appContext.Commit();

            return scheduling.scheduling_id;
        }

        /// <summary>
        /// Passes the id list to DeleteSchedulings. Unlike create and update, this method does not
        /// call appContext.Commit itself.
        /// </summary>
        public void DeleteReportEmailSchedulings(IEntityContext appContext, List<int> schedulingIds)
        {
            using (_DB = new CymeTixEntities())
            using (_ReportSchedulingRepository = new ReportSchedulingRepository(appContext))
            {
                _ReportSchedulingRepository.DeleteSchedulings(schedulingIds);
            }
        }

        /// <summary>
        /// Returns the result of DeleteSchedulingByView for the view, again without calling Commit
        /// here.
        /// </summary>
        public bool DeleteReportEmailSchedulingsByView(IEntityContext appContext, int viewId)
        {
            using (_DB = new CymeTixEntities())
            using (_ReportSchedulingRepository = new ReportSchedulingRepository(appContext))
            {
                var result = _ReportSchedulingRepository.DeleteSchedulingByView(viewId);
                return result;
            }
        }

        /// <summary>
        /// Moves schedules from oldSubViewId to newSubViewId through the repository, without
        /// calling Commit here.
        /// </summary>
        public void UpdateSubViewId(IEntityContext appContext, int oldSubViewId, int newSubViewId)
        {
            using (_DB = new CymeTixEntities())
            using (_ReportSchedulingRepository = new ReportSchedulingRepository(appContext))
            {
                _ReportSchedulingRepository.UpdateSubViewId(oldSubViewId, newSubViewId);
            }
        }
    }

    /// <summary>
    /// Sets no Namespace, so its elements take the default data contract namespace derived from the
    /// CLR namespace.
    /// </summary>
    [CollectionDataContract(Name = "reportEmailSchedulingConfigs", ItemName = "reportEmailSchedulingConfig")]
    public class ReportEmailSchedulingConfigList : List<ReportEmailSchedulingConfig>
    {
    }
}
