/*
 * Keeps a workflow instance's routing XML, a document with a single dataset root element, in step
 * with the database. Entry points either start from an empty dataset, or take XML stored on the
 * main instance or on a submission's history and refresh it. When no XML is stored, or a reset is
 * asked for, they rebuild it through VariableXMLGenerator instead. The update methods each find
 * the dataset root and overwrite or append one section (process info, initiator, submission,
 * payment, variables, task times, form, saved form), selected by XMLListingMode flags. The
 * variable refresh fills datasetCache and memberCache before it calls AddMemberData and
 * ValidateEntity.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using FormsResource.Properties;
using FormsModel.RoutingModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Every public method works on the dataset root element. The targeted update methods quietly
    /// do nothing when that root is missing, while the full update paths create it first.
    /// </summary>
    public class RoutingXMLGenerator : XMLGeneratorBase
    {
        public RoutingXMLGenerator(IEntityContext appContext)
            : base(appContext)
        {
        }

        public RoutingXMLGenerator(IEntityContext appContext, IBusinessProcessRepository bpRepository, IFormRepository formRepository, IMemberRepository memberRepository, IOptionRepository optionRepository)
            : base(appContext, bpRepository, formRepository, memberRepository, optionRepository)
        {
        }


        /// <summary>
        /// Returns a document whose only content is an empty dataset root, ready for the update
        /// methods to fill.
        /// </summary>
        public override XDocument GenerateEmptyXml(int? formId)
        {
            XDocument doc = new XDocument();
            XElement dataset = new XElement(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            doc.Add(dataset);

            return doc;
        }

        /// <summary>
        /// The result comes from one of three paths: a reset rebuilds it, missing stored XML
        /// rebuilds it, and otherwise the stored XML is parsed and refreshed in place.
        /// </summary>
        public override XDocument PrepareRoutingXMLString(int bpInstanceId, XMLListingMode listingMode = XMLListingMode.ALL, bool resetRoutingXml = false)
        {
            _AppContext.TraceMethodEnter($"instance id {bpInstanceId}");
            if (resetRoutingXml)
            {
                return new VariableXMLGenerator(_AppContext, listingMode).GetLatestProcessData(bpInstanceId);
            }
            // This preloading mode is what brings in the extended data that holds the stored
            // routing XML read on the next line.
            var mainInstance = _BpRepository.FindInstanceByInstanceId(
                        bpInstanceId, InstancePreloadingMode.Extract_RoutingXml);
            // The null-conditional chain treats a missing instance, missing extended data and an
            // empty string the same way, so each of them leads to a full rebuild.
            string routingXmlString = mainInstance?.main_instance_extended_data?.routing_xml;
            if (string.IsNullOrEmpty(routingXmlString))
            {
                return new VariableXMLGenerator(_AppContext, listingMode).GetLatestProcessData(bpInstanceId);
            }
            // XDocument.Parse throws on malformed stored XML; the method does not fall back to a
            // rebuild in that case.
            var routingXml = XDocument.Parse(routingXmlString);
            UpdateRoutingXmlWithChanges(routingXml, mainInstance, listingMode);
            _AppContext.TraceMethodExit();
            return routingXml;
        }
        /// <summary>
        /// Works like the overload above, but the stored XML is read from the worker history of one
        /// submission, which gives the data as it stood at that submission.
        /// </summary>
        public override XDocument PrepareRoutingXMLString(int bpInstanceId, int submissionId, XMLListingMode listingMode = XMLListingMode.ALL)
        {
            _AppContext.TraceMethodEnter($"instance id {bpInstanceId} submission id {submissionId}");
            var mainInstance = _BpRepository.FindInstanceByInstanceId(
                        bpInstanceId, InstancePreloadingMode.Instance_Processes_StartingEntity);
            // A missing submission or a missing history link gives null here, and that leads to
            // the rebuild by submission below.
            string routingXmlString = _SubmissionRepository.Find(submissionId)?.submission_worker_instance_history
                ?.worker_instance_history_extended_data
                ?.routing_xml;
            if (string.IsNullOrEmpty(routingXmlString))
            {
                return new VariableXMLGenerator(_AppContext, listingMode).GetLatestDataBySubmission(bpInstanceId, formId: null, submissionId: submissionId);
            }
            var routingXml = XDocument.Parse(routingXmlString);
            UpdateRoutingXmlWithChanges(routingXml, mainInstance, listingMode);
            _AppContext.TraceMethodExit();
            return routingXml;
        }

        /// <summary>
        /// Creates the dataset root if needed, then applies only the refreshes that the flags
        /// select. With a null instance the parsed XML is returned with just the root ensured. For
        /// example, VARIABLEDATA alone renames or drops variable nodes and leaves the general info
        /// as it was.
        /// </summary>
        private void UpdateRoutingXmlWithChanges(XDocument routingXml, cf_bp_main_instances mainInstance, XMLListingMode listingMode)
        {
            var dataset = routingXml.Element(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            if (dataset is null)
            {
                dataset = new XElement(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
                routingXml.Add(dataset);
            }

            if (mainInstance != null)
            {
                // HasFlag is true for either flag, so SYSTEMDATA without INSTANCEDATA still
                // refreshes the general info.
                if (listingMode.HasFlag(XMLListingMode.INSTANCEDATA) || listingMode.HasFlag(XMLListingMode.SYSTEMDATA))
                {
                    UpdateGeneralInfo(dataset, mainInstance);
                }

                if (listingMode.HasFlag(XMLListingMode.VARIABLEDATA))
                {
                    UpdateVariablesInfo(dataset, mainInstance);
                }

                if (listingMode.HasFlag(XMLListingMode.USERTASKDATA))
                {
                    AddAllUserTaskInfo(dataset, mainInstance);
                }
            }
        }
        /// <summary>
        /// Reloads the instance with GetLatestData, so it works from current database values and
        /// not from the caller's objects. If that lookup gives null, the method returns with only
        /// the root ensured and writes no sections.
        /// </summary>
        public override void UpdateRoutingXml(XDocument routingXML, XMLListingMode updateMode, int bpInstanceId, cf_submissions latestSubmission, cf_bp_steps submissionStep)
        {
            _AppContext.TraceMethodEnter($"instance {bpInstanceId} submission {latestSubmission?.submission_id ?? -1} mode {updateMode}");
            var dataset = routingXML.Element(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            if (dataset is null)
            {
                dataset = new XElement(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
                routingXML.Add(dataset);
            }

            _AppContext.TraceInfo("GetLatestData", "UpdateRoutingXml");
            cf_bp_main_instances instance = GetLatestData(bpInstanceId, updateMode);
            if (instance is null)
            {
                return;
            }

            //---------Update instance data
            if (updateMode.HasFlag(XMLListingMode.INSTANCEDATA))
            {
                _AppContext.TraceInfo("INSTANCEDATA", "UpdateRoutingXml");
                UpdateGeneralInfo(dataset, instance);
                // The initiator comes from the instance's user snapshot and start date.
                AddInitiator(ref dataset, instance.cf_user_snapshot, instance.start_date);
                dataset.SetElementValue(NoTranslate.STR_XPATH_INSTANCE_ID_VALUE, bpInstanceId);
            }


            // ------submission data
            if (updateMode.HasFlag(XMLListingMode.SUBMISSIONDATA) && latestSubmission is not null)
            {
                AddSubmissionData(dataset, latestSubmission);
                AddStepSubmissionData(dataset, submissionStep, latestSubmission);
                // The form-specific fields are added only when the submission is the form
                // submission subtype.
                if (latestSubmission is cf_form_submissions)
                {
                    this.AddFormSubmissionData(dataset, latestSubmission);
                }
            }

            // ------payment data
            if (updateMode.HasFlag(XMLListingMode.PAYMENTDATA) && latestSubmission is not null)
            {
                // Only the first payment history record is written; any others are ignored here.
                cf_payment_history payment = latestSubmission.cf_payment_history.FirstOrDefault();
                if (payment != null)
                {
                    AppendPaymentXMLData(ref dataset, payment);
                }
            }

            // these variable arrangements should be done here because we will empty the variable node of a past form when using it with routing
            if (updateMode.HasFlag(XMLListingMode.VARIABLEDATA))
            {
                _AppContext.TraceInfo("datasetCache", "UpdateRoutingXml");
                // If there is no root process, the variable nodes are neither cleaned nor rebuilt.
                var latestProcess = instance.cf_bp_processes.cf_business_processes.GetRootProccesses().FirstOrDefault();
                if (latestProcess is not null)
                {
                    datasetCache = cf_bp_dataset.GetDatasetByProcessIncludeMember(_AppContext, latestProcess.process_id).ToList();
                    var members = datasetCache.Select(d => d.member).Distinct().ToList();
                    // Members are keyed by id. When the first member is null, an empty dictionary
                    // is used instead.
                    memberCache = members.Any() && members.First() is not null ? members.Where(m => m is not null).ToDictionary(f => f.id) : new Dictionary<int, member>();

                    // Every a_id element is removed first, so variables come back only from the
                    // submissions and entity walk below. Without this step, values from earlier
                    // forms would linger in the XML.
                    CleanVariableNodes(dataset);
                    // Sorted ascending by submission_id, so Last() gives the highest id. The query
                    // is deferred, so Count, Last and the called methods each enumerate it again.
                    var submissionsSorted = instance.cf_submissions.OrderBy(s => s.submission_id).AsEnumerable();

                    if (submissionsSorted.Count() > 0)
                    {
                        // Drafts are handled before member data is added, so the draft cleanup
                        // runs before the XML is built from these submissions.
                        CleanUpDraftSubmissions(submissionsSorted);
                        AddMemberData(ref routingXML, ref submissionsSorted, submissionsSorted.Last().submission_id, false, false, XMLExtDataInfo.Options.NONE);
                    }

                    var startingEntity = latestProcess.starting_entity;
                    // The walk starts from the root process's starting entity, using the freshly
                    // cached dataset and the combined VARIABLEDATA and NULLVARIABLEDATA flags.
                    ValidateEntity(dataset, startingEntity, "", datasetCache, false, XMLListingMode.VARIABLEDATA | XMLListingMode.NULLVARIABLEDATA, XMLExtDataInfo.Options.NONE);
                }
            }
            _AppContext.TraceMethodExit();
        }

        /// <summary>
        /// Writes the start time of the newest task that is still open. If no unfinished history
        /// row exists, FirstOrDefault gives null and the existing task time and date stay
        /// unchanged.
        /// </summary>
        public override void UpdateDueDateTimeInRoutingXml(XDocument routingXML, int bpInstanceId)
        {
            var dataset = routingXML.Element(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            if (dataset is not null)
            {
                DateTime? lastTaskStartTime =
                    _DbContext.cf_bp_worker_instance_history
                    .Where(i => i.cf_bp_worker_instances.cf_bp_main_instances.bp_instance_id == bpInstanceId
                                && i.finish_date == null)
                    .Select(r => r.start_date).OrderByDescending(d => d.Value).FirstOrDefault();

                if (lastTaskStartTime.HasValue)
                {
                    AddElementWithStepIdBeingCurrent(dataset, NoTranslate.STR_XPATH_TASK_TIME_VALUE, GeneratDateTimeToken(lastTaskStartTime));
                    // The invariant culture keeps the yyyy-MM-dd digits and separators the same on
                    // any server locale.
                    AddElementWithStepIdBeingCurrent(dataset, NoTranslate.STR_XPATH_TASK_DATE_VALUE, lastTaskStartTime.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                }
            }
        }
        /// <summary>
        /// Overwrites the form id and name. An unknown form id leaves the current values in place.
        /// </summary>
        public override void UpdateFormInRoutingXml(XDocument routingXML, int formId)
        {
            var dataset = routingXML.Element(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            if (dataset is not null)
            {
                var form = _FormRepository.Find(formId);
                if (form is not null)
                {
                    SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_FORM_ID, form.form_id);
                    SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_FORM_NAME, form.name);
                }
            }
        }
        /// <summary>
        /// The step id comes from the resume record and the process id from the worker instance's
        /// current process. Both objects must be non-null, or reading their properties throws.
        /// </summary>
        public override void UpdateTaskInRoutingXml(XDocument routingXML, int bpInstanceId, cf_bp_worker_instances wi, cf_bp_worker_instnc_to_resume wr)
        {
            var dataset = routingXML.Element(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            if (dataset is not null)
            {
                int stepId = wr.step_id;
                int processId = wi.current_process_id;

                UpdateSingleUserTaskInfo(dataset, stepId, processId, bpInstanceId, new XMLUserTaskInfo(wr));
            }
        }
        public override void UpdateSavedFormInRoutingXml(XDocument routingXML, SaveToObnevioHistoryContext historyContext)
        {
            var dataset = routingXML.Element(Routing.DataElementMapping.XML_ROOT_NODE_DATASET);
            if (dataset is not null)
            {
                AddSavedFormData(dataset, historyContext);
            }
        }


        #region Update with instance data
        /// <summary>
        /// Overwrites the host, business process, time zone and process fields. This needs the
        /// instance's process and business process navigations to be loaded.
        /// </summary>
        private void UpdateGeneralInfo(XElement dataset, cf_bp_main_instances instance)
        {
            SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_FORMS_SERVER, _FormsHost);

            var bp = instance.cf_bp_processes.cf_business_processes;
            SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_BPPOC_ID_VALUE, bp.bp_id);
            SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_BPPOC_NAME_VALUE, bp.name);
            SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_PROCESS_TIME_ZONE, GenerateTimeZoneToken(instance.cf_bp_processes.tz_setting));

            SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_PROCESS_ID, instance.cf_bp_processes.process_id);
            SetElementNonNullValue(dataset, NoTranslate.STR_XPATH_PROCESS_NAME, instance.cf_bp_processes.process_name);

        }
        /// <summary>
        /// Brings stored variable nodes up to date with the root process's dataset: each a_id node
        /// is renamed to its member's current name, and nodes for deleted attributes are removed.
        /// For example, an element with a_id="42", where attribute 42 now belongs to member Total,
        /// becomes &lt;Total a_id="42"&gt;.
        /// </summary>
        private void UpdateVariablesInfo(XElement dataset, cf_bp_main_instances instance)
        {
            _AppContext.TraceMethodEnter();
            var process = instance.cf_bp_processes.cf_business_processes.GetRootProccesses().FirstOrDefault();
            if (process is null)
            {
                _AppContext.TraceMethodExit();
                return;
            }
            IQueryable<cf_bp_dataset> processDataset = cf_bp_dataset.GetDatasetByProcessIncludeMember(_AppContext, process.process_id);
            // Keys are attribute ids as strings so they can be compared with the a_id attribute
            // text. ToDictionary throws if an attribute id appears twice.
            var datasetRenameDict = processDataset.Select(d => new { Key = d.attribute_id.ToString(), Value = d.member.name }).ToDictionary(n => n.Key, n => n.Value);
            var deletedDataset = cf_bp_dataset.GetDeletedDatasetByProcess(_AppContext, process.process_id).Select(d => d.attribute_id.ToString()).ToHashSet();

            // The query runs again for the removal below; renaming does not touch a_id, so the
            // second pass finds the same nodes.
            var elements = dataset.XPathSelectElements(".//*[@a_id]");
            foreach (var e in elements)
            {
                string id = e.Attribute("a_id").Value;
                if (datasetRenameDict.ContainsKey(id))
                {
                    // Setting Name throws XmlException when the member name is not a valid XML
                    // name.
                    e.Name = datasetRenameDict[id];
                }
            }

            // The Remove extension takes a snapshot of the matches before it detaches them, so
            // removing nodes while the query is being enumerated is not a problem.
            elements
                .Where(e => deletedDataset.Contains(e.Attribute("a_id").Value))
                .Remove();
            _AppContext.TraceMethodExit();
        }

        #endregion

        #region empty variable node
        /// <summary>
        /// Removes every element that carries an a_id attribute, at any depth below the dataset.
        /// </summary>
        private void CleanVariableNodes(XElement dataset)
        {
            dataset.XPathSelectElements(".//*[@a_id]").Remove();
        }
        #endregion


    }
}
