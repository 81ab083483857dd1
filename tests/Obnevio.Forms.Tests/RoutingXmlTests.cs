/*
 * Builds a process instance in the test database with one submission, has RoutingXMLGenerator
 * produce its dataset XML, and checks the result with ConditionParser and AttributeToken. It then
 * stores a second submission for the same step and has the generator update the same XDocument in
 * place. The last checks confirm that the new amount replaced the old one and that the untouched
 * vendor stayed. Instance and Submit write rows through one context, while the generator runs on
 * contexts from ProgramContext, which take their connection from the config file. Xml converts the
 * XDocument anew for each check, so every parse sees its current state.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using WebCommonCtrls.XML_Extensions;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// An instance's dataset XML, as RoutingXMLGenerator builds it from the submitted variable values and refreshes it
    /// when a later submission comes in, read the way gateway conditions (ConditionParser) and tokens (AttributeToken) read it.
    /// </summary>
    public class RoutingXmlTests
    {
        /// <summary>
        /// Appends the first 12 of the Guid's 32 hex digits, so names and sids differ between runs
        /// on the same database; Unique("p") gives "p" followed by 12 hex characters.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// A global process whose variables are amount (number) and vendor (string), and an instance of it with one
        /// submission of amount 150 and vendor "A &amp; B"; returns the instance id and the variable ids.
        /// </summary>
        private static (int instanceId, int stepId, cf_bp_dataset amount, cf_bp_dataset vendor) Instance()
        {
            using (var context = TestDatabase.NewContext())
            {
                var db = context.GetPersistenceContext();
                new OptionRepository(context).SetFormsOptions(OptionKeys.FormsHost, "http://127.0.0.1/Forms");
                var process = new cf_bp_processes { process_name = Unique("p"), is_global = 1, cf_business_processes = new cf_business_processes { name = Unique("bp") } };
                db.cf_bp_processes.Add(process);
                context.Commit();
                var root = new entity { name = "root", top_level_process = process };
                process.starting_entity = root;
                db.entity.Add(root);
                // Committed so root.id is assigned, since both member constructors below take it
                // as an argument.
                context.Commit();
                var amount = new cf_bp_dataset { cf_bp_processes = process, attribute_type = "number", member = new member("amount", (int)primitive_type.number, root.id) };
                var vendor = new cf_bp_dataset { cf_bp_processes = process, attribute_type = "string", member = new member("vendor", (int)primitive_type.bp_string, root.id) };
                db.cf_bp_dataset.Add(amount);
                db.cf_bp_dataset.Add(vendor);
                var step = new cf_bp_steps { name = "start", step_type = "startEvent", cf_bp_processes = process };
                db.cf_bp_steps.Add(step);
                // This commit assigns the member ids and attribute ids. The member paths below are
                // built from the member ids, and Submit copies attribute_id and member_path into
                // each data row, so both must be set before Submit runs.
                context.Commit();
                amount.member_path = amount.member.id.ToString();
                vendor.member_path = vendor.member.id.ToString();

                string sid = Unique("S-1-5-");
                var user = new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser };
                db.cf_users.Add(user);
                context.Commit();
                var instance = new cf_bp_main_instances { cf_bp_processes = process, cf_user_snapshot = user.GetLatestSnapshot(), start_date = DateTime.UtcNow };
                db.cf_bp_main_instances.Add(instance);
                context.Commit();
                // The changed member paths and the new submission are saved together by the next
                // commit.
                Submit(db, instance.bp_instance_id, step.step_id, user.GetLatestSnapshot(), (amount, "150"), (vendor, "A & B"));
                context.Commit();
                // The dataset rows are returned after their context is disposed; later code reads
                // only their attribute_id and member_path.
                return (instance.bp_instance_id, step.step_id, amount, vendor);
            }
        }

        /// <summary>
        /// Adds a submission whose data holds one row per (variable, value) pair, copying the
        /// variable's attribute_id and member_path. Nothing is committed here, so the caller must
        /// commit, and the returned entity has its ids only after that.
        /// </summary>
        private static cf_form_submissions Submit(IFormsEntities db, int instanceId, int stepId, cf_user_snapshot user, params (cf_bp_dataset variable, string value)[] values)
        {
            var submission = new cf_form_submissions
            {
                bp_instance_id = instanceId, step_id = stepId, cf_user_snapshot = user, date_created = DateTime.UtcNow, unique_id = Guid.NewGuid(),
                cf_bp_data = values.Select(v => new cf_bp_data { attribute_id = v.variable.attribute_id, member_path = v.variable.member_path, value = v.value }).ToList()
            };
            db.cf_submissions.Add(submission);
            return submission;
        }

        /// <summary>An entity context as the routing service creates one (CymeTixEntities on the FormsEntities connection string).</summary>
        private static GeneralEntityContext ProgramContext()
        {
            // Reading the property first runs TestDatabase's static constructor, which points the
            // config's FormsEntities string at the test database before the parameterless context
            // reads it.
            _ = TestDatabase.ConnectionString;
            return new GeneralEntityContext();
        }

        /// <summary>
        /// Converted on each call, so checks made after UpdateRoutingXml see the updated document.
        /// </summary>
        private static System.Xml.XmlDocument Xml(XDocument doc) => doc.ToXmlDocument();

        [Fact]
        public void TheDatasetHoldsTheSubmittedValuesAndALaterSubmissionReplacesThem()
        {
            var (instanceId, stepId, amount, vendor) = Instance();
            var parser = new ConditionParser();
            XDocument routingXml;
            using (var context = ProgramContext())
            {
                // The generator gets its own context after Instance's context is closed, so it
                // reads only committed rows.
                routingXml = new RoutingXMLGenerator(context).PrepareRoutingXMLString(instanceId);
            }

            // Amount 150 passes this condition; after the second submission of 50 the same
            // condition must fail.
            Assert.True(parser.ParseCondition(Xml(routingXml), "/amount > 100"));
            Assert.Equal(amount.attribute_id.ToString(), routingXml.Root.Element("amount").Attribute("a_id").Value);
            // The vendor value holds an ampersand, so this checks that it comes back decoded as A
            // & B and that _instance_id yields the instance id.
            Assert.Equal($"Instance {instanceId} from A & B", AttributeToken.Current.ParseTokensDecoded(Xml(routingXml), "Instance {/dataset/_instance_id} from {/dataset/vendor}", null));

            using (var context = ProgramContext())
            {
                var db = context.GetPersistenceContext();
                // Only amount is submitted this time, so vendor must keep its first value.
                var submission = Submit(db, instanceId, stepId, db.cf_bp_main_instances.Find(instanceId).cf_user_snapshot, (amount, "50"));
                context.Commit();
                // Both listing flags are combined, and the step is looked up by the key pair of
                // process id and step id.
                new RoutingXMLGenerator(context).UpdateRoutingXml(routingXml, XMLListingMode.VARIABLEDATA | XMLListingMode.SUBMISSIONDATA, instanceId, submission, db.cf_bp_steps.Find(db.cf_bp_main_instances.Find(instanceId).process_id, stepId));
            }

            Assert.False(parser.ParseCondition(Xml(routingXml), "/amount > 100"));
            Assert.Equal("50", parser.GetSingleStringValue(Xml(routingXml), "/amount"));
            Assert.Equal("A & B", parser.GetSingleStringValue(Xml(routingXml), "/vendor"));
            // The replaced value leaves one amount element rather than one per submission.
            Assert.Single(routingXml.Root.Elements("amount"));
        }
    }
}
