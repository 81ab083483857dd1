/*
 * Carries a user's electronic signature in client form and fills itself from an
 * electronic_signature entity. The constructor copies the typed name, data URL and signature type,
 * and copies the font only for CreateSignature signatures; for any other type, type_font keeps its
 * default value.
 */
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    public class ESignature : BaseModel
    {
        public string? type_name { get; set; }

        public string? data_url { get; set; }

        public SignatureFont type_font { get; set; }

        public SignatureType signature_type { get; set; }

        public bool auto_generated { get; set; }

        public ESignature() { }

        public ESignature(electronic_signature electronicSignature)
        {
            type_name = electronicSignature.type_name;
            data_url = electronicSignature.data_url;
            signature_type = electronicSignature.signature_type;
            if (electronicSignature.signature_type == SignatureType.CreateSignature)
            {
                type_font = electronicSignature.type_font;
            }
        }
    }
}
