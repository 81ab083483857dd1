/*
 * An image a modern form or theme refers to, as its JSON holds it: "id" (the logo row), "logoId" (the
 * file's guid), "logoName", "logo" (the image path) and "isInternal".
 */
namespace Obnevio.Forms.EntityModels
{
    using Newtonsoft.Json;

    public class ModernFormImageInfo
    {
        [JsonProperty("id")]
        public int? Id { get; set; }

        [JsonProperty("logoName")]
        public string LogoName { get; set; }

        [JsonProperty("isInternal")]
        public bool IsInternal { get; set; }

        [JsonProperty("logoId")]
        public string LogoId { get; set; }

        [JsonProperty("logo")]
        public string Logo { get; set; }
    }
}
