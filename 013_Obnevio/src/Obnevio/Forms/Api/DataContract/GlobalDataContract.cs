/*
 * Maps lookup-rule settings between serializable API models and the forms entity objects, and also
 * defines a plain LDAP settings holder. Reads go from `cf_lookup_rules`, `cf_lookup_tokens` and
 * `cf_field_column_mapping` entities into `LookupRule`, `LookupTokenMatch` and
 * `LookupPopulatedParentField` models. Writes go the other way. For an existing rule,
 * `LookupRule.WriteUpdateDataToDb` sets the rule's own columns and then hands off to the token
 * list and the mapping list. Each list updates matching children, adds missing ones to the entity
 * collections, and removes from the context any original children it did not keep. Tokens are
 * matched by the first character of their token string, and mappings by their `Id`.
 */
namespace Obnevio.Forms.Api.DataContract
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;
    using System.Data.SqlClient;
    using System.Data.Entity;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Api.Models;

    /// <summary>
    /// Holds LDAP connection settings as public properties. Unlike the other models here, it
    /// carries no `DataContract` or `DataMember` attributes.
    /// </summary>
    public class LdapSettings : BaseModel
    {
        /// <summary>LDAP server url.</summary>
        public string ldapServer { get; set; }

        /// <summary>Distinguish names of entities being searched.</summary>
        public string[] distinguishName { get; set; }

        /// <summary>The types of naming classes, 1 for Active Directory, 2 for OpenLDAP.</summary>
        public int schemaType { get; set; }

        /// <summary>LDAP server port.</summary>
        public int port { get; set; }

        /// <summary>Indicates whether connecting using SSL.</summary>
        public bool isSSL { get; set; }

        /// <summary>LDAP server account of which to use.</summary>
        public string account { get; set; }

        /// <summary>LDAP server password of which to use.</summary>
        public string password { get; set; }

        /// <summary>LDAP server authentication type.</summary>
        public int authType { get; set; }

        public LdapMigrationStatus migrationStatus { get; set; }

        public bool retainADSids { get; set; }
    }
    #region complex object code

    /// <summary>
    /// Represents one field-to-external-column mapping of a lookup rule. When `ParentField` is set,
    /// the row is a parent field that feeds the lookup and may trigger it. When `FieldPopulated` is
    /// set, the row is a field that receives an external column value. A non-null `Id` ties the
    /// model to an existing mapping row.
    /// </summary>
    [DataContract(Name = "lookuppopulatedparentfield", Namespace = "")]
    public class LookupPopulatedParentField : BaseModel
    {
        /// <summary>
        /// Field being populated
        /// </summary>
        [DataMember(Order = 0, Name = "fieldPopulated")]
        public int? FieldPopulated { get; set; }

        /// <summary>
        /// Parent field, containing external column data, to populate the field with
        /// </summary>
        [DataMember(Order = 1, Name = "parentfield")]
        public int? ParentField { get; set; }

        /// <summary>
        /// True if a change in the parent field triggers lookup
        /// </summary>
        [DataMember(Order = 2, Name = "isTrigger")]
        public bool IsTrigger { get; set; }

        /// <summary>
        /// LookupRuleID
        /// </summary>
        [DataMember(Order = 3, Name = "lookupRuleID")]
        public int LookupRuleID { get; set; }

        /// <summary>
        /// Column in the external database that contains data to fill in this field
        /// </summary>
        [DataMember(Order = 4, Name = "externalColumn")]
        public string ExternalColumn { get; set; }

        /// <summary>
        /// Determines priority for multiple lookup field populations for a single field.
        /// </summary>
        [DataMember(Order = 5, Name = "position")]
        public int? Position { get; set; }

        /// <summary>
        /// Determines if the column table is expanded or not.
        /// </summary>
        [DataMember(Order = 6, Name = "isColumnTableExpanded")]
        public bool IsColumnTableExpanded { get; set; }

        /// <summary>
        /// The mapping id for this model.
        /// </summary>
        [DataMember(Order = 7, Name = "id")]
        public int? Id { get; set; }

        /// <summary>
        /// Updates or creates the mapping row for this model inside `lookupRule`. If both
        /// `ParentField` and `FieldPopulated` are set, two rows come out of it: first the parent
        /// row, then a new populated row. Only the populated row receives the rule, field, column,
        /// position and expansion values from the final block. If neither is set, a found existing
        /// row still gets those shared columns refreshed.
        /// </summary>
        public void WriteDataToDb(IFormsEntities dbContext, cf_fields cf_field, cf_lookup_rules lookupRule)
        {
            // A null `Id`, or an `Id` not present in the rule's collection, leaves this null, so a
            // new row will be created below.
            var existingMapping = this.Id.HasValue ? lookupRule.cf_field_column_mapping.FirstOrDefault(m => m.mapping_id == this.Id) : null;

            if (this.ParentField.HasValue)
            {
                // An existing row of the other subtype is not reused. A new parent row is added
                // instead, and the old row stays in the collection.
                if (existingMapping is cf_lookup_parent_fields)
                {
                    existingMapping.field_id = this.ParentField.Value;
                    (existingMapping as cf_lookup_parent_fields).is_trigger = Convert.ToInt16(this.IsTrigger);
                }
                else
                {
                    // `Convert.ToInt16` turns `IsTrigger` into 1 or 0.
                    existingMapping = new cf_lookup_parent_fields { field_id = this.ParentField.Value, is_trigger = Convert.ToInt16(this.IsTrigger) };
                    lookupRule.cf_field_column_mapping.Add(existingMapping);
                }
            }
            // This test runs even when the parent branch above already ran, so in that case the
            // `else if` adds a populated row as well.
            if (this.FieldPopulated.HasValue && existingMapping is cf_lookup_populated_fields)
            {
                existingMapping.field_id = this.FieldPopulated.Value;
            }
            else if (this.FieldPopulated.HasValue)
            {
                existingMapping = new cf_lookup_populated_fields { field_id = this.FieldPopulated.Value };
                lookupRule.cf_field_column_mapping.Add(existingMapping);
            }
            // Shared columns are applied to whichever row was last selected or created. A null
            // position is stored as 0.
            if (existingMapping != null)
            {
                existingMapping.cf_lookup_rules = lookupRule;
                existingMapping.cf_fields = cf_field;
                existingMapping.external_datasource_column = this.ExternalColumn;
                existingMapping.position = this.Position.GetValueOrDefault();
                existingMapping.IsColumnTableExpanded = this.IsColumnTableExpanded;
            }
        }
    }

    /// <summary>
    /// Serializable list of mapping models that reads a field's mappings and writes them back for
    /// new or existing rules.
    /// </summary>
    [CollectionDataContract(Name = "LookupPopulatedParentFields", ItemName = "LookupPopulatedParentField", Namespace = "")]
    [KnownType(typeof(LookupPopulatedParentField))]
    public class LookupPopulatedParentFieldList : List<LookupPopulatedParentField>
    {
        /// <summary>
        /// Builds one model per mapping attached to `cf_field`. `Id` is never filled here, and
        /// `Position` is copied only for parent-field rows, so populated rows keep a null position.
        /// </summary>
        public void GetDataFromDb(cf_fields cf_field)
        {
            foreach (cf_field_column_mapping fieldMapping in cf_field.cf_field_column_mapping)
            {
                LookupPopulatedParentField lookupField = new LookupPopulatedParentField();
                // A mapping that is neither subtype yields a model with both `ParentField` and
                // `FieldPopulated` null.
                if (fieldMapping is cf_lookup_parent_fields)
                {
                    lookupField.ParentField = fieldMapping.field_id;
                    lookupField.IsTrigger = (fieldMapping as cf_lookup_parent_fields).IsTrigger;
                    lookupField.Position = fieldMapping.position;
                }
                else if (fieldMapping is cf_lookup_populated_fields)
                {
                    lookupField.FieldPopulated = fieldMapping.field_id;
                }
                lookupField.IsColumnTableExpanded = fieldMapping.IsColumnTableExpanded;
                lookupField.ExternalColumn = fieldMapping.external_datasource_column;
                lookupField.LookupRuleID = fieldMapping.lookup_rule_id;
                this.Add(lookupField);
            }
        }

        /// <summary>
        /// Creates fresh mapping rows for a new field, linking each one to the rule found under its
        /// `LookupRuleID` in `LookupRules`. That dictionary is filled by
        /// `LookupRule.WriteNewDataToDb`.
        /// </summary>
        public void WriteNewDataToDb(cf_fields cf_field, Dictionary<int, cf_lookup_rules> LookupRules)
        {
            foreach (LookupPopulatedParentField mapping in this)
            {
                // Mappings whose rule id is not in the dictionary are skipped without error.
                if (LookupRules.ContainsKey(mapping.LookupRuleID))
                {
                    cf_field_column_mapping dbMapping = null;
                    if (mapping.ParentField.HasValue)
                    {
                        dbMapping = new cf_lookup_parent_fields { field_id = mapping.ParentField.Value, is_trigger = Convert.ToInt16(mapping.IsTrigger) };
                    }
                    // When both values are set, this assignment replaces the parent row, so the
                    // populated subtype wins.
                    if (mapping.FieldPopulated.HasValue)
                    {
                        dbMapping = new cf_lookup_populated_fields { field_id = mapping.FieldPopulated.Value };
                    }

                    if (dbMapping != null)
                    {
                        dbMapping.cf_lookup_rules = LookupRules[mapping.LookupRuleID];
                        dbMapping.form_id = cf_field.form_id;
                        // The row's `field_id` is overwritten with the owning field's id. The
                        // model's `ParentField` or `FieldPopulated` value therefore only chooses
                        // the subtype and, for parent rows, `is_trigger`.
                        dbMapping.field_id = cf_field.field_id;
                        dbMapping.external_datasource_column = mapping.ExternalColumn;
                        dbMapping.position = mapping.Position.GetValueOrDefault();
                        dbMapping.IsColumnTableExpanded = mapping.IsColumnTableExpanded;
                        cf_field.cf_field_column_mapping.Add(dbMapping);
                    }
                }
            }
        }

        /// <summary>
        /// Synchronises a rule's mappings with this list. Every model that names a field present on
        /// `cf_form` is upserted. Afterwards, each original row whose `mapping_id` was not listed
        /// is removed from the context.
        /// </summary>
        public void WriteUpdateDataToDb(IFormsEntities dbContext, cf_lookup_rules lookupRule, cf_forms cf_form)
        {
            HashSet<int> mappingIdsToKeep = new HashSet<int>();
            // The snapshot is taken before any writes. Rows added during the loop are therefore
            // never considered for removal, and the loop never enumerates a collection that is
            // being modified.
            var originalFieldColumnMappings = lookupRule.cf_field_column_mapping.ToList();
            foreach (LookupPopulatedParentField mapping in this)
            {
                // `FieldPopulated` takes precedence over `ParentField` when locating the target
                // field.
                var fieldId = mapping.FieldPopulated ?? mapping.ParentField;
                if (fieldId.HasValue)
                {
                    cf_fields cf_field = cf_form.cf_fields.FirstOrDefault(f => f.field_id == fieldId);
                    if (cf_field != null)
                    {
                        // An `Id` is kept only when its field is found on the form. A model with
                        // an unknown field, or with no `Id`, leaves its original row eligible for
                        // removal.
                        if (mapping.Id.HasValue)
                        {
                            mappingIdsToKeep.Add(mapping.Id.Value);
                        }
                        mapping.WriteDataToDb(dbContext, cf_field, lookupRule);
                    }
                }
            }
            // If the list is empty, every original mapping of the rule is removed.
            foreach (var originalMapping in originalFieldColumnMappings)
            {
                if (!mappingIdsToKeep.Contains(originalMapping.mapping_id))
                {
                    dbContext.cf_field_column_mapping.Remove(originalMapping);
                }
            }
        }
    }

    /// <summary>
    /// Serializable model of one lookup rule: its external database, sort and visibility settings,
    /// token matches and field mappings.
    /// </summary>
    [DataContract(Name = "LookupRules", Namespace = "")]
    public class LookupRule : BaseModel
    {
        [DataMember(Order = 0, Name = "externaldatabase")]
        public ExternalDatabase ExternalDatabase { get; set; }

        [DataMember(Order = 1, Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Order = 2, Name = "dateCreated")]
        public DateTime? DateCreated { get; set; }

        [DataMember(Order = 3, Name = "lookupRuleID")]
        public int LookupRuleID { get; set; }

        [DataMember(Order = 4, Name = "tokenMatches")]
        public LookupTokenMatchList TokenMatches { get; set; }

        [DataMember(Order = 5, Name = "position")]
        public int Position { get; set; }

        [DataMember(Order = 6, Name = "sortBy")]
        public string SortBy { get; set; }

        [DataMember(Order = 7, Name = "isSortAscending")]
        public bool IsSortAscending { get; set; }

        [DataMember(Order = 8, Name = "isAutoFillHidden")]
        public bool IsAutoFillHidden { get; set; }

        [DataMember(Order = 9, Name = "isDisabled")]
        public bool IsDisabled { get; set; }

        [DataMember(Order = 10, Name = "populatedParentFields")]
        public LookupPopulatedParentFieldList PopulatedParentFieldList { get; set; }

        public LookupRule() : base() { }

        /// <summary>
        /// Reads the rule's columns, its external datasource and its tokens.
        /// `PopulatedParentFieldList` is not filled by this method.
        /// </summary>
        public void GetDataFromDb(cf_lookup_rules cf_rules)
        {
            cf_external_datasources extDatasource = cf_rules.cf_external_datasources;
            this.ExternalDatabase = new ExternalDatabase();
            ExternalDatabase.PopulateFromExternalDatasource(extDatasource);

            DateCreated = cf_rules.date_created;
            CreatedBy = cf_rules.created_by;
            LookupRuleID = cf_rules.lookup_rule_id;
            Position = cf_rules.position;
            SortBy = cf_rules.sort_by;
            IsSortAscending = cf_rules.IsSortAscending;
            IsAutoFillHidden = cf_rules.IsAutoFillHidden;
            IsDisabled = cf_rules.IsDisabled;

            TokenMatches = new LookupTokenMatchList();
            TokenMatches.GetDataFromDb(cf_rules);
        }

        /// <summary>
        /// This methods writes lookup rule information to the forms database for new lookup rules
        /// </summary>
        public void WriteNewDataToDb(cf_lookup_rules lookupRule, cf_forms cf_form, int? datasource_id, Dictionary<int, cf_lookup_rules> ListRuleList)
        {
            // Copies the rule's columns, including creator and creation date, onto the new entity.
            lookupRule.created_by = CreatedBy;
            lookupRule.date_created = DateCreated;
            lookupRule.position = Position;
            lookupRule.sort_by = SortBy;
            lookupRule.IsSortAscending = IsSortAscending;
            lookupRule.IsAutoFillHidden = IsAutoFillHidden;
            lookupRule.IsDisabled = IsDisabled;
            // A datasource id of 0 is treated the same as no datasource. For example, with
            // `datasource_id` 0, the id is stored as null and `IsDisabled` is forced to true,
            // whatever the model says.
            if (datasource_id == 0)
            {
                datasource_id = null;
            }
            lookupRule.external_datasource_id = datasource_id;

            // can't be enabled without a datasource
            if (datasource_id == null)
            {
                lookupRule.IsDisabled = true;
            }

            if (TokenMatches != null)
            {
                foreach (LookupTokenMatch tokenMatch in TokenMatches)
                {
                    // Empty tokens are skipped. Only the first character of a token is stored as
                    // its type, so a token "AB" is saved as "A".
                    if (!string.IsNullOrEmpty(tokenMatch.Token))
                    {
                        cf_lookup_tokens newToken = new cf_lookup_tokens
                        {
                            cf_forms = cf_form,
                            token_type = tokenMatch.Token.Substring(0, 1),
                            external_datasource_column = tokenMatch.ExternalColumn,
                            is_trigger = tokenMatch.IsTrigger,
                            position = tokenMatch.Position,
                            cf_lookup_rules = lookupRule
                        };

                        // The new token is attached to both the rule and the form collections so
                        // that both relationships are set.
                        lookupRule.cf_lookup_tokens.Add(newToken);
                        cf_form.cf_lookup_tokens.Add(newToken);
                    }
                }
            }

            // Registers the rule under its `LookupRuleID` so that mapping lists can find it when
            // they write new mappings. If an id is already present, the first registration is
            // kept.
            if (ListRuleList != null && !ListRuleList.ContainsKey(this.LookupRuleID))
            {
                ListRuleList.Add(this.LookupRuleID, lookupRule);
            }
        }

        /// <summary>
        /// This methods writes lookup rule information to the forms database for existing lookup rules
        /// </summary>
        public void WriteUpdateDataToDb(IFormsEntities dbContext, cf_lookup_rules lookupRule, cf_forms cf_form, int? datasource_id)
        {
            // Update path: creator and creation date are left unchanged. Datasource handling
            // matches the new-rule path.
            lookupRule.position = Position;
            lookupRule.sort_by = SortBy;
            lookupRule.IsSortAscending = IsSortAscending;
            lookupRule.IsAutoFillHidden = IsAutoFillHidden;
            lookupRule.IsDisabled = IsDisabled;
            if (datasource_id == 0)
            {
                datasource_id = null;
            }
            lookupRule.external_datasource_id = datasource_id;

            // can't be enabled without a datasource
            if (datasource_id == null)
            {
                lookupRule.IsDisabled = true;
            }

            // Serves two purposes:
            // 1. Needed for a base level lookup that doesn't have lookup information
            // 2. Allow for support of the esig field rule which only writes the lookup information to the DB under certain conditions
            if ((this.TokenMatches == null || TokenMatches.Count() == 0) && ((this.PopulatedParentFieldList == null || PopulatedParentFieldList.Count() == 0)))
            {
                // Supplies a single default token when the model has neither tokens nor mappings.
                // Because the token list then keeps only this token's type, any other existing
                // tokens of the rule are removed.
                this.TokenMatches = new LookupTokenMatchList { new LookupTokenMatch { Token = "S", ExternalColumn = "", IsTrigger = 1, Position = 0 } };
            }

            // Tokens are synchronised first, then mappings. Each step removes the originals it did
            // not keep.
            if (TokenMatches != null)
            {
                TokenMatches.WriteDataToDb(dbContext, lookupRule, cf_form);
            }
            if (PopulatedParentFieldList != null)
            {
                PopulatedParentFieldList.WriteUpdateDataToDb(dbContext, lookupRule, cf_form);
            }
        }
    }

    /// <summary>
    /// Serializable list of lookup rules with no extra behaviour.
    /// </summary>
    [CollectionDataContract(Name = "lookuprules", ItemName = "lookuprule", Namespace = "")]
    [KnownType(typeof(LookupRule))]
    public class LookupRuleList : List<LookupRule>
    {

    }

    /// <summary>
    /// Serializable list of token matches that reads a rule's tokens and synchronises them back.
    /// </summary>
    [CollectionDataContract(Name = "lookuptokenmatches", ItemName = "lookuptokenmatch", Namespace = "")]
    [KnownType(typeof(LookupTokenMatch))]
    public class LookupTokenMatchList : List<LookupTokenMatch>
    {
        public LookupTokenMatchList() : base() { }

        /// <summary>
        /// Adds one model per token attached to the rule.
        /// </summary>
        public void GetDataFromDb(cf_lookup_rules cf_rules)
        {
            foreach (cf_lookup_tokens cf_token in cf_rules.cf_lookup_tokens)
            {
                LookupTokenMatch lookupToken = new LookupTokenMatch();
                lookupToken.GetDataFromDb(cf_token);

                this.Add(lookupToken);
            }
        }

        /// <summary>
        /// Upserts each non-empty token by its first character, then removes from the context every
        /// original token whose type was not kept. Two models sharing a first character both write
        /// to the same row, so the later one's values win. An empty list removes all original
        /// tokens.
        /// </summary>
        public void WriteDataToDb(IFormsEntities dbContext, cf_lookup_rules lookupRule, cf_forms cf_form)
        {
            HashSet<string> tokenTypeToKeep = new HashSet<string>();
            // The snapshot excludes tokens added by the loop, so newly created tokens are never
            // removed.
            var originalTokens = lookupRule.cf_lookup_tokens.ToList();
            foreach (LookupTokenMatch tokenMatch in this)
            {
                if (!string.IsNullOrEmpty(tokenMatch.Token))
                {
                    tokenTypeToKeep.Add(tokenMatch.Token.Substring(0, 1));
                    tokenMatch.WriteDataToDb(lookupRule, cf_form);
                }
            }
            foreach (var originalToken in originalTokens)
            {
                if (!tokenTypeToKeep.Contains(originalToken.token_type))
                {
                    dbContext.cf_lookup_tokens.Remove(originalToken);
                }
            }
        }
    }

    /// <summary>
    /// Serializable model of one token match: its token type, external column, position and trigger
    /// flag as a short.
    /// </summary>
    [DataContract(Name = "lookuptokenmatch", Namespace = "")]
    public class LookupTokenMatch : BaseModel
    {
        [DataMember(Order = 0, Name = "token")]
        public string Token { get; set; }

        [DataMember(Order = 1, Name = "externalColumn")]
        public string ExternalColumn { get; set; }

        [DataMember(Order = 2, Name = "position")]
        public int Position { get; set; }

        [DataMember(Order = 3, Name = "isTrigger")]
        public short IsTrigger { get; set; }

        public LookupTokenMatch() : base() { }

        /// <summary>
        /// Copies the stored one-character type straight into `Token`.
        /// </summary>
        public void GetDataFromDb(cf_lookup_tokens lookupToken)
        {
            Token = lookupToken.token_type;
            ExternalColumn = lookupToken.external_datasource_column;
            Position = lookupToken.position;
            IsTrigger = lookupToken.is_trigger;
        }
        public void WriteDataToDb(cf_lookup_rules lookupRule, cf_forms cf_form)
        {
            var tokenType = Token.Substring(0, 1);

            // Matches an existing token of the same rule by type. If one is found, its column,
            // trigger and position are overwritten, and its type stays the same.
            var existingToken = lookupRule.cf_lookup_tokens.FirstOrDefault(t => t.token_type == tokenType);
            if (existingToken == null)
            {
                var newToken = new cf_lookup_tokens
                {
                    cf_forms = cf_form,
                    token_type = tokenType,
                    external_datasource_column = ExternalColumn,
                    is_trigger = IsTrigger,
                    position = Position,
                    cf_lookup_rules = lookupRule
                };
                // A new token is added to both the rule and the form collections, as in
                // `LookupRule.WriteNewDataToDb`.
                lookupRule.cf_lookup_tokens.Add(newToken);
                cf_form.cf_lookup_tokens.Add(newToken);
            }
            else
            {
                existingToken.external_datasource_column = ExternalColumn;
                existingToken.is_trigger = IsTrigger;
                existingToken.position = Position;
            }
        }
    }
    #endregion
}
