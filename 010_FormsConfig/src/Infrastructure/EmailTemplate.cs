using Obnevio.Forms.EntityModels;
using System;
using Obnevio.Forms.CommonUtils;
using Newtonsoft.Json;
using WebCommonCtrls;
using Obnevio.Forms.CommonUtils.Exceptions;
using System.ServiceModel.Syndication;

namespace FormsConfig.Infrastructure
{
    public class EmailTemplate
    {
        /// <summary>
        /// The type of email template.
        /// </summary>
        public EmailTemplateType Type { get; set; }

        /// <summary>
        /// The subject of this notification.
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// The email body of this notification.
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this notification has repeatable notification enabled.
        /// </summary>
        public bool IsRepeatableNotificationEnabled { get; set; }

        /// <summary>
        /// Gets or sets the sent time of this notification in hh:mm:ss format.
        /// </summary>
        public string SentTime { get; set; }

        /// <summary>
        /// Gets or sets an array of booleans to indicate whether a day is set for repeatable notification.
        /// Sun,Mon,Tue,Wed,Thu,Fri,Sat
        /// </summary>
        public bool[] RepeatDays { get; set; }
    }
}
