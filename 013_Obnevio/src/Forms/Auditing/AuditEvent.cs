/*
 * One event of the forms audit trail: who did what, where and when. Record writes it to the Forms log
 * (source "AuditTrail") as a JSON line; there is no outside audit server.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.Exceptions;

namespace Obnevio.AuditTrail.Models
{
    public class AuditEvent
    {
        public string EventName => GetType().Name;

        public DateTime EventTime { get; set; } = DateTime.UtcNow;

        public string UserAgent { get; set; }

        public string UserSid { get; set; }

        public string UserName { get; set; }

        public string ServerName { get; set; }

        public Guid? ActionId { get; set; }

        public bool Succeeded { get; set; } = true;

        public string ErrorCode { get; set; }

        /// <summary>What the event is about (instance, process, step, task ...), by name.</summary>
        public Dictionary<string, object> Properties { get; set; } = new Dictionary<string, object>();

        public void Record()
        {
            FormsLoggingService.Current.LogInfo("Audit event " + JsonConvert.SerializeObject(this), "AuditTrail");
        }

        public void RecordFailure(FormsErrorCode errorCode)
        {
            Succeeded = false;
            ErrorCode = errorCode.ToString();
            Record();
        }
    }
}
