/*
 * Saves a form's ordered list of field descriptions into the form's field rows and into the
 * process's datasets, members, entities and relationships. The list is read as a flat sequence in
 * which collection, table and geolocation fields open a nested scope and matching "-end" fields
 * close it; a stack of (entity, member, dataset) tuples tracks the current scope, and a
 * dot-separated path of member ids is built alongside it. Each field is matched to an existing row
 * by id, rewritten or replaced, and saved one at a time. The work runs inside the caller's
 * transaction if there is one, otherwise inside a new one. Form fields whose ids were not written
 * in this pass are removed afterwards.
 */
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels.Factories;
using Forms.Persistence.EntityFramework.Repositories;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Serializes as a "fields" element holding "field" items, with an empty XML namespace.
    /// </summary>
    [CollectionDataContract(Name = "fields", Namespace = "", ItemName = "field")]
    [KnownType(typeof(Field))]
    public class FieldList : List<Field>
    {
        /// <summary>
        /// Leaves the list empty; the data contract serializer fills it when it deserializes the
        /// collection.
        /// </summary>
        public FieldList()
            : base()
        { }

        /// <summary>
        ///  Note that if the transaction is not open add/remove, the acutall relationship remove might happen at some point later.
        /// </summary>
        public List<Exception> WriteUpdateDataToDb(IEntityContext appContext, cf_forms form, cf_bp_processes topLevelProcess)
        {
            // The factories and repositories below share appContext, so everything they create or
            // load belongs to the same persistence context.
            IMemberFactory mf = MemberFactory.Current;
            IEntityFactory ef = EntityFactory.Current;
            IRelationshipFactory rf = RelationshipFactory.Current;
            VarEntityRepository varRepo = new VarEntityRepository(appContext);
            ITenantRepository tenantRepo = new TenantRepository(appContext);
            IMemberRepository memberRepo = new MemberRepository(appContext);

            // A process needs a root entity before any member can be attached to it, so one is
            // created under the default tenant and saved at once, outside the transaction opened
            // further down.
            if (topLevelProcess.starting_entity == null)
            {
                topLevelProcess.starting_entity = ef.CreateRootProcessEntity(tenantRepo.GetDefaultTenant());
                topLevelProcess.starting_entity.top_level_process = topLevelProcess;
                appContext.GetPersistenceContext().SaveChanges();
            }

            // Collects the id of each field written in this pass; fields of the form missing from
            // it are removed after the loop.
            List<int> newFieldIdCollection = new List<int>();
            // Starts at -1 so the pre-increment in the loop gives the first field position 0.
            int fieldPosition = -1;
            Stack<Tuple<entity, member, cf_bp_dataset>> entityStack = new Stack<Tuple<entity, member, cf_bp_dataset>>(3);

            // The bottom of the stack is the process root entity, with no owning member and no
            // dataset; its depth of 1 matches a top-level member path of one segment.
            entityStack.Push(new Tuple<entity, member, cf_bp_dataset>(topLevelProcess.starting_entity, null, null));

            // Why not start at the dataset?. If we start at the dataset we'll not be able to update over
            // custom types.
            string currentPath = "";
            // Address datasets created in this pass; their per-member datasets can only be made
            // once the address's member_path is known, after the save near the end of each
            // iteration.
            HashSet<cf_bp_dataset> newAddresses = new HashSet<cf_bp_dataset>();
            // Local function, so the same steps can run directly inside an existing transaction or
            // wrapped in a new one.
            void action()
            {
                // Loads the form's field rows together with their dataset and member, because the
                // loop reads field.cf_bp_dataset.member without reloading.
                var fields = appContext.GetPersistenceContext().cf_fields
                        .Where(f => f.form_id == form.form_id)
                        .Include(f => f.cf_bp_dataset)
                        .Include(f => f.cf_bp_dataset.member).ToList();

                var process = cf_bp_processes.GetProcessByFormId(appContext, form.form_id);
                // Members belonging to Address or Geolocation entities are left out, so allMembers
                // holds only the process's own members.
                var members = cf_bp_dataset
                    .GetDatasetByProcessIncludeMember(appContext, process.process_id)
                    .Select(ds => ds.member)
                    .Where(m => (!m.parent_entity.name.Equals("Address") && !m.parent_entity.name.Equals("Geolocation")));
                // Kept in step with the members added or replaced below, and passed to every
                // CreateMemberFromFieldInfo call.
                List<member> allMembers = members == null ? null : members.ToList();

                foreach (var fieldDTO in this)
                {
                    // Position follows list order: the third field in the list gets position 2
                    // whatever it had before.
                    fieldDTO.FormId = form.form_id;
                    fieldDTO.Position = ++fieldPosition;
                    // A FieldId that matches no loaded row, such as one for a new field, leaves
                    // field null and creates a new row.
                    var field = fields.FirstOrDefault(f => f.field_id == fieldDTO.FieldId);

                    bool isDataType = VariableHelper.Current.IsDataType(fieldDTO.Type);

                    // If the field exists we need to match a couple things to the metadata such as its type
                    // If both are varaible or both are metadata and their types do not match, that is really bad
                    // so then we need to delete the metadata and create a new one.
                    if (field == null)
                    {
                        field = new cf_fields();
                        fieldDTO.WriteDataToDb(field);
                        form.AddField(field);
                    }
                    else
                    {
                        // Data-type fields are matched on attribute id, other fields on type name
                        // ignoring case; for example a non-data field saved as "Text" and sent as
                        // "text" is kept, but one sent as "image" is replaced.
                        bool typesMatch = string.Equals(field.type, fieldDTO.Type, StringComparison.OrdinalIgnoreCase);
                        bool idsMatch = fieldDTO.AttributeId == field.attribute_id;
                        if ((isDataType && !idsMatch) || (!isDataType && !typesMatch))
                        {
                            // Delete and add new Field
                            form.RemoveField(appContext, field);
                            // The old row is removed and committed before the replacement row is
                            // built.
                            appContext.Commit();
                            field = new cf_fields();
                            fieldDTO.WriteDataToDb(field);
                            form.AddField(field);
                        }
                        else
                        {
                            // write with the existing field row
                            fieldDTO.WriteDataToDb(field);
                        }
                    }

                    if (isDataType)
                    {
                        // A new field that names an attribute is linked to that dataset of the
                        // top-level process.
                        if (fieldDTO.AttributeId != null && field.cf_bp_dataset == null)
                        {
                            field.cf_bp_dataset = topLevelProcess.GetDatasetById((int)fieldDTO.AttributeId);
                        }
                        else if (fieldDTO.AttributeId != null && field.cf_bp_dataset != null)
                        {
                            // This process only creates datasets when creating the fields, not modifying them. Technically we should never get here.
                            if (field.cf_bp_dataset.member_id != null && field.cf_bp_dataset.member_id != fieldDTO.MemberId)
                            {
                                throw new Exception("Illegal operation: Attempting to change an existing field's member id.");
                            }
                        }
                        // When no member name is given, one is derived from the label.
                        if (string.IsNullOrWhiteSpace(fieldDTO.MemberName) && !string.IsNullOrWhiteSpace(fieldDTO.Label))
                        {
                            fieldDTO.MemberName = NameHelper.Current.GetVariableXmlFormulaValidatedName(fieldDTO.Label, true);
                        }

                        // A geolocation field whose member has no associated entity loses its
                        // dataset link, so the condition below creates a fresh dataset for it.
                        if (fieldDTO.AttributeId == null && field.cf_bp_dataset != null && field.type == "geolocation" && field.cf_bp_dataset.member.entity_associated == null)
                        {
                            field.cf_bp_dataset = null;
                            // What happens here is that the user added a geolocation, the field now points to the geolocation dataset
                            // but values were never put into the metadata location.
                        }

                        // Because && binds tighter than ||, a new dataset is made either when
                        // there is no attribute id and no dataset, or when the field's member path
                        // depth differs from the current stack depth.
                        if (fieldDTO.AttributeId == null && field.cf_bp_dataset == null || !IsFieldMatchMember(fieldDTO, entityStack.Count))
                        {
                            // Means we have not dataset relation yet
                            field.cf_bp_dataset = new cf_bp_dataset
                            {
                                cf_bp_processes = topLevelProcess,
                                attribute_type = field.type
                            };
                            // Each new dataset starts with one attributes grouping map.
                            field.cf_bp_dataset.attributes_grouping_map.Add(mf.CreateAttributesGroupingMap());

                            // Inside an open geolocation scope, child fields do not create
                            // members; they map onto the geolocation entity's existing Latitude or
                            // Longitude member by label, and only number fields are accepted.
                            if (entityStack.Peek().Item3 != null && entityStack.Peek().Item3.attribute_type == "geolocation")
                            {
                                if (fieldDTO.Type != "number")
                                {
                                    throw new Exception("Geolocation field should not contain none-number fieldss");
                                }
                                field.cf_bp_dataset.member = entityStack.Peek().Item2.entity_associated.members.FirstOrDefault(m => (field.label == "Latitude" && m.name == "Latitude") || (field.label == "Longitude" && m.name == "Longitude"));
                            }
                            else
                            {
                                // Other new fields get a new member on the entity at the top of
                                // the stack, which is then added to allMembers.
                                field.cf_bp_dataset.member = mf.CreateMemberFromFieldInfo(
                                                        fieldDTO.MemberName, fieldDTO.Type, fieldDTO.RangeMin,
                                                        fieldDTO.RangeMax, entityStack.Peek().Item1, allMembers);
                                allMembers.Add(field.cf_bp_dataset.member);
                            }


                            // here because we can't set relationship of the address member yet
                            if (field.cf_bp_dataset.member.GetPrimitiveType() == primitive_type.Custom)
                            {
                                if (fieldDTO.Type == "address")
                                {
                                    field.cf_bp_dataset.member.entity_associated = ef.CreateDefaultEntity(base_entity.Address, tenantRepo.GetDefaultTenant(), topLevelProcess);
                                    newAddresses.Add(field.cf_bp_dataset);
                                }
                                if (fieldDTO.Type == "geolocation")
                                {
                                    field.cf_bp_dataset.member.entity_associated = ef.CreateDefaultEntity(base_entity.Geolocation, tenantRepo.GetDefaultTenant(), topLevelProcess);
                                }
                                if (fieldDTO.Type == "collection" || fieldDTO.Type == "table")
                                {
                                    field.cf_bp_dataset.member.entity_associated = ef.CreateComplexEntity(field.cf_bp_dataset.member.name, tenantRepo.GetDefaultTenant(), topLevelProcess);
                                }
                                // The relationship name joins parent entity name, field type and
                                // member id; parent "Order", type "table" and member id 55 give
                                // "Order_has_table_55".
                                rf.CreateRelationship(String.Format("{0}_has_{1}_{2}", entityStack.Peek().Item1.name, fieldDTO.Type, field.cf_bp_dataset.member.id),
                                                                entityStack.Peek().Item1,
                                                                entityStack.Peek().Item2,
                                                                field.cf_bp_dataset.member.entity_associated,
                                                                field.cf_bp_dataset.member);
                                // Addresses are not pushed because they have no "-end" field to
                                // pop them; collections, tables and geolocations are pushed so the
                                // fields after them land on the new entity.
                                if (fieldDTO.Type == "collection" || fieldDTO.Type == "table" || fieldDTO.Type == "geolocation")
                                {
                                    entityStack.Push(new Tuple<entity, member, cf_bp_dataset>(field.cf_bp_dataset.member.entity_associated, field.cf_bp_dataset.member, field.cf_bp_dataset));
                                }
                            }
                        }
                        else
                        { 
                            // Update to the member
                            if (field.cf_bp_dataset.member.parent_entity != entityStack.Peek().Item1)
                            {
                                // Check if the parent entity is a global type
                                if (field.cf_bp_dataset.member.parent_entity.type != entity_type.User && field.cf_bp_dataset.member.parent_entity.type != entity_type.Tenant)
                                {
                                    throw new Exception("PLACEHOLDER: You cannot modify global entities through a form. Create a duplicate entity or blah.");
                                }

                                // A member with no associated entity is replaced by a new member
                                // created under the current entity.
                                if (field.cf_bp_dataset.member.entity_associated == null)
                                {
                                    field.cf_bp_dataset.member = mf.CreateMemberFromFieldInfo(
                                    fieldDTO.MemberName, fieldDTO.Type, fieldDTO.RangeMin,
                                    fieldDTO.RangeMax, entityStack.Peek().Item1, allMembers);
                                    field.cf_bp_dataset.member.parent_entity = entityStack.Peek().Item1;
                                    allMembers.Add(field.cf_bp_dataset.member);
                                }
                                else
                                {
                                    // Removing relationships from the new to be deleted member
                                    memberRepo.ClearAllRelationships(field.cf_bp_dataset.member);
                                    allMembers?.Remove(field.cf_bp_dataset.member);

                                    entity entity = field.cf_bp_dataset.member.entity_associated;
                                    field.cf_bp_dataset.member = mf.CreateMemberFromFieldInfo(
                                                            fieldDTO.MemberName, fieldDTO.Type, fieldDTO.RangeMin,
                                                            fieldDTO.RangeMax, entityStack.Peek().Item1, allMembers);
                                    field.cf_bp_dataset.member.entity_associated = entity;

                                    rf.CreateRelationship(String.Format("{0}_has_{1}_{2}", entityStack.Peek().Item1.name, fieldDTO.Type, field.cf_bp_dataset.member.id),
                                                                    entityStack.Peek().Item1,
                                                                    entityStack.Peek().Item2,
                                                                    field.cf_bp_dataset.member.entity_associated,
                                                                    field.cf_bp_dataset.member);
                                    allMembers.Add(field.cf_bp_dataset.member);
                                }
                            }

                            // A changed type updates both the dataset's attribute type and the
                            // member's primitive type id.
                            if (field.cf_bp_dataset.attribute_type != fieldDTO.Type)
                            {
                                field.cf_bp_dataset.attribute_type = fieldDTO.Type;
                                field.cf_bp_dataset.member.member_type_id = (int)EntityModels.VariableHelper.Current.getPrimitiveDataType(fieldDTO.Type);
                            }

                            // make sure the dataset point to right location
                            if ((field.cf_bp_dataset.member.entity_associated != null && field.cf_bp_dataset.member.entity_associated.getEntityType() != entity_type.Simple)
                                || (field.cf_bp_dataset.member.entity_associated != null && fieldDTO.Type == "geolocation"))
                            {
                                // This is a max bandaid because of the serialize. Previously this if statement only looked at getEntityType and the address wasn't in the stack so the metadata couldn't get past the call
                                // to serialize in the CreateRelationsip
                                entityStack.Push(new Tuple<entity, member, cf_bp_dataset>(field.cf_bp_dataset.member.entity_associated, field.cf_bp_dataset.member, field.cf_bp_dataset));
                            }
                        }

                        // Make sure the DB properly conforms to datastrucures. Datastuctures should be 
                        // hidden.
                        if (field.cf_bp_dataset.member.GetPrimitiveType() == primitive_type.Set && field.cf_bp_dataset.member.list == null)
                        {
                            field.cf_bp_dataset.member.list = new list();
                        }

                        // A soft-deleted dataset (is_deleted 1) is revived, along with its member,
                        // and given a grouping map if it has none.
                        if (field != null && (field.cf_bp_dataset != null && field.cf_bp_dataset.is_deleted == 1))
                        {
                            field.cf_bp_dataset.is_deleted = 0;
                            if (field.cf_bp_dataset.attributes_grouping_map.Count() == 0)
                            {
                                field.cf_bp_dataset.attributes_grouping_map.Add(mf.CreateAttributesGroupingMap());
                            }
                            if (field.cf_bp_dataset.member.is_deleted)
                            {
                                field.cf_bp_dataset.member.is_deleted = false;
                            }
                            // For an address, the datasets of every member of the address entity
                            // are revived the same way.
                            if (fieldDTO.Type == "address")
                            {
                                var addressDs = field.cf_bp_dataset.member.entity_associated?.members.SelectMany(m => m.cf_bp_dataset);
                                if (addressDs != null)
                                {
                                    foreach (var ds in addressDs)
                                    {
                                        if (ds.is_deleted == 1)
                                        {
                                            ds.is_deleted = 0;
                                        }
                                        if (ds.attributes_grouping_map.Count() == 0)
                                        {
                                            ds.attributes_grouping_map.Add(mf.CreateAttributesGroupingMap());
                                        }
                                        if (ds.member.is_deleted)
                                        {
                                            ds.member.is_deleted = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Saving each field here gives new rows their field_id before it is recorded,
                    // and gives new members the id used in the member path below.
                    appContext.GetPersistenceContext().SaveChanges();
                    newFieldIdCollection.Add(field.field_id);
                    // End markers close the innermost scope: the end field takes the container's
                    // dataset, the stack is popped, and the path loses its last segment.
                    if (fieldDTO.Type == "collection-end" ||
                        fieldDTO.Type == "table-end" ||
                        fieldDTO.Type == "geolocation-end")
                    {
                        field.cf_bp_dataset = entityStack.Peek().Item3;
                        entityStack.Pop();

                        // We know we popped off a stack because the last one was reserved or a table or
                        // a collection or geolocation. So get the path's parent
                        int k = currentPath.LastIndexOf(".");
                        // For example "12_.40_" becomes "12_", and "12_" with no dot becomes "".
                        if (k != -1)
                        {
                            currentPath = currentPath.Substring(0, k);
                        }
                        else
                        {
                            currentPath = "";
                        }
                    }
                    else if (field.cf_bp_dataset != null && field.cf_bp_dataset.member != null) // other types
                    {
                        // A top-level member with id 12 gets path "12"; inside a container with
                        // path "12_" a member with id 40 gets "12_.40".
                        if (currentPath == "")
                        {
                            field.cf_bp_dataset.member_path = field.cf_bp_dataset.member.id.ToString();
                        }
                        else
                        {
                            field.cf_bp_dataset.member_path = String.Format("{0}.{1}", currentPath, field.cf_bp_dataset.member.id);
                        }

                        // A trailing underscore marks members that have a multiplicity, so "12"
                        // becomes "12_".
                        if (field.cf_bp_dataset.member.multiplicity != null)
                        {
                            field.cf_bp_dataset.member_path += "_";
                        }
                        // make the variable be current path is so that members below will have their paths to relate to these ones
                        if (field.cf_bp_dataset.member == entityStack.Peek().Item2)
                        {
                            currentPath = field.cf_bp_dataset.member_path;
                        }
                        // A newly created address gets one dataset per address member, with the
                        // path of the address plus "." and the member id, and the address field's
                        // type as attribute type.
                        if (newAddresses.Contains(field.cf_bp_dataset))
                        {
                            foreach (var m in field.cf_bp_dataset.member.entity_associated.members)
                            {
                                cf_bp_dataset ds = new cf_bp_dataset() { cf_bp_processes = topLevelProcess };
                                ds.member_path = field.cf_bp_dataset.member_path + "." + m.id;
                                ds.attribute_type = field.type;
                                ds.attributes_grouping_map.Add(mf.CreateAttributesGroupingMap());
                                m.cf_bp_dataset.Add(ds);
                            }
                        }
                    }
                }

            }
            // Inside a caller's transaction the work joins it; otherwise a new transaction makes
            // all the field writes commit or roll back together.
            if (EntityModelHelper.InATransaction)
            {
                action();
            }
            else
            {
                // The previous flag value is restored in the finally block, so the caller's
                // setting survives even when the work throws.
                bool suspendExecutionStrategy = EntityModelHelper.SuspendExecutionStrategy;
                try
                {
                    EntityModelHelper.SuspendExecutionStrategy = true;
                    using (var transaction = appContext.GetPersistenceContext().BeginTransaction())
                    {
                        try
                        {
                            action();
                            transaction.Commit();
                        }
                        catch
                        {
                            // Any failure rolls back every field write of this pass and is
                            // rethrown to the caller.
                            transaction.Rollback();
                            throw;
                        }
                    }
                }
                finally
                {
                    EntityModelHelper.SuspendExecutionStrategy = suspendExecutionStrategy;
                }
            }

            // Iterates a copy because RemoveField may change form.cf_fields; fields not written in
            // this pass, such as ones dropped from the list, are removed after the transaction.
            foreach (var field in form.cf_fields.ToArray())
            {
                if (!newFieldIdCollection.Contains(field.field_id))
                {
                    form.RemoveField(appContext, field);
                }
            }
            // Returns a new empty list; failures reach the caller as thrown exceptions.
            return new List<Exception>();
        }

        /// <param name="stackLevel">
        /// Iterations deep in the schema. corresponds to parent_entity intentationlevel.
        /// </param>
        private bool IsFieldMatchMember(Field fieldDTO, int stackLevel)
        {
            // Top level
            if (fieldDTO.MemberPath == null)
            {
                return true;
            }
            else
            {
                // Matches when the number of dot-separated segments equals the stack depth:
                // "12_.40" has 2 segments and matches inside one open container, where the stack
                // holds the root and that container.
                return fieldDTO.MemberPath.Split(new string[] { "." }, StringSplitOptions.None).Length == stackLevel;
            }
        }
    }

}
