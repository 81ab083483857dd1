/*
 * Round-trips business process designs between database rows and the API data contracts. Design
 * builds one design directly from repositories and entity rows and commits it. ReadForm and
 * ReadBusinessProcess load contracts from a fresh context. Each test writes a contract back under
 * a new name into new rows, reads it back through another context, and compares it with its source
 * through the Shape projections, which flatten the compared properties into strings. The last test
 * gives user tasks team ids that writing must map to local teams by name, and checks the warning
 * for the team it cannot find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The design of a business process read and written through 013's API data contracts (Api.DataContract), on the
    /// MariaDB database that scripts/db-start.sh starts and loads (settings FORMS_DB_PORT, FORMS_DB_NAME, FORMS_DB_USER,
    /// FORMS_DB_PASSWORD as there); the design is made with 008's repositories as ProcessDesignRepositoryTests make it.
    /// </summary>
    public class DesignDataContractTests
    {
        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Twelve hex characters of a new GUID make names unique per run, so tests sharing the
        /// database do not collide on user, process or external database names.
        /// </summary>
        private static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 12);

        /// <summary>
        /// A business process with a global process holding one form: a text field that triggers a lookup in an external
        /// table and a number field the lookup fills, three steps (start, approve, end) joined by two flows, and a text
        /// annotation; returns the ids of the business process, the process and the form.
        /// </summary>
        private static (int bpId, int processId, int formId) Design(string name)
        {
            using (var context = NewContext())
            {
                var db = context.GetPersistenceContext();
                var repo = new BusinessProcessRepository(context);
                // Each design gets its own user, whose sid also serves as its user name and
                // display name.
                string sid = Unique("S-1-5-");
                var user = new cf_users { username = sid, displayname = sid, sid = sid, is_activated = 1, user_type = UserType.LocalUser };
                db.cf_users.Add(user);
                // GetNextValidName is asked for a name not yet taken. The process is then created
                // inside the new business process for that user's sid.
                var bp = repo.Create(repo.GetNextValidName(name, 0), "design", user, false);
                var process = repo.Create(bp, name, user.sid, true, 0);
                // The external table becomes the business process's only data source, and the
                // lookup rule reads it sorted by the customer column in ascending order.
                var database = cf_external_databases.CreateExternalDatabase(context, 0, "ext", "127.0.0.1", Unique("db"), "u", "p");
                var orders = new cf_external_dbtables { database_id = database.database_id, table_name = "orders" };
                bp.cf_external_datasources = new List<cf_external_datasources> { orders };
                var rule = new cf_lookup_rules { cf_external_datasources = orders, sort_by = "customer", is_sort_ascending = 1 };
                // One snapshot stamps the form as both created and updated by the same user.
                var snapshot = user.GetLatestSnapshot();
                var form = new cf_forms
                {
                    name = name, title = "Order", unique_id = Guid.NewGuid(), creator_snapshot = snapshot, updater_snapshot = snapshot,
                    saveMode = SaveMode.EntireForm, validation_level = ValidationLevel.Soft, label_pos = "top",
                    cf_fields = new List<cf_fields>
                    {
                        new cf_fields { field_id = 1, position = 0, label = "Customer", type = "text", IsRequired = true },
                        new cf_fields { field_id = 2, position = 1, label = "Amount", type = "number", range_min = 0, range_max = 100 },
                    },
                };
                // The text field is the rule's parent and is marked as its trigger. Both mappings
                // share the one rule object, so the text field and the number field it fills point
                // at the same rule.
                form.cf_fields.First().cf_field_column_mapping = new List<cf_field_column_mapping>
                {
                    new cf_lookup_parent_fields { cf_lookup_rules = rule, external_datasource_column = "customer", IsTrigger = true },
                };
                form.cf_fields.Last().cf_field_column_mapping = new List<cf_field_column_mapping>
                {
                    new cf_lookup_populated_fields { cf_lookup_rules = rule, external_datasource_column = "amount" },
                };
                process.cf_forms = new List<cf_forms> { form };
                var lane = new cf_bp_swimming_lanes { name = "clerks", s_order = 1 };
                var milestone = new cf_bp_milestones { name = "intake", m_order = 1 };
                process.cf_bp_swimming_lanes.Add(lane);
                process.cf_bp_milestones.Add(milestone);
                // The steps as the designer stores them: numbered 1.. in the process, each definition the routing object's own JSON.
                var steps = new (string type, string subtype, FlowObject definition)[]
                {
                    ("startEvent", "none", new StartEvent { Name = "start", SubType = "none", StepId = 1 }),
                    ("userTask", null, new UserTask { Name = "approve", StepId = 2 }),
                    ("endEvent", "none", new EndEvent { Name = "end", SubType = "none", StepId = 3 }),
                }.Select(s => new cf_bp_steps
                {
                    step_id = s.definition.StepId, name = s.definition.Name, step_type = s.type, step_sub_type = s.subtype, definition_json = s.definition.SerializeRoutingObject(),
                    cf_bp_milestones = milestone, cf_bp_swimming_lanes = lane,
                }).ToList();
                process.cf_bp_steps = steps;
                process.cf_bp_non_executables.Add(new cf_bp_non_executables { object_id = 1, definition_json = new TextAnnotation { ObjectId = 1, Text = "check the amount" }.SerializeRoutingObject() });
                // Steps are committed first, so the rows that transitions name by source and
                // target step id already exist when the transitions are saved.
                context.Commit();
                process.cf_bp_transitions.Add(new cf_bp_transitions { source_step_id = steps[0].step_id, target_step_id = steps[1].step_id, priority = 1 });
                // This second transition is the default one, with priority 2. Shape orders
                // transitions by priority, so start->approve is listed before approve->end.
                process.cf_bp_transitions.Add(new cf_bp_transitions { source_step_id = steps[1].step_id, target_step_id = steps[2].step_id, name = "approved", priority = 2, is_default = 1 });
                context.Commit();
                // The ids are read after Commit, once the database has assigned them.
                return (bp.bp_id, process.process_id, form.form_id);
            }
        }

        private static Form ReadForm(IEntityContext context, int formId)
        {
            var form = new Form { _AppContext = context };
            // _AppContext is set first because the contract loads through it. GetFieldList: true
            // brings in the fields and their lookup mappings, which the assertions and Shape read.
            form.GetDataFromDb(context.GetPersistenceContext().cf_forms.Find(formId), GetFieldList: true);
            return form;
        }

        /// <summary>
        /// Anonymous types compare by value over every property, so Assert.Equal on two Shapes
        /// checks each listed property. Ids and names, which differ between a form and its copy,
        /// are left out, and the fields and rules are flattened into strings in read order.
        /// </summary>
        private static object Shape(Form form) => new
        {
            form.Title, form.FormSaveMode, form.ValidationMode, form.LabelPosition, form.CreatedBySid, form.IsAutoPopulated,
            Fields = string.Join("; ", form.Fields.Select(f => $"{f.FieldId} {f.Position} {f.Label} {f.Type} {f.IsRequired} {f.RangeMin}-{f.RangeMax} "
                + string.Join(",", f.LookupPopulatedParentList.Select(m => $"{m.ParentField}/{m.FieldPopulated} {m.IsTrigger} {m.ExternalColumn}")))),
            Rules = string.Join("; ", form.LookupRuleList.Select(r => $"{r.ExternalDatabase.TableName} {r.SortBy} {r.IsSortAscending} {r.IsDisabled}")),
        };

        [Fact]
        public void AFormDesignedInTheDatabaseIsReadWrittenUnderANewNameAndReadBackEqual()
        {
            string name = Unique("bp");
            var (_, processId, formId) = Design(name);
            Form original;
            int copyId;
            using (var context = NewContext())
            {
                original = ReadForm(context, formId);
                Assert.Equal(SaveMode.EntireForm, original.FormSaveMode);
                Assert.Equal(new[] { "Customer", "Amount" }, original.Fields.Select(f => f.Label));
                Assert.True(original.Fields[0].LookupPopulatedParentList.Single().IsTrigger);
                // Field 2 is the populated field, matching the field_id given in Design.
                Assert.Equal(2, original.Fields[1].LookupPopulatedParentList.Single().FieldPopulated);

                var process = context.GetPersistenceContext().cf_bp_processes.Find(processId);
                var copy = new cf_forms();
                // FormId 0 and a new name make WriteDataToDb fill the empty cf_forms row as a
                // separate form; cascade: true carries the fields and mappings over as well.
                original.FormId = 0;
                original.Name = name + "-copy";
                original.WriteDataToDb(process, copy, cascade: true);
                // The new row is attached to the process before Commit, so it is saved within that
                // process.
                process.cf_forms.Add(copy);
                context.Commit();
                copyId = copy.form_id;
            }

            // A fresh context reads the copy from the database instead of from the entities
            // tracked by the first context.
            using (var context = NewContext())
            {
                var copy = ReadForm(context, copyId);
                Assert.NotEqual(formId, copyId);
                Assert.Equal(name + "-copy", copy.Name);
                Assert.Equal(Shape(original), Shape(copy));
            }
        }

        [Fact]
        public void ALookupMappingWithNeitherParentNorPopulatedFieldIsLeftOutWhereTheFormIsWritten()
        {
            string name = Unique("bp");
            var (_, processId, formId) = Design(name);
            using (var context = NewContext())
            {
                var original = ReadForm(context, formId);
                var mappings = original.Fields[0].LookupPopulatedParentList;
                // This mapping carries only a rule and a column, and names neither a parent nor a
                // populated field.
                mappings.Add(new LookupPopulatedParentField { LookupRuleID = mappings[0].LookupRuleID, ExternalColumn = "note" });
                var process = context.GetPersistenceContext().cf_bp_processes.Find(processId);
                var copy = new cf_forms();
                original.FormId = 0;
                original.Name = name + "-copy";
                original.WriteDataToDb(process, copy, cascade: true);
                process.cf_forms.Add(copy);
                context.Commit();
                // The extra mapping is removed from the in-memory original after writing, so that
                // its Shape describes what the copy should hold: the first mapping alone.
                mappings.RemoveAt(1);

                // the saved form is read back as written, without the empty mapping
                Assert.Equal(Shape(original), Shape(ReadForm(context, copy.form_id)));
            }
        }

        private static BusinessProcess ReadBusinessProcess(IEntityContext context, int bpId)
        {
            var bp = new BusinessProcess { _AppContext = context };
            // IncludeProcesses: true loads the processes along with their steps, non-executables,
            // transitions and forms, all of which Shape reads.
            bp.GetDataFromDb(context.GetPersistenceContext().cf_business_processes.Find(bpId), IncludeProcesses: true);
            return bp;
        }

        /// <summary>
        /// Steps are ordered by name and transitions by priority, and transitions are shown by
        /// their steps' names. The comparison therefore depends on neither read order nor step ids.
        /// </summary>
        private static object Shape(BusinessProcess bp) => new
        {
            bp.Description, bp.IsActivated, bp.FaqOptions,
            Processes = string.Join("; ", bp.Processes.Select(p => $"{p.ProcessName} {p.IsGlobal} "
                + string.Join(",", p.Steps.OrderBy(s => s.Name).Select(s => $"{s.Name} {s.StepType} {s.StepSubtype} {RoutingObjectType(s.DefinitionJson)}")) + " "
                + string.Join(",", p.NonExecutables.Select(n => $"{n.ObjectId} {RoutingObjectType(n.DefinitionJson)}")) + " "
                + string.Join(",", p.Transitions.OrderBy(t => t.Priority).Select(t => $"{t.Priority} {t.Name} {t.IsDefault} "
                    + $"{p.Steps.SingleOrDefault(s => s.StepId == t.SourceStepId)?.Name}->{p.Steps.SingleOrDefault(s => s.StepId == t.TargerStepId)?.Name}")))),
            Forms = string.Join(" | ", bp.Processes.SelectMany(p => p.Forms).Select(Shape)),
        };

        /// <summary>
        /// The stored JSON is deserialized as a RoutingObject; the concrete type's name, such as
        /// TextAnnotation, shows which flow object it holds.
        /// </summary>
        private static string RoutingObjectType(string definitionJson) =>
            new WebCommonCtrls.DataContractJsonSerialization().DeserializeObject(typeof(RoutingObject), definitionJson).GetType().Name;

        [Fact]
        public void ABusinessProcessDesignedInTheDatabaseIsReadWrittenUnderANewNameAndReadBackEqual()
        {
            string name = Unique("bp");
            var (bpId, _, _) = Design(name);
            BusinessProcess original;
            int copyId;
            using (var context = NewContext())
            {
                original = ReadBusinessProcess(context, bpId);
                var process = original.Processes.Single();
                // Names are sorted alphabetically, so the order is approve, end, start.
                Assert.Equal(new[] { "approve", "end", "start" }, process.Steps.Select(s => s.Name).OrderBy(n => n));
                string StepName(int stepId) => process.Steps.Single(s => s.StepId == stepId).Name;
                Assert.Equal(new[] { "start->approve", "approve->end" }, process.Transitions.OrderBy(t => t.Priority).Select(t => $"{StepName(t.SourceStepId)}->{StepName(t.TargerStepId)}"));
                Assert.Equal("TextAnnotation", RoutingObjectType(process.NonExecutables.Single().DefinitionJson));
                Assert.Equal(new[] { "Customer", "Amount" }, process.Forms.Single().Fields.Select(f => f.Label));
            }

            // Written as an import writes an exported design: in a context that holds none of the original's rows.
            using (var context = NewContext())
            {
                // The contract is pointed at a new context, so WriteDataToDb works only through
                // rows of that context.
                original._AppContext = context;
                var copy = new cf_business_processes();
                original.Name = name + "-copy";
                original.WriteDataToDb(false, copy, new global::FormsModel.Api.DataContract.BusinessProcessContext { IsSystemAdmin = true }, cascade: true);
                context.GetPersistenceContext().cf_business_processes.Add(copy);
                context.Commit();
                copyId = copy.bp_id;
            }

            using (var context = NewContext())
            {
                var copy = ReadBusinessProcess(context, copyId);
                Assert.NotEqual(bpId, copyId);
                Assert.Equal(name + "-copy", copy.Name);
                // The anonymous ToString lists every property with its value, so comparing the
                // strings still covers all of them.
                Assert.Equal(Shape(original).ToString(), Shape(copy).ToString());
            }
        }
    
        [Fact]
        public void AUserTasksTeamIsFoundByNameWhereTheDesignIsWrittenAndAnUnknownTeamIsDroppedWithAWarning()
        {
            var (bpId, _, _) = Design(Unique("bp"));
            // The team is committed first, so writing the design can find it by name.
            var team = new team { name = Unique("team") };
            using (var context = NewContext())
            {
                context.GetPersistenceContext().team.Add(team);
                context.Commit();
            }
            BusinessProcess design;
            using (var context = NewContext())
            {
                // The design is read and its context disposed; the changes below are made to the
                // contract in memory only.
                design = ReadBusinessProcess(context, bpId);
            }
            // The exported design names the teams of its server: 501 is there under the local team's name, 502 is not.
            design.TeamUsedList = new global::FormsModel.Api.DataContract.TeamList { new global::FormsModel.Api.DataContract.Team { Id = 501, Name = team.name } };
            var process = design.Processes.Single();
            var approve = process.Steps.Single(s => s.Name == "approve");
            // Team 501 appears in TeamUsedList under the local team's name.
            approve.DefinitionJson = new UserTask { Name = "approve", TeamEnabled = true, TeamId = 501 }.SerializeRoutingObject();
            // The second task names team 502, which the list lacks, and carries a filter rule. Its
            // StepId is offset by 100 to stay clear of the existing ids.
            process.Steps.Add(new Step
            {
                ProcessId = approve.ProcessId, StepId = approve.StepId + 100, Name = "review", StepType = "userTask", MilestoneId = approve.MilestoneId,
                SwimmingLaneId = approve.SwimmingLaneId, DefinitionJson = new UserTask { Name = "review", TeamEnabled = true, TeamId = 502, FilterRuleId = 3 }.SerializeRoutingObject(),
            });

            // WriteDataToDb records warnings here, keyed by warning code.
            var warnings = new Dictionary<string, string>();
            using (var context = NewContext())
            {
                design._AppContext = context;
                var copy = new cf_business_processes();
                // A default BusinessProcessContext is used here, unlike the system-administrator
                // context of the earlier copy.
                design.WriteDataToDb(false, copy, new global::FormsModel.Api.DataContract.BusinessProcessContext(), cascade: true, warnings, new List<Obnevio.Forms.CommonUtils.Exceptions.CymeTixException>());
                context.GetPersistenceContext().cf_business_processes.Add(copy);
                context.Commit();
                var steps = copy.cf_bp_processes.Single().cf_bp_steps;
                UserTask Task(string name) => (UserTask)new WebCommonCtrls.DataContractJsonSerialization().DeserializeObject(typeof(RoutingObject), steps.Single(s => s.name == name).definition_json);
                // The exported id 501 is replaced by the id of the local team with the same name.
                Assert.Equal(team.id, Task("approve").TeamId);
                // For the unknown team, the team id is cleared and the filter rule id goes with
                // it.
                Assert.Null(Task("review").TeamId);
                Assert.Null(Task("review").FilterRuleId);
            }
            // Exactly one warning carries this code, and its text names the review step.
            Assert.Contains("review", Assert.Single(warnings, w => w.Key == "WRN_NO_ACTIVE_TEAM_FOUND_WITH_ID").Value);
        }
    }
}
