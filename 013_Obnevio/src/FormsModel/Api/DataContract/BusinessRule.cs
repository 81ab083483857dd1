/*
 * Defines the serialized business rule contract and its list wrapper, and fills a rule from a
 * business_rule row. The id overload opens its own entity context, looks the row up and hands it
 * to the row overload. That overload copies every column, or only the fields a selection array
 * picks, resetting the rest.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.EntityModels;
using System.Linq;
using System.Runtime.Serialization;

namespace FormsModel.Api.DataContract
{
    [CollectionDataContract(Name="businessRules", ItemName="businessRule", Namespace="")]
    [KnownType(typeof(BusinessRule))]
    public class BusinessRuleList : System.Collections.Generic.List<BusinessRule>
    {
    }

    [DataContract(Name = "businessRule", Namespace = "")]
    public class BusinessRule : BaseModel
    {
        [DataMember(Order = 0, Name = "id")]
        public int Id { get; set; }

        [DataMember(Order = 1, Name = "teamId")]
        public int? TeamId { get; set; }

        [DataMember(Order = 2, Name = "label")]
        public string Label { get; set; }
        
        [DataMember(Order = 3, Name = "script")]
        public string Script { get; set; }

        public BusinessRule()
        {
        }

        public bool GetDataFromDB(int ruleId)
        {
            // The new context is kept in the inherited _DB field but disposed when the using block
            // ends.
            _DB = new CymeTixEntities();
            using (_DB)
            {
                // FirstOrDefault yields null when no row has that id, and the row overload then
                // returns false without touching the properties.
                return GetDataFromDB(_DB.business_rule.FirstOrDefault(br => br.id == ruleId));
            }
        }

        public bool GetDataFromDB(business_rule rule, string[] elementsSelected = null)
        {
            if (rule == null)
            {
                return false;
            }

            // With a selection array, unselected fields are reset: ints to 0 and strings to null.
            // For example, selecting only Label on a row with id 7 leaves Id at 0.
            Id = elementsSelected is not null ? (this.IsSelected(f => f.Id, elementsSelected) ? rule.id : 0) : rule.id;
            TeamId = elementsSelected is not null ? (this.IsSelected(f => f.TeamId, elementsSelected) ? rule.team_id : 0) : rule.team_id;
            Label = elementsSelected is not null ? (this.IsSelected(f => f.Label, elementsSelected) ? rule.label : null) : rule.label;
            Script = elementsSelected is not null ? (this.IsSelected(f => f.Script, elementsSelected) ? rule.script : null) : rule.script;
            
            return true;
        }
    }
}
