/*
 * An image a modern form or theme refers to, as its JSON holds it: "logoId" (the file's guid) and "logo"
 * (the image path).
 */
namespace Obnevio.Forms.EntityModels
{
    using Newtonsoft.Json;

    public class ModernFormImageInfo
    {
        [JsonProperty("logoId")]
        public string LogoId { get; set; }

        [JsonProperty("logo")]
        public string Logo { get; set; }
    }
}
