namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class electronic_signature
    {
        public string data_url { get; set; }
        public int signature_type { get; set; }
        public string type_font { get; set; }
        public string type_name { get; set; }
            public electronic_signature()
        {
        }

        public electronic_signature(WebCommonCtrls.ILFImageService imageService)
        {
            this.ImageService = imageService;
        }

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public WebCommonCtrls.ILFImageService ImageService { get; set; }

        public string signature_text { get; set; }
        public byte[] signature_image { get; set; }

        /// <summary>
        /// A signature is set when it holds typed text or an image.
        /// </summary>
        public bool HasSignature()
        {
            return !string.IsNullOrEmpty(this.signature_text) || (this.signature_image != null && this.signature_image.Length > 0);
        }
    }
}
