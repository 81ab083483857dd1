/*
 * Data contracts for a webhook URL together with lists of task ids and task names; the DataMember
 * attributes give no names, so each member serializes under its property name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.DataContract.Server;
using Obnevio.Forms.Configuration;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Api.Logging;

namespace Obnevio.Forms.Api.DataContract.ProcessImport
{
    [KnownType(typeof(WebhookSetting))]
    [CollectionDataContract(Name = "webhookSetting", ItemName = "webhookSetting", Namespace = "")]
    public class WebhookSettingList : List<WebhookSetting>
    {

    }

    [DataContract(Name = "webhookSetting", Namespace = "")]
    public class WebhookSetting : BaseModel
    {
        [DataMember]
        public List<string> TaskId { get; set; }
        [DataMember]
        public List<string> TaskNames { get; set; }
        [DataMember]
        public string Url { get; set; }
    }
}
