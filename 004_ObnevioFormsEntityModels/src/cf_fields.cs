/*
 * Entity for one field of a form: its type, layout, validation ranges, choices and flags, plus
 * links to its form, dataset, typed formula and lookup column mappings. Within a form, fields are
 * ordered by position, and IsInReadonlySection walks the earlier positions to find the sections
 * that enclose a field.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class cf_fields
    {
        /// <summary>
        /// The mapping collection starts empty, so a new field can take mappings before it is
        /// saved.
        /// </summary>
        public cf_fields()
        {
            this.cf_field_column_mapping = new HashSet<cf_field_column_mapping>();
        }

        /// <summary>
        /// Binds the field to a variable; GetFirstFieldOfAttributesGroupingId finds fields by
        /// matching this id against a grouping's attributes.
        /// </summary>
        public int attribute_id { get; set; }
        public virtual cf_bp_dataset cf_bp_dataset { get; set; }
        public virtual ICollection<cf_field_column_mapping> cf_field_column_mapping { get; set; }
        public string class_names { get; set; }
        public string col { get; set; }
        public int? cols { get; set; }
        public string component { get; set; }
        public string currency_format { get; set; }
        public string custom_field_name { get; set; }
        public string default_value { get; set; }
        public int field_id { get; set; }
        public virtual field_typed_formula field_typed_formula { get; set; }
        public string file_extensions { get; set; }
        public int? file_max_size { get; set; }
        public int form_id { get; set; }
        public string format { get; set; }
        public string helptext { get; set; }
        public string label { get; set; }
        public string layout { get; set; }
        public int? length { get; set; }
        public int? max_decimal_digits { get; set; }
        public string other_choice { get; set; }
        /// <summary>
        /// IsInReadonlySection compares positions, so a field counts as inside a section only when
        /// its position is greater than that section's start.
        /// </summary>
        public int position { get; set; }
        public DateTime? range_datetime_max { get; set; }
        public DateTime? range_datetime_min { get; set; }
        public decimal? range_decimal_max { get; set; }
        public decimal? range_decimal_min { get; set; }
        public int? range_max { get; set; }
        public int? range_min { get; set; }
        public string range_type { get; set; }
        public int? rows { get; set; }
        public int? size { get; set; }
        public string subfields { get; set; }
        public string sublabel { get; set; }
        public string tooltip { get; set; }
        /// <summary>
        /// The values "section" and "section-end" open and close sections when IsInReadonlySection
        /// scans the fields before this one.
        /// </summary>
        public string type { get; set; }
        public string validation_pattern { get; set; }
        public string wrapper { get; set; }
            /// <summary>
            /// The owning form; AddField sets it, and IsInReadonlySection reads the form's other
            /// fields through it.
            /// </summary>
            public virtual cf_forms cf_forms { get; set; }
        public string choices { get; set; }
        public int? field_typed_formula_id { get; set; }
            public bool IsRequired { get; set; }
        public bool AllowQR { get; set; }
        public bool AppendChoices { get; set; }
        public bool HideSectionLabel { get; set; }
        public bool IsUnique { get; set; }
        /// <summary>
        /// On a section field, setting this makes IsInReadonlySection true for every field the
        /// section still encloses.
        /// </summary>
        public bool IsReadOnly { get; set; }
        public bool IsPreviousDataPreserved { get; set; }
        public bool IsDigits { get; set; }
        /// <summary>
        /// Also exposed as the 0/1 short is_otherallowed.
        /// </summary>
        public bool IsOtherAllowed { get; set; }
        public bool IsSeparatorEnabled { get; set; }
        public bool IsNumberStringUsedAsText { get; set; }
        public bool SignatureOptionLoadDefaultSignature { get; set; }
        public bool IsValueUsed { get; set; }
        public bool ShowTime { get; set; }
        public string MemberPath { get; set; }
    }
}
