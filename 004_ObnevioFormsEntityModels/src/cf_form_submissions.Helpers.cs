namespace Obnevio.Forms.EntityModels
{
    public partial class cf_form_submissions
    {
        /// <summary>
        /// An anonymous draft is kept under a draft password; an authenticated one has none.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsAnonymousDraft => this.draft_pwd != null;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsDraftByStatus => this.status == SubmissionStatus.Draft;

        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        public bool IsDraft => IsDraftByStatus;
    }
}
