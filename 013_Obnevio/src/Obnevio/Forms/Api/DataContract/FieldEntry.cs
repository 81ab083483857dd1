using Obnevio.Forms.Api.Models;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.EntityModels;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Runtime.Serialization;
using System.Transactions;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// A single Field including it's Value or MultiValues.
    /// </summary>
    [DataContract(Name = "field", Namespace = "")]
    public class FieldEntry : BaseModel
    {
        /// <summary>
        /// Get and set the Id of the field
        /// </summary>
        [DataMember(Order = 0, Name = "id")]
        public int FieldId { get; set; }

        /// <summary>
        /// Get and set the Value of the field
        /// </summary>
        [DataMember(Order = 1, Name = "value")]
        public string FieldValue { get; set; }

        /// <summary>
        /// Get and set the MultiValues of the field
        /// </summary>
        [DataMember(Order = 2, Name = "values")]
        public FieldMultiValues FieldMultiValues { get; set; }

        public bool IsMultiValue { get; set; }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="FieldEntry"/> class.
        /// </summary>
        public FieldEntry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldEntry"/> class.
        /// </summary>
        /// <param name="fieldId">The Id of the field</param>
        public FieldEntry(int fieldId)
        {
            FieldId = fieldId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldEntry"/> class.
        /// </summary>
        /// <param name="fieldId">The Id of the field</param>
        /// <param name="fieldValue">The Value of the field</param>
        public FieldEntry(int fieldId, string fieldValue) : this(fieldId)
        {
            FieldValue = fieldValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldEntry"/> class.
        /// </summary>
        /// <param name="fieldId">The Id of the field</param>
        /// <param name="fieldMultiValues">The MultiValues of the field</param>
        public FieldEntry(int fieldId, FieldMultiValues fieldMultiValues) : this(fieldId)
        {
            this.FieldMultiValues = fieldMultiValues;
        }
        #endregion
    }

    /// <summary>
    /// A list of strings used to store multiple values of fieldEntry.
    /// </summary>
    [CollectionDataContract(Name = "values", Namespace = "", ItemName = "value")]
    public class FieldMultiValues : List<String>
    {
        public FieldMultiValues() { }

        public FieldMultiValues(int capacity) : base(capacity)
        {
        }

        public FieldMultiValues(string firstItem)
        {
            Add(firstItem);
        }
    }

    /// <summary>
    /// A list of FieldEntry objects with some extra data.
    /// </summary>
    [CollectionDataContract(Name = "fields", ItemName = "field", Namespace = "")]
    [KnownType(typeof(FieldList))]
    public class FieldEntryList : List<FieldEntry>
    {
        /// <summary>
        /// Get and set the SubmissionId associated with these FieldEntries
        /// </summary>
        public int SubmissionId { get; set; }

        public FieldListData fieldDefinitionListData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldEntryList"/> class.
        /// </summary>
        public FieldEntryList()
        { }

        private void GetFieldDefinition(int formId, bool includeFieldStructure, string[] fieldStructureElement, List<int> formFieldIdSelected = null)
        {
            fieldDefinitionListData = new FieldListData(formId);
            fieldDefinitionListData.parameterOptions = new FieldDefinitionOptions(formFieldIdSelected, fieldStructureElement, true);
            fieldDefinitionListData.HasParameterOptions = true;
            fieldDefinitionListData.GetDataFromDb();
        }

        private void ProcessLastFieldEntry(string isRepeatable, cf_data_view fieldData, out FieldEntry fieldEntry, int repeatIdIndex = 0)
        {
            if (isRepeatable == true.ToString())
            {
                fieldEntry = new FieldEntry(fieldData.field_id);
                fieldEntry.FieldMultiValues = new DataContract.FieldMultiValues();
                GetMultipleValue(fieldData, fieldEntry, ref repeatIdIndex);
            }
            else
            {
                fieldEntry = new FieldEntry(fieldData.field_id, fieldData.value);
            }
        }

        private void GetMultipleValue(cf_data_view cf_submission, FieldEntry submissionEntryField, ref int repeatIdIndex)
        {
            for (; cf_submission.repeat_id > repeatIdIndex; repeatIdIndex++)
            {
                submissionEntryField.FieldMultiValues.Add("");
            }
            if (cf_submission.repeat_id == repeatIdIndex)
            {
                if (string.IsNullOrEmpty(cf_submission.value))
                {
                    submissionEntryField.FieldMultiValues.Add("");
                }
                else
                {
                    submissionEntryField.FieldMultiValues.Add(cf_submission.value.Trim());
                }
                repeatIdIndex++;
            }
        }
    }

    /// <summary>
    /// A single item of field list data that contains a list of fields
    /// and its total count.
    /// </summary>
    [DataContract(Name = "fieldData", Namespace = "")]
    public class FieldListData : BaseModel
    {
        /// <summary>
        /// Gets or sets the value of the formId.
        /// </summary>
        /// <value>
        ///  Id of the form.
        /// </value>
        public int FormId { get; set; }

        /// <summary>
        /// Gets or sets the value of the count.
        /// </summary>
        /// <value>
        /// Total number of fields.
        /// </value>
        [DataMember(Order = 0, Name = "count")]
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the value of the <see cref="FieldList"/>.
        /// </summary>
        /// <value>
        /// A list of fields.
        /// </value>
        [DataMember(Order = 1, Name = "fields")]
        public FieldList FieldList { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldListData"/> class.
        /// </summary>
        public FieldListData()
        {
            FieldList = new FieldList();
            this.parameterOptions = new FieldDefinitionOptions();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldListData"/> class.
        /// </summary>
        /// <param name="formId">The Id of the form.</param>
        public FieldListData(int formId) : this()
        {
            FormId = formId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FieldListData"/> class.
        /// </summary>
        /// <param name="formId">The Id of the form.</param>
        public FieldListData(string formId) : this(Convert.ToInt32(formId))
        {
        }

        /// <summary>
        /// Loads the field definitions of the form with the selected Id from the data base.
        /// </summary>
        public void GetDataFromDb(IFormsEntities _db = null)
        {
            if (_db != null)
            {
                this._DB = _db;
                GetFieldDefinitionData();
                return;
            }

            using (_DB = new CymeTixEntities())
            {
                GetFieldDefinitionData();
            }
        }

        private void GetFieldDefinitionData()
        {
            var cffields = this._DB.cf_fields.Include("cf_bp_dataset").Include("field_typed_formula").Where(f => f.form_id == this.FormId);
            List<cf_fields> cffieldList;
            if (this.HasParameterOptions)
            {
                FieldDefinitionOptions options = this.parameterOptions as FieldDefinitionOptions;
                if (options.IncludeFilloutableFieldOnly)
                {
                    cffields = cffields.Where(field => field.type != "section" && field.type != "collection" && field.type != "table" && field.type != "geolocation" && field.type != "geolocation-end" && field.type != "collection-end" && field.type != "table-end" && field.type != "custom");
                }
                if (options.FieldIdSelected != null)
                {
                    cffields = cffields.Where(f => options.FieldIdSelected.Contains(f.field_id));
                }

                cffieldList = cffields.ToList();


                GetFieldDefinitionViaDbListWithOptions(cffieldList);
            }
            else
            {
                cffieldList = cffields.ToList();

                GetFieldDefinitionViaDbList(cffieldList);
            }
        }

        private void GetFieldDefinitionViaDbList(List<cf_fields> cffieldList)
        {
            Count = 0;

            cffieldList.ForEach(q =>
            {
                Field field = new Field();
                field.GetDataFromDb(q);
                this.FieldList.Add(field);
                Count++;
            });
        }

        #region data access methods

        private void GetFieldDefinitionViaDbListWithOptions(List<cf_fields> cffieldList)
        {
            Count = 0;

            cffieldList.ForEach(q =>
            {
                Field field = new Field();
                field.HasParameterOptions = true;
                field.parameterOptions = this.parameterOptions;
                field.GetDataFromDb(q);
                this.FieldList.Add(field);
                Count++;
            });


        }

        #endregion
    }
}
