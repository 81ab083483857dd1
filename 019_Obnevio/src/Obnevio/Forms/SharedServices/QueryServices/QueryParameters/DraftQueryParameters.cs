/*
 * Holds the settings for listing drafts together with the worker resume settings nested under
 * them. Initialize parses the draft and worker resume modes and builds the nested worker resume
 * parameters from the raw mode text, fixed values and the given field lists. The draft field list
 * is stored only when the draft mode is not NONE.
 */
using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Draft query parameters.
    /// </summary>
    public class DraftQueryParameters : DCFieldsSelectorBase, IDraftQueryParameters
    {
        private DraftListingMode _DraftMode;
        private IWorkerResumeQueryParameters _WorkerResumeQueryParameters;
        private WorkerResumeListingMode _WorkerResumeMode;

        /// <summary>
        /// Draft listing mode.
        /// </summary>
        public DraftListingMode DraftPopulationMode
        {
            get
            {
                return _DraftMode;
            }
        }

        /// <summary>
        /// Worker Resume query parameters.
        /// </summary>
        public IWorkerResumeQueryParameters WorkerResumeQueryParameters
        {
            get
            {
                return _WorkerResumeQueryParameters;
            }
        }

        /// <summary>
        /// Worker Resume listing mode.
        /// </summary>
        public WorkerResumeListingMode WorkerResumeListingMode
        {
            get
            {
                return _WorkerResumeMode;
            }
            set
            {
                _WorkerResumeMode = value;
            }
        }

        /// <summary>
        /// Private so that outside callers must supply the modes and fields through the public
        /// constructor.
        /// </summary>
        private DraftQueryParameters()
        {

        }

        /// <summary>
        /// Intialize draft query parameters.
        /// </summary>
        /// <param name="draftMode"></param>
        /// <param name="draft_fields"></param>
        /// <param name="workerResumeMode"></param>
        /// <param name="workerResume_fields"></param>
        /// <param name="team_fields"></param>
        public DraftQueryParameters(String draftMode, String draft_fields,
            String workerResumeMode, String workerResume_fields, String team_fields)
            : this()
        {
            // This constructor is the only shown caller of Initialize; later calls rebuild the
            // nested parameters and overwrite both modes.
            Initialize(draftMode, draft_fields, workerResumeMode, workerResume_fields, team_fields);
        }
        /// <summary>
        /// Initializer.
        /// </summary>
        /// <param name="draftMode"></param>
        /// <param name="draft_fields"></param>
        /// <param name="workerResumeMode"></param>
        /// <param name="workerResume_fields"></param>
        /// <param name="team_fields"></param>
        public void Initialize(String draftMode, String draft_fields,
            String workerResumeMode, String workerResume_fields, String team_fields)
        {
            // The parsed mode is kept separately; changing it later through the setter does not
            // affect the nested parameters built below from the raw string.
            WorkerResumeListingMode.TryParse(workerResumeMode, true, out _WorkerResumeMode);
            // The raw mode and field strings are passed on unchanged, alongside fixed arguments
            // and the team field list.
            _WorkerResumeQueryParameters = new WorkerResumeQueryParameters(
                workerResumeMode,
                workerResume_fields,
                "self",
                "all",
                "",
                "quick",
                "id,title",
                "",
                "",
                "",
                "all",
                team_fields);

            DraftListingMode.TryParse(draftMode, true, out _DraftMode);
            // For NONE the draft field list is not stored, so _FieldArrayStr keeps whatever value
            // the base class holds.
            if (_DraftMode != DraftListingMode.NONE)
            {
                this._FieldArrayStr = draft_fields;
            }
        }
    }
}
