using Obnevio.Forms.CommonUtils.SharedDataContract;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// Reads and saves the lookup rules of one form: the rules that the form's fields are mapped to
    /// (cf_lookup_parent_fields, cf_lookup_populated_fields) or that its lookup tokens name.
    /// </summary>
    public class LookupServiceProvider
    {
        private readonly IFormsEntities _db;

        public LookupServiceProvider(int formId, IFormsEntities db)
        {
            this.FormId = formId;
            this._db = db;
        }

        public int FormId { get; }

        /// <summary>
        /// The form's rules: GetLookups fills it, SaveLookupRule writes it.
        /// </summary>
        public List<LookupDataLookupRule> LookupRuleList { get; set; } = new List<LookupDataLookupRule>();

        public List<LookupDataLookupRule> GetLookups()
        {
            this.LookupRuleList = this.GetRuleRows().OrderBy(r => r.position).Select(this.ToLookupRule).ToList();
            return this.LookupRuleList;
        }

        /// <summary>
        /// Writes LookupRuleList as the form's rules: a rule of id 0 is added, the others updated; each rule's field
        /// mappings on this form become its ColumnMatches and FieldColumnMapping; a rule of the form that the list leaves
        /// out loses its mappings on this form.
        /// </summary>
        public void SaveLookupRule()
        {
            var rows = this.GetRuleRows().ToDictionary(r => r.lookup_rule_id);
            foreach (var rule in this.LookupRuleList)
            {
                if (!rows.TryGetValue(rule.LookupRuleId, out var row))
                {
                    row = new cf_lookup_rules { date_created = DateTime.UtcNow };
                    this._db.cf_lookup_rules.Add(row);
                }

                rows.Remove(rule.LookupRuleId);
                row.external_datasource_id = rule.DataSourceId;
                row.position = rule.Position;
                row.IsDisabled = rule.IsDisabled;
                row.sort_by = rule.SortBy;
                row.IsSortAscending = rule.IsSortAscending;
                row.IsAutoFillHidden = rule.IsAutoFillHidden;
                this.SaveMappings<cf_lookup_parent_fields>(row, rule.ColumnMatches.Select(m => Tuple.Create(m.FieldId, m.Column)));
                this.SaveMappings<cf_lookup_populated_fields>(row, rule.FieldColumnMapping.Select(m => Tuple.Create(m.FieldId, m.Column)));
            }

            foreach (var row in rows.Values)
            {
                this.SaveMappings<cf_field_column_mapping>(row, Enumerable.Empty<Tuple<int, string>>());
            }

            this._db.SaveChanges();
        }

        private List<cf_lookup_rules> GetRuleRows()
        {
            return this._db.cf_field_column_mapping.Where(m => m.form_id == this.FormId).Select(m => m.cf_lookup_rules).ToList()
                .Concat(this._db.cf_lookup_tokens.Where(t => t.form_id == this.FormId && t.cf_lookup_rules != null).Select(t => t.cf_lookup_rules).ToList())
                .Distinct().ToList();
        }

        private LookupDataLookupRule ToLookupRule(cf_lookup_rules row)
        {
            var mappings = row.cf_field_column_mapping.Where(m => m.form_id == this.FormId).OrderBy(m => m.position).ToList();
            var parents = mappings.OfType<cf_lookup_parent_fields>().ToList();
            var populated = mappings.OfType<cf_lookup_populated_fields>().ToList();
            return new LookupDataLookupRule
            {
                LookupRuleId = row.lookup_rule_id,
                DsType = (int)(row.cf_external_datasources is cf_external_stored_procedures ? DSType.StoredProcedure : DSType.Database),
                DataSourceId = row.external_datasource_id,
                Position = row.position,
                IsDisabled = row.IsDisabled,
                SortBy = row.sort_by,
                IsSortAscending = row.IsSortAscending,
                IsAutoFillHidden = row.IsAutoFillHidden,
                ColumnMatches = parents.Select(m => new LookupColumnMatches { FieldId = m.field_id, Column = m.external_datasource_column }).ToList(),
                FieldColumnMapping = populated.Select(m => new FieldColumnMapping { FieldId = m.field_id, Column = m.external_datasource_column }).ToList(),
                FieldPassed = parents.Select(m => m.field_id).ToList(),
                FieldPopulated = populated.Select(m => m.field_id).ToList()
            };
        }

        /// <summary>
        /// Makes the rule's mappings of kind T on this form the given fields and columns, in that order: a field already
        /// mapped keeps its row, a new one is added at its place in the list, one left out is removed.
        /// </summary>
        private void SaveMappings<T>(cf_lookup_rules row, IEnumerable<Tuple<int, string>> fieldColumns) where T : cf_field_column_mapping, new()
        {
            var existing = row.cf_field_column_mapping.OfType<T>().Where(m => m.form_id == this.FormId).ToList();
            int position = 0;
            foreach (var fieldColumn in fieldColumns)
            {
                var mapping = existing.FirstOrDefault(m => m.field_id == fieldColumn.Item1);
                if (mapping == null)
                {
                    mapping = new T { form_id = this.FormId, field_id = fieldColumn.Item1, position = position, cf_lookup_rules = row };
                    row.cf_field_column_mapping.Add(mapping);
                }

                existing.Remove(mapping);
                mapping.external_datasource_column = fieldColumn.Item2;
                position++;
            }

            foreach (var mapping in existing)
            {
                this._db.cf_field_column_mapping.Remove(mapping);
            }
        }
    }
}
