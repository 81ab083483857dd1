/*
 * Builds the payloads for task push notifications: user, team and task objects mapped from
 * workflow records, the recipient sids for a task, and one contract per recipient copied from a
 * template. A shared instance is created on first access through Instance. The class holds no
 * other state, so each method depends only on its arguments.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Services;
using Obnevio.PushNotificationService.SharedContracts;
using Obnevio.PushNotificationService.SharedContracts.Forms;
using Obnevio.Forms.EntityModels.EntityViewModel;

namespace FormsModel.Factories
{
    public class NotificationFactory
    {
        static NotificationFactory _Instance;

        public NotificationFactory()
        {
            
        }

        public static NotificationFactory Instance
        {
            get
            {
                if (_Instance == null) _Instance = new NotificationFactory();
                return _Instance;
            }
        }

        /// <summary>
        /// Marks the value as UTC without shifting it; a stored 10:00 with Unspecified kind becomes
        /// 10:00 UTC.
        /// </summary>
        private DateTime ConvertToUTCDateTime(DateTime datetime)
        {
            return DateTime.SpecifyKind(datetime, DateTimeKind.Utc);
        }

        /// <summary>
        /// Collects sids in a HashSet, so a user reached both as a team member and as an approver
        /// appears once. With a team and no restriction, every team user is included. With
        /// OnlyAdminCanViewMyTasks set, only admins who can view team tasks are included, plus each
        /// approver. Without a team, only approvers with a user snapshot count.
        /// </summary>
        public IEnumerable<string> GenerateSidsFromWorkerResume(IEntityContext appContext, cf_bp_worker_instnc_to_resume wr)
        {
            var ret = new HashSet<string>();

            if (wr.team != null)
            {
                var t = wr.team;
                var teamUserService = new TeamUserService(appContext);
                if (!t.settings.HasFlag(TeamSettings.OnlyAdminCanViewMyTasks))
                {
                    ret.UnionWith(teamUserService.GetAllTeamUsers(t).Select(s => s.Sid));//get all team users sids
                }
                else
                {
                    var teamAdmins = teamUserService.GetAllTeamUsersWithAdminRights(t, TeamAdminRights.CanViewTeamTasks);
                    ret.UnionWith(teamAdmins.Select(s => s.Sid).ToArray()); //get all team admin sids

                    foreach (var a in wr.cf_bp_instance_approvers)
                    {
                        // An approver entry with a team but no user expands to all users of the
                        // record's team t, not of a.team.
                        if (a.team != null && a.cf_user_snapshot == null)
                            ret.UnionWith(teamUserService.GetAllTeamUsers(t).Select(s => s.Sid)); //get all team user sids, if given approver is group approver, not an individual approver, and restriction is on
                        else if (a.cf_user_snapshot != null)
                            ret.Add(a.cf_user_snapshot.sid); //get approver sids (could be team or team user)
                    }
                }
            }
            else
            {
                foreach (var a in wr.cf_bp_instance_approvers)
                {
                    if(a.cf_user_snapshot != null)
                        ret.Add(a.cf_user_snapshot.sid); //get approver sids
                }
            }

            return ret.AsEnumerable();
        }

        /// <summary>
        /// Copies the record's fields; the due date is marked UTC, owner and team stay null when
        /// absent, and only approvers with a user snapshot are listed.
        /// </summary>
        public FormsTask GenerateFormsTask(cf_bp_worker_instnc_to_resume wr, string instanceName, string bpName, int? submissionId = null)
        {
            var ret = new FormsTask()
            {
                ResumeId = wr.resume_id,
                ResumeStatus = (int)wr.status,
                StepName = wr.step_name,
                SubmissionId = submissionId,
                InstanceName = instanceName,
                BusinessProcessName = bpName,
                DueDate = wr.due_date == null ? (DateTime?)null : ConvertToUTCDateTime((DateTime)wr.due_date),
                Priority = (int)wr.current_priority,
                TaskOwner = wr.task_owner_snapshot == null ? null : GenerateFormsUser(wr.task_owner_snapshot),
                Team = wr.team == null ? null : GenerateFormsTeam(wr.team),
                Approvers = wr.cf_bp_instance_approvers.Where(a => a.cf_user_snapshot != null).Select(a => GenerateFormsUser(a.cf_user_snapshot)).ToList(),
                FormId = wr.form_id
            };

            return ret;
        }

        /// <summary>
        /// A draft carries only its submission, resume and form ids; every other task field is left
        /// unset.
        /// </summary>
        public FormsTask GenerateFormsDraft(int submissionId, 
            string resumeId,
            int? formId)
        {
            return new FormsTask()
            {
                SubmissionId = submissionId,
                ResumeId = resumeId,
                FormId = formId
            };
        }

        public FormsUser GenerateFormsUser(cf_user_snapshot snapshot)
        {
            return new FormsUser()
            {
                Sid = snapshot.sid,
                DisplayName = snapshot.displayname,
                UserName = snapshot.username
            };
        }

        public FormsTeam GenerateFormsTeam(team t)
        {
            return new FormsTeam()
            {
                Id = t.id,
                Name = t.name
            };
        }

        /// <summary>
        /// Produces one contract per sid, all sharing one timestamp read once before the loop. The
        /// group is the application name and sid joined by "-". An empty sid sequence yields an
        /// empty collection.
        /// </summary>
        public NotificationContracts GenerateContractsFromTemplate(NotificationContract template, IEnumerable<string> sids)
        {
            var ret = new NotificationContracts();
            var app = RegisteredApplication.ObnevioForms.ToString();
            var dateTime = DateTime.UtcNow;

            foreach (var sid in sids)
            {
                ret.Add(new NotificationContract()
                {
                    RecipientSid = sid,
                    Application = app,
                    Group = string.Format("{0}-{1}", app, sid),
                    DateNotified = dateTime,
                    Message = template.Message,
                    Topic = template.Topic
                });
            }

            return ret;
        }
    }
}
