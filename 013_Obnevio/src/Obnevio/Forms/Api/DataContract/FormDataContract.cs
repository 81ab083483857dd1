namespace Obnevio.Forms.Api.DataContract
{
    using System;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;
    using System.Data.Entity;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using Obnevio.Forms.EntityModels;
    using Obnevio.Forms.Api.Models;
    using Obnevio.Forms.Api.Models.ParameterOptions;


    #region DB Data Object Code

    [DataContract(Name = "formData", Namespace = "")]
    public class FormListData : BaseModel
    {
        private int _count;

        [DataMember(Order = 0, Name = "count")]
        public int Count
        {
            get
            {
                return this._count;
            }
            set
            {
                this._count = value;
            }
        }

        [DataMember(Order = 0, Name = "forms")]
        public FormList FormList { get; set; }

        /// <summary>
        /// Initializes a new FormListData object
        /// </summary>
        public FormListData()
        {
            this.parameterOptions = new FormOptions();
            this.FormList = new FormList();
        }

        /// <summary>
        /// Gets the minimal amount of data required for each form from the database
        /// </summary>
        public void GetMinimumDataFromDb()
        {
            using (_DB = new CymeTixEntities())
            {
                IQueryable<Form> fqry = _DB.cf_forms.Select(f => new Form
                {
                    FormId = f.form_id,
                    Name = f.name,
                });

                this.FormList.AddRange(fqry.ToList());
                this.Count = this.FormList.Count;
            }
        }

        /// <summary>
        /// Gets all required data from the database
        /// </summary>
        public void GetDataFromDb()
        {
            using (_DB = new CymeTixEntities())
            {
                var cfFormList = _DB.cf_forms.Select(f => f).ToList();
                this.Count = cfFormList.Count;
                if (cfFormList != null)
                {
                    if (this.HasParameterOptions)
                    {
                        GetFormsViaDbListWithOptions(cfFormList);
                    }
                    else
                    {
                        GetFormsViaDbList(cfFormList);
                    }
                }
            }
        }

        /// <summary>
        /// When formOptions is also provided
        /// This method provides the functionality to add the list of forms to the response based on information provided by the config file (formoptions)
        /// </summary>
        /// <param name="cfformList">The List of Forms from the database</param>
        private void GetFormsViaDbListWithOptions(List<cf_forms> cfformList)
        {
            cfformList.ForEach(f =>
            {
                Form fTmp = new Form(f.form_id);
                fTmp.HasParameterOptions = true;
                fTmp.parameterOptions = this.parameterOptions;
                fTmp.GetDataFromDb(f, false, false, false);

                this.FormList.Add(fTmp);
            });
        }

        /// <summary>
        /// This method provides the functionality to add the list of forms to the response
        /// </summary>
        /// <param name="cfformList">The List of Forms from the database</param>
        private void GetFormsViaDbList(List<cf_forms> cfformList)
        {
            cfformList.ForEach(f =>
            {
                Form fTmp = new Form(f.form_id);
                fTmp.GetDataFromDb(f, false, false, false);

                this.FormList.Add(fTmp);
            });
        }
    }

    [DataContract(Name = "formula", Namespace = "")]
    public class Formula : BaseModel
    {
        /// <summary>
        /// Infix expression of the connected formula
        /// </summary>
        [DataMember(Order = 0, Name = "expression")]
        public string Expression { get; set; }

        /// <summary>
        /// Postfix expression of the connected formula
        /// </summary>
        [DataMember(Order = 1, Name = "parsedExpression")]
        public string ParsedExpression { get; set; }

        /// <summary>
        /// Evaluation order for this formula
        /// </summary>
        [DataMember(Order = 2, Name = "order")]
        public int? Order { get; set; }

        /// <summary>
        /// Triggering fields for this formula
        /// </summary>
        [DataMember(Order = 3, Name = "triggerFields")]
        public List<int> TriggerFields { get; set; }

        /// <summary>
        /// Field that should be updated with the result of this formula
        /// </summary>
        [DataMember(Order = 4, Name = "populatedField")]
        public int PopulatedField { get; set; }

        /// <summary>
        /// Datasets referenced by this formula.
        /// </summary>
        [DataMember(Order = 5, Name = "datasetOperands")]
        public List<int> DatasetOperands { get; set; }

        /// <summary>
        /// Name of the formula computation error type thrown by this formula
        /// </summary>
        [DataMember(Order = 6, Name = "errorType")]
        public string ErrorType { get; set; }

        /// <summary>
        /// Indicates if the formula should be disabled only in the UI when the field is readonly.
        /// This means that form scripting can update the field value that can still result in a different computed value for the field
        /// </summary>
        [DataMember(Order = 7, Name = "disableOnReadonly")]
        public bool DisableOnReadonly { get; set; }

        /// <summary>
        /// Indicates if the formula is an add/remove formula, which should trigger the client to mark the dataset the PopulatedField references as dirty
        /// </summary>
        [DataMember(Order = 8, Name = "isAddRemoveTrigger")]
        public bool IsAddRemoveTrigger { get; set; }

        public void GetDataFromDB(cf_fields field)
        {
            Expression = field.field_typed_formula.expression;
            ParsedExpression = field.field_typed_formula.parsed_expression == null ? "" : field.field_typed_formula.parsed_expression;
            Order = field.field_typed_formula.order;
            TriggerFields = new List<int>();

            // an add/remove is a formula where no triggers came from within a dataset that has no parent dataset,
            // and behavior is to apply to the populated field, and clear out otherwise (ie if validation doesn't pass)
            // Formula
            //  Populated Dataset Member
            //  Trigger Dataset Member
            //      Trigger Dataset
            //          parent dataset null!
            var isInTableRow = ParsedExpression.Contains("LF.f.ROW");
            var triggeredByParentDS = false;

            // go through each trigger field and add the id
            foreach (var trigger in field.field_typed_formula.operands.OfType<field_typed_operand>().Distinct().ToList())
            {
                TriggerFields.Add(trigger.trigger_field_id);
                if (!triggeredByParentDS)
                {
                    triggeredByParentDS = trigger.trigger_field.cf_bp_dataset.member.parent_entity == field.cf_bp_dataset.member.parent_entity;
                }
            }
            IsAddRemoveTrigger = isInTableRow && !triggeredByParentDS;
            PopulatedField = field.field_id;
            DatasetOperands = new List<int>();
            foreach (var operand in field.field_typed_formula.operands.OfType<dataset_typed_operand>().Distinct().ToList())
            {
                DatasetOperands.Add(operand.member_id);
            }
            ErrorType = field.field_typed_formula.GetErrorType().GetTypeString();
            DisableOnReadonly = false;
        }
    }

    [DataContract(Name = "formulaData", Namespace = "")]
    public class FormulaListData : BaseModel
    {
        public int FormId { get; set; }

        [DataMember(Order = 0, Name = "count")]
        public int Count { get; set; }

        [DataMember(Order = 1, Name = "formulas")]
        public FormulaList FormulaList { get; set; }

        /// <summary>
        /// Initializes a new FormulaListData object
        /// </summary>
        public FormulaListData()
        {
            this.FormulaList = new FormulaList();
        }

        public FormulaListData(int formId)
        {
            this.FormId = formId;
            this.FormulaList = new FormulaList();
        }
    }
    #endregion

    #region list/complex object code

    [CollectionDataContract(Name = "formulas", ItemName = "formula", Namespace = "")]
    [KnownType(typeof(Formula))]
    public class FormulaList : List<Formula>
    {
        /// <summary>
        /// Initializes a new FormulaList object
        /// </summary>
        public FormulaList()
            : base()
        {
        }
    }
    #endregion
}
