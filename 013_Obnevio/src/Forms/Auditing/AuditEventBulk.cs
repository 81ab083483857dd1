/*
 * Audit events of one kind for several steps at once (e.g. a skip of all current steps).
 */
using System;
using System.Collections.Generic;
using Forms.Auditing.Model;
using Obnevio.AuditTrail.Models;

namespace Forms.Auditing.Event
{
    public class AuditEventBulk
    {
        public string UserAgent { get; set; }

        public string UserSid { get; set; }

        public string UserName { get; set; }

        public string Comment { get; set; }

        public Guid? ActionId { get; set; }

        public List<AuditInstanceStepModel> Steps { get; set; } = new List<AuditInstanceStepModel>();

        /// <summary>
        /// Records one event of kind T for each step.
        /// </summary>
        public void Record<T>() where T : AuditEvent, new()
        {
            foreach (AuditInstanceStepModel step in Steps)
            {
                var auditEvent = new T { UserAgent = UserAgent, UserSid = UserSid, UserName = UserName, ActionId = ActionId };
                auditEvent.Properties["Step"] = step;
                auditEvent.Properties["Comment"] = Comment;
                auditEvent.Record();
            }
        }
    }
}
