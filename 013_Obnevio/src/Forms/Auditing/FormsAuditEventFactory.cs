/*
 * Builds the forms audit events that the routing steps, the dispatcher and the query services record.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using Forms.Auditing.Model;
using Obnevio.AuditTrail.Models;
using Obnevio.AuditTrail.Models.V1.Forms;

namespace Forms.Auditing.Event
{
    /// <summary>
    /// Each method builds an event or a bulk event, fills in the caller's fields and puts the
    /// details into Properties by name. None of them records anything: the caller must call Record
    /// on the result, or Record&lt;T&gt; on a bulk event.
    /// </summary>
    public static class FormsAuditEventFactory
    {
        public static InstanceStart InstanceStart(string userAgent, string userSid, string userName, int instanceId, string instanceName,
            int bpId, string bpName, int? submissionId, DateTime? submittedTime, string serverName)
        {
            // InstanceStart carries no action ID. A null submission ID or time is still stored
            // under its key, so Newtonsoft's default settings write it as null in the JSON line.
            var auditEvent = New<InstanceStart>(userAgent, userSid, userName, serverName, null);
            auditEvent.Properties["InstanceId"] = instanceId;
            auditEvent.Properties["InstanceName"] = instanceName;
            auditEvent.Properties["BpId"] = bpId;
            auditEvent.Properties["BpName"] = bpName;
            auditEvent.Properties["SubmissionId"] = submissionId;
            auditEvent.Properties["SubmittedTime"] = submittedTime;
            return auditEvent;
        }

        /// <summary>
        /// The task model is stored as one object, not spread into separate keys.
        /// </summary>
        public static TaskComplete TaskComplete(string userAgent, string userSid, string userName, AuditTaskCompleteModel task, string serverName, Guid? actionId)
        {
            var auditEvent = New<TaskComplete>(userAgent, userSid, userName, serverName, actionId);
            auditEvent.Properties["Task"] = task;
            return auditEvent;
        }

        public static InstanceViewDetail InstanceViewDetail(string userAgent, IIdentity identity, int? instanceId, string instanceName, int? bpId, string bpName)
        {
            // The SID is always null and the server is this machine. A null identity leaves
            // UserName null rather than failing.
            var auditEvent = New<InstanceViewDetail>(userAgent, null, identity?.Name, Environment.MachineName, null);
            auditEvent.Properties["InstanceId"] = instanceId;
            auditEvent.Properties["InstanceName"] = instanceName;
            auditEvent.Properties["BpId"] = bpId;
            auditEvent.Properties["BpName"] = bpName;
            return auditEvent;
        }

        /// <summary>
        /// The four bulk builders are identical. Which event kind gets recorded comes only from the
        /// type argument the caller later passes to Record&lt;T&gt;, not from which builder made
        /// the bulk event.
        /// </summary>
        public static AuditEventBulk InstanceSkipStepBulk(string userAgent, string userSid, string userName, List<AuditInstanceStepModel> steps, string comment, Guid? actionId)
        {
            return NewBulk(userAgent, userSid, userName, steps, comment, actionId);
        }

        public static AuditEventBulk InstanceInterruptStepBulk(string userAgent, string userSid, string userName, List<AuditInstanceStepModel> steps, string comment, Guid? actionId)
        {
            return NewBulk(userAgent, userSid, userName, steps, comment, actionId);
        }

        public static AuditEventBulk InstanceRetryStepBulk(string userAgent, string userSid, string userName, List<AuditInstanceStepModel> steps, string comment, Guid? actionId)
        {
            return NewBulk(userAgent, userSid, userName, steps, comment, actionId);
        }

        public static AuditEventBulk InstanceRestartStepBulk(string userAgent, string userSid, string userName, List<AuditInstanceStepModel> steps, string comment, Guid? actionId)
        {
            return NewBulk(userAgent, userSid, userName, steps, comment, actionId);
        }

        /// <summary>
        /// EventTime and Succeeded take their defaults here, so the event time is the time the
        /// event was built, not the time it was recorded.
        /// </summary>
        private static T New<T>(string userAgent, string userSid, string userName, string serverName, Guid? actionId) where T : AuditEvent, new()
        {
            return new T { UserAgent = userAgent, UserSid = userSid, UserName = userName, ServerName = serverName, ActionId = actionId };
        }

        /// <summary>
        /// The caller's list replaces the bulk event's default empty list. A null steps argument
        /// therefore makes Record&lt;T&gt; throw when it loops, and an empty list records nothing.
        /// </summary>
        private static AuditEventBulk NewBulk(string userAgent, string userSid, string userName, List<AuditInstanceStepModel> steps, string comment, Guid? actionId)
        {
            return new AuditEventBulk { UserAgent = userAgent, UserSid = userSid, UserName = userName, Steps = steps, Comment = comment, ActionId = actionId };
        }
    }
}
