/*
 * Holds a signature either as a drawn image in data_url or as a typed name with a font;
 * HasSignature counts either non-empty string as a signature. An image service can be passed to
 * the second constructor.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;
    using Obnevio.Forms.EntityModels.Factories;

    public partial class electronic_signature
    {
        public string data_url { get; set; }
        public SignatureType signature_type { get; set; }
        public SignatureFont type_font { get; set; }
        public string type_name { get; set; }

        public electronic_signature()
        {
        }

        public electronic_signature(WebCommonCtrls.ILFImageService imageService)
        {
            this.ImageService = imageService;
        }

        /// <summary>
        /// NotMapped keeps Entity Framework from treating the service as a column, so rows built by
        /// the parameterless constructor have no service until one is set.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public WebCommonCtrls.ILFImageService ImageService { get; set; }


        /// <summary>
        /// A signature is set when it holds a drawn image or a typed name.
        /// </summary>
        public bool HasSignature()
        {
            return !string.IsNullOrEmpty(this.data_url) || !string.IsNullOrEmpty(this.type_name);
        }
    }
}
