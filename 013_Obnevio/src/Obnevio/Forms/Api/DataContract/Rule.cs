using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Represents a rule that applies to a <see cref="BpFormStart"/>, and its members may be used for associated instance rules, specifically in the BP Inbox.
    /// </summary>
    [DataContract( Name = "rule", Namespace = "" )]
    public class Rule: BaseModel
    {
        /// <summary>
        /// Id of the form this rule is related to.
        /// </summary>
        public Int32 FormId { get; set; }

        /// <summary>
        /// Id of rule
        /// </summary>
        [DataMember( Order = 0, Name = "ruleId" )]
        public Int32 RuleNo { get; set; }

        /// <summary>
        /// Action configured for the target(s)
        /// </summary>
        [DataMember( Order = 2, Name = "action" )]
        public String Action { get; set; }

        /// <summary>
        /// Should all criteria pass for this rule to apply or just any one of them
        /// </summary>
        [DataMember( Order = 3, Name = "criteriaLogic" )]
        public String CriteriaBool { get; set; }

        /// <summary>
        /// Criteria that determine when the rule applies.
        /// </summary>
        [DataMember( Order = 4, Name = "criteria" )]
        public List<RuleCriterion> RuleCriteria { get; set; }

        /// <summary>
        /// Position order of this rule
        /// </summary>
        [DataMember( Order = 5, Name = "number" )]
        public Int32 Number { get; set; }

        /// <summary>
        /// Targets of this rule that will be affected by it.
        /// </summary>
        [DataMember( Order = 6, Name = "targets" )]
        public List<Target> Targets { get; set; }

        /// <summary>
        /// CriteriaExpression. Allow the precedence of the criteria
        /// </summary>
        [DataMember( Order = 7, Name = "criteriaExpression" )]
        public string CriteriaExpression { get; set; }

        /// <summary>
        /// A value indicating whether this rule should be disabled or not.
        /// </summary>
        [DataMember( Order = 8, Name = "isDisabled" )]
        public Boolean IsDisabled { get; set; }

        public Rule( int formId )
        {
            FormId = formId;
        }

        public bool GetDataFromDb( cf_rules cf_rule = null )
        {
            if ( cf_rule != null )
            {
                this.CriteriaBool = cf_rule.@operator ?? "any";
                this.CriteriaExpression = cf_rule.criteria_expression;
                this.Action = "show";
                this.Number = cf_rule.num;
                this.IsDisabled = cf_rule.is_disabled;

                this.Targets = new List<Target>();
                

                foreach ( var t in cf_rule.cf_rule_target.OrderBy( i => i.position ) )
                {
                    Target target = new Target();
                    target.Action = t.action;
                    target.TargetFieldId = t.field_id;
                    target.HiddenBehavior = t.hidden_behavior;
                    target.ValidationRequirement = DeserializeRequirement( t.validation_requirement );
                    target.Type = t.type;
                    target.ButtonName = t.button_name;
                    target.CssClasses = t.css_classes;
                    target.ValidationType = t.validation_type;
                    this.Targets.Add( target );
                }
                this.RuleNo = cf_rule.rule_id;
                
                this.RuleCriteria = new List<RuleCriterion>();
                foreach ( var cr in cf_rule.cf_rule_criterion.OrderBy( i => i.position ) )
                {
                    RuleCriterion ruleCriterion = new RuleCriterion();
                    ruleCriterion.ConditionalFieldId = cr.field_id;
                    ruleCriterion.Condition = cr.answer;
                    ruleCriterion.Operator = cr.@operator;
                    ruleCriterion.Type = cr.type;
                    this.RuleCriteria.Add( ruleCriterion );
                }

                if ( this.Targets.Count == 0 || this.RuleCriteria.Count == 0 )
                    return false;
            }
            return true;
        }

        private TargetValidationRequirement DeserializeRequirement( string requirement )
        {
            if ( !string.IsNullOrEmpty( requirement ) )
            {
                try
                {
                    TargetValidationRequirement targetRequirement = Newtonsoft.Json.JsonConvert.DeserializeObject<TargetValidationRequirement>( requirement );
                    return targetRequirement;
                }
                catch { }
            }
            return null;
        }

        public void CreateDataInDb( cf_forms form )
        {
            if ( _DB == null && form == null )
            {
                using ( _DB = new CymeTixEntities() )
                {
                    CreateRuleData( form );
                    _DB.SaveChanges();
                }
                _DB = null;
            }
            else
                CreateRuleData( form );
        }

        private void CreateRuleData( cf_forms form )
        {
            cf_rules cfRule = new cf_rules();
            cfRule.form_id = FormId;
            cfRule.category = 1;
            cfRule.num = this.Number;
            cfRule.criteria_expression = this.CriteriaExpression ;
            cfRule.is_disabled = this.IsDisabled;

            if ( this.RuleCriteria != null )
            {
                AddRuleCriterion( cfRule );

                if ( form == null )
                    _DB.cf_rules.Add( cfRule );
                else
                    form.cf_rules.Add( cfRule );
                
            }
        }

        private void AddRuleCriterion( cf_rules cf_rule )
        {
            cf_rule.@operator = CriteriaBool ?? "any";

            int i = 0;
            foreach ( RuleCriterion cr in RuleCriteria )
            {
                cf_rule_criterion cf_prereq = new cf_rule_criterion();
                cf_prereq.field_id = cr.ConditionalFieldId;
                cf_prereq.answer = cr.Condition;
                cf_prereq.@operator = cr.Operator;
                cf_prereq.position = i++;
                cf_prereq.type = cr.Type;
                cf_rule.cf_rule_criterion.Add( cf_prereq );
            }

            i = 0;
            if ( Targets != null )
            {
                foreach ( Target t in Targets )
                {
                    cf_rule_target cf_target = new cf_rule_target();
                    cf_target.action = t.Action;
                    cf_target.field_id = t.TargetFieldId;
                    cf_target.hidden_behavior = t.HiddenBehavior;
                    cf_target.validation_type = t.ValidationType;
                    cf_target.type = t.Type;
                    cf_target.button_name = t.ButtonName;
                    cf_target.css_classes = t.CssClasses;
                    cf_target.validation_requirement = t.ValidationRequirement  == null ? null : Newtonsoft.Json.JsonConvert.SerializeObject( t.ValidationRequirement );
                    cf_target.position = i++;
                    cf_rule.cf_rule_target.Add( cf_target );
                }
            }
        }
    }

    [DataContract( Name = "criterion", Namespace = "" )]
    public class RuleCriterion
    {
        /// <summary>
        /// ConditionalField Id
        /// </summary>
        [DataMember( Order = 0, Name = "referenceFieldId" )]
        public Int32 ConditionalFieldId { get; set; }

        /// <summary>
        /// Operator that compares field <see cref="ConditionalFieldId"/> value against condition, <see cref="Condition"/> value, that the target needs to meet.
        /// </summary>
        [DataMember( Order = 1, Name = "operator" )]
        public String Operator { get; set; }

        /// <summary>
        /// Condition that the target needs to meet (stored as a string).
        /// </summary>
        [DataMember( Order = 2, Name = "value" )]
        public String Condition { get; set; }

        /// <summary>
        /// Type of value
        /// </summary>
        [DataMember( Order = 3, Name = "type" )]
        public String Type { get; set; }

    }

    [Serializable]
    [DataContract( Name = "oldtarget", Namespace = "" )]
    public class OldTarget
    {

        /// <summary>
        /// Target id
        /// </summary>
        [DataMember( Order = 0, Name = "T" )]
        public Int32 T { get; set; }

        /// <summary>
        /// Action 
        /// </summary>
        [DataMember( Order = 1, Name = "A" )]
        public String A { get; set; }
    }

    [Serializable]
    [DataContract( Name = "target", Namespace = "" )]
    public class Target
    {
        /// <summary>
        /// Target id
        /// </summary>
        [DataMember( Order = 0, Name = "targetFieldId" )]
        public Int32 TargetFieldId { get; set; }

        /// <summary>
        /// Action 
        /// </summary>
        [DataMember( Order = 1, Name = "action" )]
        public String Action { get; set; }

        /// <summary>
        /// Represents the logic applied when a field is hidden
        /// </summary>
        [DataMember( Order = 2, Name = "hiddenBehavior" )]
        public HiddenFieldValidationType? HiddenBehavior { get; set; }

        /// <summary>
        /// Represents the type of validation applied to a dynamic field.
        /// </summary>
        [DataMember( Order = 3, Name = "validationType" )]
        public DynamicFieldValidationType? ValidationType { get; set; }

        /// <summary>
        /// Row type
        /// </summary>
        [DataMember( Order = 4, Name = "type" )]
        public String Type { get; set; }

        /// <summary>
        /// Constains the button name if the type is a button
        /// </summary>
        [DataMember( Order = 5, Name = "buttonName" )]
        public string ButtonName { get; set; }

        /// <summary>
        /// Requirements for the target when setting its type to dynamic
        /// </summary>
        [DataMember( Order = 6, Name = "validationRequirement" )]
        public TargetValidationRequirement ValidationRequirement { get; set; }

        [DataMember( Order = 7, Name = "CSSClasses" )]
        public string CssClasses { get; set; }

    }

    [DataContract( Name = "validationRequirement" )]
    public class TargetValidationRequirement
    {
        /// <summary>
        /// Minimum value for the field
        /// </summary>
        [DataMember( Order = 0, Name = "min" )]
        public string Min { get; set; }

        /// <summary>
        /// Maximum value for the field
        /// </summary>
        [DataMember( Order = 1, Name = "max" )]
        public string Max { get; set; }

        /// <summary>
        /// Regular expression defining the rule against which the user's field value will be evaluated.
        /// </summary>
        [DataMember( Order = 2, Name = "pattern" )]
        public string Pattern { get; set; }

        /// <summary>
        /// Maximum length for the field
        /// </summary>
        [DataMember( Order = 3, Name = "maxLength" )]
        public string MaxLength { get; set; }
    }
}
