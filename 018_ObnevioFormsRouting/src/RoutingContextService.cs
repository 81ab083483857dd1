using System.Xml;
using System.Xml.Linq;
using FormsModel.RoutingModels;
using FormsModel.RoutingModels.Services;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.DataObjects;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using WebCommonCtrls;
using WebCommonCtrls.XML_Extensions;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Creates the routing context of an instance run (a new instance of a process, or a running one resumed) and keeps
    /// the context's dataset XML (RoutingXml) up to date through the routing XML generator.
    /// </summary>
    public class RoutingContextService : IRoutingContextService
    {
        private readonly RoutingEngineAppContext _AppContext;
        private readonly XMLGeneratorBase _XmlGenerator;
        private readonly IUserRepository _UserRepository;

        public RoutingContextService(RoutingEngineAppContext appContext)
            : this(appContext, new SaveToObnevioHelper(), new RoutingXMLGenerator(appContext), new global::Forms.Persistence.EntityFramework.Repositories.UserRepository(appContext))
        {
        }

        public RoutingContextService(RoutingEngineAppContext appContext, ISaveToObnevioHelper saveToObnevioHelper, XMLGeneratorBase xmlGenerator, IUserRepository userRepository)
        {
            _AppContext = appContext;
            SaveToObnevioHelper = saveToObnevioHelper;
            _XmlGenerator = xmlGenerator;
            _UserRepository = userRepository;
        }

        public ISaveToObnevioHelper SaveToObnevioHelper { get; }

        public IRoutingContext CreateRoutingContextForNewInstance(int processId, SubmissionDataSet inputData)
        {
            var process = cf_bp_processes.GetProcessByProcessId(_AppContext, processId);
            if (process == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ProcessNotFound, processId);
            }
            var context = new RoutingContext(_AppContext, this) { InputData = inputData };
            context.SetProcess(process);
            return context;
        }

        public IRoutingContext CreateRoutingContextForResumeInstance(int procWorkerInstId, int mainProcInstId, SubmissionDataSet inputData, bool resetRoutingXml = false)
        {
            var mainInstance = cf_bp_main_instances.GetMainProcessInstanceByProcessMainInstanceId(_AppContext, mainProcInstId);
            if (mainInstance == null)
            {
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.ERR_WORKERINSTNACE_HISTORY_NOT_FOUND, procWorkerInstId);
            }
            var context = new RoutingContext(_AppContext, this)
            {
                InputData = inputData,
                MainProcessInstanceId = mainInstance.bp_instance_id,
                MainInstance = mainInstance,
                StartDate = mainInstance.start_date ?? System.DateTime.UtcNow,
                Initiator_uid = mainInstance.cf_user_snapshot?.user_id,
                RoutingXml = _XmlGenerator.PrepareRoutingXMLString(mainInstance.bp_instance_id, XMLListingMode.ALL, resetRoutingXml)
            };
            context.SetProcess(cf_bp_processes.GetProcessByProcessId(_AppContext, mainInstance.process_id));
            return context;
        }

        public XmlDocument GetDataSetInXmlWithSubmissionAndForm(IRoutingContext routingContext, int submissionId, int formId)
        {
            var dataset = _XmlGenerator.PrepareRoutingXMLString(routingContext.MainProcessInstanceId, submissionId);
            _XmlGenerator.UpdateFormInRoutingXml(dataset, formId);
            return dataset.ToXmlDocument();
        }

        public XmlDocument GetDataSetInXmlDueDateTime(IRoutingContext routingContext)
        {
            var dataset = new XDocument(EnsureRoutingXml(routingContext));
            _XmlGenerator.UpdateDueDateTimeInRoutingXml(dataset, routingContext.MainProcessInstanceId);
            return dataset.ToXmlDocument();
        }

        public void UpdateRoutingXml(IRoutingContext routingContext, XMLListingMode mode, cf_submissions latestSubmission = null, cf_bp_steps submissionStep = null)
        {
            if (routingContext.RoutingXml == null)
            {
                routingContext.RoutingXml = _XmlGenerator.PrepareRoutingXMLString(routingContext.MainProcessInstanceId, XMLListingMode.ALL, true);
                return;
            }
            _XmlGenerator.UpdateRoutingXml(routingContext.RoutingXml, mode, routingContext.MainProcessInstanceId, latestSubmission, submissionStep);
        }

        public void UpdateTaskInRoutingXml(IRoutingContext routingContext, cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr)
        {
            _XmlGenerator.UpdateTaskInRoutingXml(EnsureRoutingXml(routingContext), routingContext.MainProcessInstanceId, wi, wr);
        }

        public void UpdateSavedFormInRoutingXml(IRoutingContext routingContext, SaveToObnevioHistoryContext historyContext)
        {
            _XmlGenerator.UpdateSavedFormInRoutingXml(EnsureRoutingXml(routingContext), historyContext);
        }

        public cf_user_snapshot GetSingleUserSnapshotById(int id)
        {
            return _UserRepository.GetSingleUserById(id)?.GetLatestSnapshot();
        }

        private XDocument EnsureRoutingXml(IRoutingContext routingContext)
        {
            if (routingContext.RoutingXml == null)
            {
                UpdateRoutingXml(routingContext, XMLListingMode.ALL);
            }
            return routingContext.RoutingXml;
        }
    }
}
