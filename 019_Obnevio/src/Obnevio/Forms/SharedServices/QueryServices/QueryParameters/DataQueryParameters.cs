/*
 * Holds the settings for one data lookup, filled by one of three constructors, each paired with
 * its own Initialize overload: by instance and submission with a parsed listing mode, by worker
 * resume id, or by resume id. Each overload writes only its own subset of fields, so the others
 * keep their defaults (0, false, null). The extended info text is kept raw and is turned into
 * combined flag values only when GetExtDataInfo is read.
 */
using System;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    /// <summary>
    /// Data list query parameters.
    /// </summary>
    public class DataQueryParameters : DCFieldsSelectorBase, IDataQueryParameters
    {
        /// <summary>
        /// Set only by the instance/submission overload; the other two overloads leave it at 0.
        /// </summary>
        private int _InstanceId;
        private int _SubmissionId;
        private int _WorkerresumeId;
        private bool _OnlySummaryVariables;
        private DataListingMode _DataMode;
        private bool _SingleSubmission;
        /// <summary>
        /// Comma-separated option names, parsed again on every read of GetExtDataInfo, not when
        /// they are set.
        /// </summary>
        private String _ExtendedInfo;
        private string _ResumeId;

        /// <summary>
        /// Instance id assocaited with the data. 
        /// </summary>
        public int InstanceId
        {
            get
            {
                return _InstanceId;
            }
        }

        /// <summary>
        /// Submission id assocaited with the data. 
        /// </summary>
        public int SubmissionId
        {
            get
            {
                return _SubmissionId;
            }
        }

        /// <summary>
        /// Retrieves data based off of a workerresume
        /// </summary>
        public int WorkerresumeId
        {
            get
            {
                return _WorkerresumeId;
            }
        }

        /// <summary>
        /// Data population mode.
        /// </summary>
        public DataListingMode DataPopulationMode
        {
            get
            {
                return _DataMode;
            }
        }

        /// <summary>
        /// Determines if the DB call should only get summary variables.
        /// </summary>
        public bool OnlySummaryVariables
        {
            get
            {
                return _OnlySummaryVariables;
            }
        }

        /// <summary>
        /// Determines if the DB call should only get a single submission.
        /// </summary>
        public bool OnlySingleSubmission
        {
            get
            {
                return _SingleSubmission;
            }
        }


        public string ResumeId
        {
            get
            {
                return _ResumeId;
            }
        }

        /// <summary>
        /// Extended ext data info flags. 
        /// </summary>
        public Obnevio.Forms.Routing.XMLExtDataInfo.Options GetExtDataInfo
        {
            get
            {
                // Starts with no flags set, so a null string, or a string with no parsable names,
                // yields this empty value.
                Obnevio.Forms.Routing.XMLExtDataInfo.Options extInfo = new Obnevio.Forms.Routing.XMLExtDataInfo.Options();
                if (_ExtendedInfo == null)
                {
                    return extInfo;
                }

                // Names that Enum.TryParse cannot match, ignoring case, are skipped; every match
                // is OR-ed into the result, so a repeated name changes nothing.
                string[] _lst_ExtendedInfo = _ExtendedInfo.Split(',');
                foreach (string extInfoOption in _lst_ExtendedInfo)
                {
                    Obnevio.Forms.Routing.XMLExtDataInfo.Options option;
                    if (Enum.TryParse<Obnevio.Forms.Routing.XMLExtDataInfo.Options>(extInfoOption, true, out option))
                    {
                        extInfo = extInfo | option;
                    }
                }
                return extInfo;
            }
        }

        public DataQueryParameters(int instanceId, int submissionId, String mode, bool onlySummaryVariables, bool singleSubmission, String extendedInfo)
        {
            Initialize(instanceId, submissionId, mode, onlySummaryVariables, singleSubmission, extendedInfo);
        }
        public DataQueryParameters(int workerresumeId, int submissionId, String extendedInfo)
        {
            Initialize(workerresumeId, submissionId, extendedInfo);
        }
        public DataQueryParameters(string resumeId, int submissionId)
        {
            Initialize(resumeId, submissionId);
        }

        /// <summary>
        /// Initializes data query parameters
        /// </summary>
        /// <param name="instanceId"></param>
        /// <param name="submissionId"></param>
        /// <param name="mode"></param>
        /// <param name="onlySummaryVariables"></param>
        /// <param name="singleSubmission"></param>
        /// <param name="extendedInfo"></param>
        public void Initialize(int instanceId, int submissionId, String mode, bool onlySummaryVariables, bool singleSubmission, String extendedInfo)
        {
            _InstanceId = instanceId;
            _SubmissionId = submissionId;
            _OnlySummaryVariables = onlySummaryVariables;
            _SingleSubmission = singleSubmission;
            _ExtendedInfo = extendedInfo;
            // If the mode text does not parse, TryParse leaves _DataMode at the enum's default
            // value rather than throwing.
            DataListingMode.TryParse(mode, true, out _DataMode);
        }

        public void Initialize(int workerresumeId, int submissionId, String extendedInfo)
        {
            // A submissionId of -1 selects every submission; any other value, such as 7, selects
            // SingleSubmission for that id.
            this._DataMode = submissionId == -1 ? DataListingMode.All : DataListingMode.SingleSubmission;
            this._WorkerresumeId = workerresumeId;
            this._SubmissionId = submissionId;
            this._ExtendedInfo = extendedInfo;
        }

        public void Initialize(String resumeId, int submissionId)
        {
            this._ResumeId = resumeId;
            this._SubmissionId = submissionId;
            // The mode is fixed to Variable here, and the instance and worker resume ids stay at
            // 0.
            this._DataMode = DataListingMode.Variable;
        }
    }
}
