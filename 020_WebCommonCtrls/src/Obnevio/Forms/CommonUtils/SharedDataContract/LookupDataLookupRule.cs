using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.CommonUtils.SharedDataContract
{
    /// <summary>
    /// A lookup rule of a form as LookupServiceProvider reads and saves it: its data source, the fields matched with the
    /// source's columns (ColumnMatches, whose fields are FieldPassed) and the fields it fills (FieldColumnMapping, whose
    /// fields are FieldPopulated). LookupRuleId 0 is a rule not saved yet.
    /// </summary>
    [DataContract(Name = "lookupRule", Namespace = "")]
    public class LookupDataLookupRule
    {
        [DataMember(Name = "lookupRuleId")]
        public int LookupRuleId { get; set; }

        /// <summary>The data source's kind, a DSType value.</summary>
        [DataMember(Name = "dsType")]
        public int DsType { get; set; }

        [DataMember(Name = "dataSourceId")]
        public int? DataSourceId { get; set; }

        [DataMember(Name = "position")]
        public int Position { get; set; }

        [DataMember(Name = "isDisabled")]
        public bool IsDisabled { get; set; }

        [DataMember(Name = "sortBy")]
        public string SortBy { get; set; }

        [DataMember(Name = "isSortAscending")]
        public bool IsSortAscending { get; set; }

        [DataMember(Name = "isAutoFillHidden")]
        public bool IsAutoFillHidden { get; set; }

        [DataMember(Name = "columnMatches")]
        public List<LookupColumnMatches> ColumnMatches { get; set; } = new List<LookupColumnMatches>();

        [DataMember(Name = "fieldColumnMapping")]
        public List<FieldColumnMapping> FieldColumnMapping { get; set; } = new List<FieldColumnMapping>();

        [DataMember(Name = "fieldPassed")]
        public List<int> FieldPassed { get; set; } = new List<int>();

        [DataMember(Name = "fieldPopulated")]
        public List<int> FieldPopulated { get; set; } = new List<int>();

        /// <summary>
        /// A copy of the rule with lists of its own.
        /// </summary>
        public LookupDataLookupRule Clone()
        {
            var copy = (LookupDataLookupRule)this.MemberwiseClone();
            copy.ColumnMatches = this.ColumnMatches.Select(m => new LookupColumnMatches { FieldId = m.FieldId, Column = m.Column }).ToList();
            copy.FieldColumnMapping = this.FieldColumnMapping.Select(m => new FieldColumnMapping { FieldId = m.FieldId, Column = m.Column }).ToList();
            copy.FieldPassed = new List<int>(this.FieldPassed);
            copy.FieldPopulated = new List<int>(this.FieldPopulated);
            return copy;
        }
    }
}
