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
        public List<string> TaskId { get; set; }

        public List<string> TaskNames { get; set; }

        public string Url { get; set; }
    }
}
