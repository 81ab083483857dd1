/*
 * Webhook settings and their list, serialized under webhookSetting. Each setting carries task id
 * and task name lists plus a URL.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [CollectionDataContract(Name = "webhookSetting", ItemName = "webhookSetting", Namespace = "")]
    [KnownType(typeof(WebhookSetting))]
    public class WebhookSettingList : List<WebhookSetting>
    {
        public WebhookSettingList() : base() { }
    }

    [DataContract(Name = "webhookSetting", Namespace = "")]
    public class WebhookSetting : BaseModel
    {
        /// <summary>
        /// DataMember without Name, so the element name is the property name.
        /// </summary>
        [DataMember]
        public List<string> TaskId { get; set; }

        [DataMember]
        public List<string> TaskNames { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
