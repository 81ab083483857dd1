/*
 * Creates routing contexts, for new instances from a process id and input data or for resumed ones
 * from worker and main instance ids. It builds XML data sets from a context and keeps a context's
 * routing XML up to date with tasks and saved forms. It also exposes a save helper and a
 * user-snapshot lookup.
 */
using FormsModel.RoutingModels;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using System.Xml;

namespace Obnevio.Forms.Routing
{
    public interface IRoutingContextService
    {
        global::FormsModel.RoutingModels.Services.ISaveToObnevioHelper SaveToObnevioHelper { get; }

        IRoutingContext CreateRoutingContextForNewInstance(int processId, SubmissionDataSet inputData);

        IRoutingContext CreateRoutingContextForResumeInstance(int procWorkerInstId, int mainProcInstId, SubmissionDataSet inputData, bool resetRoutingXml = false);

        /// <summary>
        /// The data-set builders take the context as an argument rather than holding one, so one
        /// service can serve many contexts.
        /// </summary>
        XmlDocument GetDataSetInXmlWithSubmissionAndForm(IRoutingContext routingContext, int submissionId, int formId);
        XmlDocument GetDataSetInXmlDueDateTime(IRoutingContext routingContext);

        /// <summary>
        /// Update the routingXML object
        /// Make sure this update method is called whenever a new instance is created
        /// </summary>
        /// <param name="routingContext"></param>
        /// <param name="mode"></param>
        /// <param name="latestSubmission"></param>
        /// <param name="submissionStep"></param>
        void UpdateRoutingXml(IRoutingContext routingContext, XMLListingMode mode, cf_submissions latestSubmission = null, cf_bp_steps submissionStep = null);
        /// <summary>
        /// Takes both a worker instance and a resume record to update a task in the context's
        /// routing XML.
        /// </summary>
        void UpdateTaskInRoutingXml(IRoutingContext routingContext, cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr);
        void UpdateSavedFormInRoutingXml(IRoutingContext routingContext, SaveToObnevioHistoryContext historyContext);
        cf_user_snapshot GetSingleUserSnapshotById(int id);
    }
}
