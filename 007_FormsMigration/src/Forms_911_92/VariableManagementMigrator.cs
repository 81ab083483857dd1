/*
 * Migrates business-process variables in the Forms database into a member, entity and relationship
 * model, then writes member paths into datasets, data rows and form fields. MigrateDatabase makes
 * two passes over all business processes, loaded with their processes and datasets. The first
 * builds members, entities and relationships and caches them by attribute id; after a save, the
 * second reads those caches to build path strings. Both passes count row operations in _rowCount,
 * and UpdateIfRowCountHit saves and detaches tracked entities whenever a check finds the count
 * above 15000. Everything is committed once through the application context at the end, and
 * Dispose flushes any batch still pending and disposes the factory singletons.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Factories;
using System.IO;

namespace FormsMigration.Forms_911_92
{
    /// <summary>
    /// Instances are single-use: MigrateDatabase creates the caches and the batch set that Dispose
    /// later inspects, and disposed is never reset.
    /// </summary>
    public class VariableManagementMigrator : IDisposable
    {
        private readonly IEntityContext _appContext;
        private readonly FormsEntities _dbContext;
        private bool disposed = false;
        private readonly StreamWriter _logWriter;
        /// <summary>
        /// The test is strictly greater-than, so a flush happens once the count reaches 15001, not
        /// 15000.
        /// </summary>
        private const int MAX_ROW_OPERATIONS = 15000;
        /// <summary>
        /// Shared by both passes and by the data-row and field loops; it is reset only when a flush
        /// runs.
        /// </summary>
        private int _rowCount = 0;
        /// <summary>
        /// Null before MigrateDatabase starts and again after its final forced flush; Dispose
        /// relies on that null to tell whether tracked objects still need saving and detaching.
        /// </summary>
        private HashSet<object> detachableObjects;

        public VariableManagementMigrator(IEntityContext context, StreamWriter logger)
        {
            _logWriter = logger;
            _appContext = context;
            // The `as` cast yields null when the persistence context is not FormsEntities, in
            // which case every database step below fails.
            _dbContext = _appContext.GetPersistenceContext() as FormsEntities;
        }

        #region Dispose Pattern

        // Implement IDisposable.
        // Do not make this method virtual.
        // A derived class should not be able to override this method.
        public void Dispose()
        {
            // Pending changes are flushed inside Dispose(true), so disposing an instance whose run
            // stopped partway still saves and detaches whatever was tracked.
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.Collect();
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposed)
            {
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    attributeToMember = null;
                    addressAttributeToAddressDataset = null;
                    attributeToMemberPath = null;

                    // Non-null only when MigrateDatabase began but never reached its final forced
                    // flush, which saves, detaches and then nulls the set.
                    if (detachableObjects != null)
                    {
                        UpdateIfRowCountHit(true);
                    }

                    // These are the same Current instances that MigrateDatabase stores in its
                    // factory fields.
                    RelationshipFactory.Current.Dispose();
                    EntityFactory.Current.Dispose();
                    MemberFactory.Current.Dispose();
                }
            }
            // Set even when disposing is false, so any later call does nothing.
            disposed = true;
        }

        #endregion

        // Caches
        private Dictionary<int, member> attributeToMember;
        /// <summary>
        /// Maps each address-part attribute id (city, postal code and so on) to the synthetic
        /// address dataset shared by all parts of one address field.
        /// </summary>
        private Dictionary<int, cf_bp_dataset> addressAttributeToAddressDataset;
        /// <summary>
        /// Filled only in the second pass, from member ids assigned in the first.
        /// </summary>
        private Dictionary<int, string> attributeToMemberPath;

        // Reusable entities.
        private cf_tenants _defaultTenant = null;
        /// <summary>
        /// Loads tenant 0 lazily and keeps it for reuse; if no such tenant exists the result stays
        /// null and the query runs again on the next call.
        /// </summary>
        private cf_tenants GetDefaultTenant()
        {
            if (_defaultTenant == null)
            {
                _defaultTenant = _dbContext.cf_tenants.FirstOrDefault(t => t.tenant_id == 0);
            }
            return _defaultTenant;
        }

        // Factories.
        private MemberFactory memberFactory;
        private EntityFactory entityFactory;
        private RelationshipFactory rFactory;

        /// <summary>
        /// The two passes must run in this order, because the second reads the attributeToMember
        /// and addressAttributeToAddressDataset caches that only the first fills.
        /// </summary>
        public void MigrateDatabase()
        {
            // Create caches.
            var attributeCount = _dbContext.cf_bp_dataset.Count();
            // Each address field spans six part attributes, so dividing by six estimates the
            // number of address fields; for example, 60 address rows give 10. The counts only size
            // the dictionaries.
            var addressCount = (_dbContext.cf_bp_dataset.Where(d => d.attribute_type == "address").Count()) / 6;
            attributeToMember = new Dictionary<int, member>(attributeCount + addressCount);
            addressAttributeToAddressDataset = new Dictionary<int, cf_bp_dataset>(addressCount);
            attributeToMemberPath = new Dictionary<int, string>(attributeCount + addressCount);

            // Create factories.
            memberFactory = MemberFactory.Current;
            entityFactory = EntityFactory.Current;
            rFactory = RelationshipFactory.Current;

            // Created here and handed to AddUpdatedItem and UpdateIfRowCountHit, which save,
            // detach and replace it per batch.
            detachableObjects = new HashSet<object>();

            // Eager loading brings each process's datasets along, so the passes below can walk
            // them without a query per process.
            var processes = _dbContext.cf_business_processes.Include(bp => bp.cf_bp_processes.Select(p => p.cf_bp_dataset)).ToList();
            foreach (var bp in processes)
            {
                MigrateBusinessProcess(bp);
                // The first pass adds nothing to detachableObjects, so a flush here only saves.
                UpdateIfRowCountHit();
            }

            _dbContext.DetectChange();
            // Saving between passes lets the second pass's database queries, such as the address
            // entity lookup, see the entities created in the first.
            _dbContext.SaveChanges();

            foreach (var bp in processes)
            {
                MigrateToMemberPath(bp);
                UpdateIfRowCountHit();
            }
            // The forced flush nulls detachableObjects, so AddUpdatedItem must not run after this
            // point.
            UpdateIfRowCountHit(true);

            _dbContext.DetectChange();
            _dbContext.SaveChanges();

            // If the commit fails, the persistence context is terminated with false and an SQL
            // failure exception is thrown.
            bool success = _appContext.TryCommit(0);
            if (!success)
            {
                _appContext.TerminatePersistenceContext(false);
                throw CymeTixExceptionFactory.Current.NewExceptionToLog(FormsErrorCode.InfrastructureError_SQLDbFailure);
            }
        }

        /// <summary>
        /// Migrates attributes of a BP to the new member, member_path, and relationships structure.
        /// This function does not commit when it is completed.
        /// </summary>
        private void MigrateBusinessProcess(cf_business_processes bp)
        {
            // One address entity per business process, created on first need and shared by every
            // address field of that process.
            entity _addressEntity = null;
            cf_bp_processes rootProcess = null;
            // Processes are visited by ascending id, and only the first global one is migrated;
            // rootProcess stays set afterwards, so the rest are skipped.
            foreach (var p in bp.cf_bp_processes.Select(p => new { p.process_id, p.cf_bp_dataset, p.is_global, p.starting_entity }).OrderBy(d => d.process_id).ToList())
            {
                // Create root starting entity.
                if (p.is_global == 1 && rootProcess == null)
                {
                    rootProcess = _dbContext.cf_bp_processes.Find(p.process_id);
                    rootProcess.starting_entity = entityFactory.CreateRootProcessEntity(GetDefaultTenant());
                    // The attribute loop below sorts collections and tables first (true sorts
                    // before false when descending), then by attribute id, so collection members
                    // are cached in attributeToMember before any other attribute looks up its
                    // collection.
                    rootProcess.starting_entity.top_level_process = rootProcess;

                    // Create members for attributes.
                    foreach (var dataset in p.cf_bp_dataset.OrderByDescending(f => f.attribute_type == "collection" || f.attribute_type == "table").ThenBy(d => d.attribute_id).ToList())
                    {
                        // Today's model holds no link from an attribute to its collection (the former cf_bp_collection_attributes.collection_id).
                        dynamic collectionAttr = null;
                        // Each attribute has its own try, so a failure is logged with its id and
                        // name and the loop moves on; _rowCount grows only for attributes that
                        // finish.
                        try
                        {
                            entity parentEntity = (collectionAttr == null ? rootProcess.starting_entity : attributeToMember[collectionAttr.collection_id].entity_associated);
                            // Only plain members use this type; collection, table and address
                            // attributes get complex or existing members instead.
                            primitive_type primitiveType = VariableHelper.Current.getPrimitiveDataType(dataset.attribute_type);
                            if (dataset.attribute_type == "collection" || dataset.attribute_type == "table")
                            {
                                dataset.member = memberFactory.CreateComplexMember(dataset.attribute_name, dataset.attribute_name, rootProcess.starting_entity, 0);
                                rootProcess.starting_entity.members.Add(dataset.member);
                                entity collectionEntity = entityFactory.CreateComplexEntity(dataset.attribute_name, GetDefaultTenant(), rootProcess);
                                dataset.member.entity_associated = collectionEntity;
                                // The relationship name combines the start entity id, the
                                // attribute type and the collection entity id; for example, 5,
                                // "table" and 12 give "entity5_table-member12".
                                rFactory.CreateRelationship(string.Format("entity{0}_{1}-member{2}", rootProcess.start_entity_id, dataset.attribute_type, collectionEntity.id), rootProcess.starting_entity, null, collectionEntity, dataset.member);
                            }
                            else
                            {
                                cf_bp_dataset addressDataset = null;
                                member addressMember = null;

                                // Is an address.
                                if (dataset.attribute_type == "address")
                                {
                                    if (_addressEntity == null)
                                    {
                                        // Added to the context explicitly so it is saved with the
                                        // first batch and found again by name and type in the
                                        // second pass.
                                        _addressEntity = entityFactory.CreateDefaultEntity(base_entity.Address, GetDefaultTenant(), rootProcess);
                                        _dbContext.entity.Add(_addressEntity);
                                    }

                                    // Check for Address Member
                                    string addressFieldName = dataset.attribute_name.Substring(0, dataset.attribute_name.LastIndexOf('_'));
                                    // addressFieldName is the attribute name up to its last
                                    // underscore, so "Home_City" gives "Home". A name with no
                                    // underscore makes Substring throw, and the catch logs it.
                                    // Matching on the deleted flag keeps deleted and live parts of
                                    // the same field on separate members.
                                    addressMember = _addressEntity.references.FirstOrDefault(m => (m.name == addressFieldName && m.parent_entity == parentEntity && m.is_deleted == (dataset.is_deleted == 1)));
                                    if (addressMember == null)
                                    {
                                        addressMember = memberFactory.CreateComplexMember(addressFieldName, addressFieldName, parentEntity);
                                        _addressEntity.references.Add(addressMember);
                                        // A new synthetic dataset stands for the whole address
                                        // field and is linked to the root process, and its deleted
                                        // state mirrors the first part that created it.
                                        addressDataset = new cf_bp_dataset { member = addressMember, cf_bp_processes = rootProcess, attribute_type = "address" };
                                        addressMember.cf_bp_dataset.Add(addressDataset);
                                        if (dataset.is_deleted == 1)
                                        {
                                            addressMember.is_deleted = true;
                                            addressDataset.is_deleted = 1;
                                        }
                                    }
                                    else
                                    {
                                        // Later parts of the same field reuse the synthetic
                                        // dataset created by the first part.
                                        addressDataset = addressMember.cf_bp_dataset.FirstOrDefault();
                                    }

                                    // The suffix picks the matching part member of the address
                                    // entity; a name matching none of the six suffixes leaves
                                    // dataset.member unchanged, and a null there is caught by the
                                    // check below.
                                    if (dataset.attribute_name.EndsWith("_Address1"))
                                    {
                                        dataset.member = _addressEntity.members.FirstOrDefault(m => (m.name == AddressMembers.Address1.ToString()));

                                    }
                                    else if (dataset.attribute_name.EndsWith("_Address2"))
                                    {
                                        dataset.member = _addressEntity.members.FirstOrDefault(m => (m.name == AddressMembers.Address2.ToString()));

                                    }
                                    else if (dataset.attribute_name.EndsWith("_City"))
                                    {
                                        dataset.member = _addressEntity.members.FirstOrDefault(m => (m.name == AddressMembers.City.ToString()));

                                    }
                                    else if (dataset.attribute_name.EndsWith("_State"))
                                    {
                                        dataset.member = _addressEntity.members.FirstOrDefault(m => (m.name == AddressMembers.State.ToString()));

                                    }
                                    else if (dataset.attribute_name.EndsWith("_Postal"))
                                    {
                                        dataset.member = _addressEntity.members.FirstOrDefault(m => (m.name == AddressMembers.Postal.ToString()));

                                    }
                                    else if (dataset.attribute_name.EndsWith("_Country"))
                                    {
                                        dataset.member = _addressEntity.members.FirstOrDefault(m => (m.name == AddressMembers.Country.ToString()));

                                    }
                                    // All parts of one field map to the same synthetic dataset,
                                    // which MigrateToMemberPath later gives the field-level path.
                                    addressAttributeToAddressDataset[dataset.attribute_id] = addressDataset;
                                }
                                else
                                {
                                    // Create a basic member.
                                    dataset.member = memberFactory.CreatePrimitiveMember(dataset.attribute_name, dataset.attribute_name, primitiveType, parentEntity);
                                    // Deleted attributes keep their member but flag it deleted
                                    // rather than dropping it.
                                    if (dataset.is_deleted == 1 && dataset.member != null)
                                        dataset.member.is_deleted = true;
                                }

                                // Create relationship from collection entity to address entity.
                                if (collectionAttr != null)
                                {
                                    if (dataset.attribute_type != "address")
                                    {
                                        // parent_entity of primitive refrences is the collection entity.
                                        dataset.member.parent_entity = attributeToMember[collectionAttr.collection_id].entity_associated;
                                    }
                                    else if (addressMember.relationships_on_member_to.Count == 0)
                                    {
                                        // There is only one address instance per BP document.
                                        // For all elements within collection entity, every element in the collection has its own member pointing to the same address member.
                                        relationship newRel = rFactory.CreateRelationship(string.Format("entity{0}_address-member{1}", rootProcess.start_entity_id, _addressEntity.id),
                                                    attributeToMember[collectionAttr.collection_id].entity_associated, attributeToMember[collectionAttr.collection_id], _addressEntity, addressMember);
                                        _dbContext.Entry(newRel).State = System.Data.Entity.EntityState.Added;
                                    }
                                }
                                else if (dataset.attribute_type == "address" && addressMember.relationships_on_member_to.Count == 0)
                                {
                                    // There is only one address instance per BP document.
                                    // For all elements in the primitive entity, every element in the collection has its own member pointing to the same address member.
                                    relationship newRel = rFactory.CreateRelationship(string.Format("entity{0}_address-member{1}", rootProcess.start_entity_id, _addressEntity.id),
                                                rootProcess.starting_entity, null, _addressEntity, addressMember);
                                    // The count check skips address members that already have an
                                    // incoming relationship, and the new relationship is marked
                                    // Added explicitly so the context saves it.
                                    _dbContext.Entry(newRel).State = System.Data.Entity.EntityState.Added;
                                }
                            }

                            // Cache the new member.
                            attributeToMember[dataset.attribute_id] = dataset.member;

                            // Address parts point at members the address entity already owns, so
                            // only non-address members are added to the member set.
                            if (dataset.attribute_type != "address")
                            {
                                if (dataset.is_deleted == 1 && dataset.member != null)
                                {
                                    dataset.member.is_deleted = true;
                                }
                                _dbContext.member.Add(dataset.member);
                            }
                            // A null member becomes an exception that the catch logs, so this
                            // attribute is not counted in _rowCount.
                            if (dataset.member == null)
                            {
                                throw CymeTixExceptionFactory.Current.UnexpectedError("Unable to assign a member to dataset.");
                            }

                            _rowCount++;
                        }
                        catch (Exception ex)
                        {
                            // Log entries use a resource format filled with the exception,
                            // attribute id and attribute name.
                            _logWriter.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIG_VARMNG_ATTRIBUTE_ERR, ex.ToString(), dataset.attribute_id, dataset.attribute_name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds member and entity IDs to member_path property in the attribute's cf_bp_dataset entity instance.
        /// This function does not save when it is completed.
        /// </summary>
        private void MigrateToMemberPath(cf_business_processes bp)
        {
            // The path pass picks the global process with no root_process_id; a business process
            // without one gets no paths.
            var rootInfo = bp.cf_bp_processes.Where(x => x.root_process_id == null && x.is_global == 1).Select(p => new { p.process_id, p.cf_bp_dataset, p.is_global, p.starting_entity, p.cf_forms }).FirstOrDefault();
            if (rootInfo == null)
            {
                return;
            }
            cf_bp_processes rootProcess = null;
            entity addressEntity = null;
            // Find returns the tracked instance, so its starting entity and ids are the ones saved
            // by the first pass.
            rootProcess = _dbContext.cf_bp_processes.Find(rootInfo.process_id);

            // This queries the database, which is why MigrateDatabase saves before the second pass
            // begins.
            addressEntity = _dbContext.entity.FirstOrDefault(e => e.top_level_process_id == rootProcess.process_id && e.type == entity_type.SystemDefault && e.name == "Address");
            // Build member paths.
            foreach (var dataset in rootInfo.cf_bp_dataset.Where(d => d.member != null && (d.member.entity_associated == null || (d.member.entity_associated != null && !d.member.entity_associated.IsSystemDefaultAddressEntity())) ).ToList())
            {
                // Counted before the try, so datasets that fail still add to the batch size.
                _rowCount++;
                try
                {
                    // Set member_path for datasets.
                    dynamic collectionAttr = null;
                    if (collectionAttr != null)
                    {
                        if (dataset.attribute_type != "address")
                        {
                            attributeToMemberPath[dataset.attribute_id] = string.Format("{0}_.{1}",
                                attributeToMember[collectionAttr.collection_id].id.ToString(),
                                dataset.member.id);
                        }
                        else
                        {
                            cf_bp_dataset addressDataset = addressAttributeToAddressDataset[dataset.attribute_id];
                            attributeToMemberPath[addressDataset.attribute_id] = attributeToMember[collectionAttr.collection_id].id.ToString() + "_." + addressDataset.member_id.ToString();
                            addressDataset.member_path = attributeToMemberPath[addressDataset.attribute_id];
                            _dbContext.Entry(addressDataset).State = System.Data.Entity.EntityState.Modified;
                            member member = addressDataset.member;
                            attributeToMemberPath[dataset.attribute_id] = string.Format("{0}_.{1}.{2}",
                                attributeToMember[collectionAttr.collection_id].id.ToString(),
                                member.id,
                                dataset.member.id);
                        }
                    }
                    else
                    {
                        if (dataset.attribute_type != "address")
                        {
                            // A plain member gets just its id, so member 42 gives "42"; a member
                            // with an associated entity gets a trailing underscore, so 17 gives
                            // "17_".
                            attributeToMemberPath[dataset.attribute_id] = dataset.member.id.ToString();
                            // append underscore to the object reference to indicate an entity is associated.
                            if (dataset.member.entity_associated != null)
                            {
                                attributeToMemberPath[dataset.attribute_id] += "_";
                            }
                        }
                        else
                        {
                            cf_bp_dataset addressDataset = addressAttributeToAddressDataset[dataset.attribute_id];
                            // The synthetic dataset's path is its own member id, for example "30",
                            // and each part appends its member id after a dot, giving "30.55".
                            attributeToMemberPath[addressDataset.attribute_id] = addressDataset.member_id.ToString();
                            addressDataset.member_path = attributeToMemberPath[addressDataset.attribute_id];
                            _dbContext.Entry(addressDataset).State = System.Data.Entity.EntityState.Modified;
                            member member = addressDataset.member;
                            attributeToMemberPath[dataset.attribute_id] = member.id + "." + dataset.member.id;
                            if (member.relationships_on_member_to.Count == 0)
                            {
                                relationship addressRel = rFactory.CreateRelationship(string.Format("entity{0}_address-member{1}", rootProcess.start_entity_id, addressEntity.id),
                                    rootProcess.starting_entity, null, addressEntity, member);
                                _dbContext.Entry(addressRel).State = System.Data.Entity.EntityState.Added;
                                // Tracked so the next flush detaches this relationship together
                                // with the updated rows.
                                detachableObjects.Add(addressRel);
                            }
                        }
                    }
                    // Data rows below copy this value, so it must be set before they are visited.
                    dataset.member_path = attributeToMemberPath[dataset.attribute_id];
                    // Set paths for cf_bp_data.
                    foreach (var cfBpData in _dbContext.cf_bp_data.Where(d => d.attribute_id == dataset.attribute_id).ToList())
                    {
                        _rowCount++;
                        if (cfBpData.repeat_id > 0)
                        {
                            var memberPath = dataset.member_path;
                            // The repeat id goes right after the first underscore, so path "17_"
                            // with repeat 3 becomes "17_3".
                            cfBpData.member_path = memberPath.Insert((memberPath.IndexOf('_') + 1), cfBpData.repeat_id.ToString());
                        }
                        else
                        {
                            cfBpData.member_path = dataset.member_path;
                        }
                        AddUpdatedItem(cfBpData);
                        // Checked after every data row, because one attribute can have many rows.
                        UpdateIfRowCountHit();
                    }

                    // Migrate old tables.
                    foreach (var cfFields in dataset.cf_fields.ToList())
                    {
                        // Each form field bound to the attribute is relinked to its dataset and
                        // given the member cached in the first pass.
                        _rowCount++;
                        cfFields.cf_bp_dataset = dataset;
                        // If the attribute failed in the first pass it is missing from the cache,
                        // and the lookup throws into the catch below.
                        cfFields.cf_bp_dataset.member = attributeToMember[dataset.attribute_id];
                        if (cfFields.type != "address")
                        {
                            cfFields.cf_bp_dataset.member_path = attributeToMemberPath[dataset.attribute_id];
                        }
                        else
                        {
                            cfFields.cf_bp_dataset = addressAttributeToAddressDataset[dataset.attribute_id];
                            var fullpath = attributeToMemberPath[dataset.attribute_id];
                            // An address field points at the synthetic dataset and takes the part
                            // path minus its last segment, so "30.55" gives "30".
                            cfFields.cf_bp_dataset.member_path = fullpath.Substring(0, fullpath.LastIndexOf('.'));
                            AddUpdatedItem(cfFields.cf_bp_dataset);
                        }
                        // Copied from whichever dataset the field now points to, which is the
                        // synthetic address dataset for address fields.
                        cfFields.attribute_id = cfFields.cf_bp_dataset.attribute_id;
                        AddUpdatedItem(cfFields);
                    }

                    // A missing path is turned into an exception so it is logged like the other
                    // failures.
                    if (dataset.member_path == null)
                    {
                        throw CymeTixExceptionFactory.Current.UnexpectedError("Unable to assign a member_path to dataset.");
                    }
                }
                catch (Exception ex)
                {
                    // The message gets the exception, the attribute id and the attribute name.
                    _logWriter.WriteLine(string.Format("An error occurred when writing member_path for Attribute #{1} ({2}): {0}.", ex.ToString(), dataset.attribute_id, dataset.attribute_name));
                }
                // Outside the try, so the dataset is marked modified and tracked even when its
                // paths failed.
                AddUpdatedItem(dataset);
            }

            // Backwards compatibility: assign attribute id to diagram cf_fields.
            foreach (var formData in rootInfo.cf_forms)
            {
                // Only end markers still lacking an attribute id are filled in, so markers that
                // already have one keep it.
                foreach (var collection in formData.cf_fields.Where(f => (f.type == "collection-end" || f.type == "table-end") && (f.attribute_id == null)).ToList())
                {
                    // Counted here, but the flush check for these fields happens in
                    // MigrateDatabase after the method returns.
                    _rowCount++;
                    try
                    {
                        // The nearest opening field of the matching kind before the end marker is
                        // taken; for example, a collection at position 3 and a collection-end at 9
                        // give the end marker position 3's dataset.
                        var innerList = formData.cf_fields.Where(f => f.position < collection.position && f.type == (collection.type == "collection-end" ? "collection" : "table")).OrderByDescending(e => e.position);
                        // With no opening field, variable is null and the next line throws into
                        // the catch, which logs the field type, form id and field id.
                        var variable = innerList.FirstOrDefault();
                        collection.cf_bp_dataset = variable.cf_bp_dataset;
                        collection.attribute_id = collection.cf_bp_dataset.attribute_id;
                        AddUpdatedItem(collection);
                    }
                    catch (Exception ex) { _logWriter.WriteLine(string.Format(FormsResource.Properties.Resources.STR_MIG_VARMNG_FIELD_ERR, ex.ToString(), collection.type, collection.form_id, collection.field_id)); }
                }
            }
        }

        /// <summary>
        /// Marks the object modified and queues it for detaching after the next save;
        /// detachableObjects must be non-null when this is called.
        /// </summary>
        private void AddUpdatedItem(object e)
        {
            _dbContext.Entry(e).State = System.Data.Entity.EntityState.Modified;
            detachableObjects.Add(e);
        }

        /// <summary>
        /// A flush saves every pending change in the context, then detaches the objects queued by
        /// AddUpdatedItem and by the address relationship step so the tracker does not keep
        /// growing.
        /// </summary>
        private void UpdateIfRowCountHit(bool force = false)
        {
            // The `|` evaluates both sides; either a count above 15000 or a forced call triggers
            // the flush.
            if (_rowCount > MAX_ROW_OPERATIONS | force)
            {
                _rowCount = 0;
                _dbContext.SaveChanges();
                foreach (var obj in detachableObjects)
                {
                    try
                    {
                        // An object that cannot be detached, for example because it is no longer
                        // tracked, is skipped without logging.
                        _dbContext.ConvertToObjectContext().Detach(obj);
                    }
                    catch (Exception) { }
                }
                if (force)
                {
                    // A forced flush ends batching by nulling the set, which also tells Dispose
                    // there is nothing left to flush.
                    detachableObjects = null;
                    return;
                }
                detachableObjects = new HashSet<object>();

            }
        }
    }
}
