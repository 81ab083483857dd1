/*
 * Converts a swimming lane between its database row and its serialized contract form.
 * GetDataFromDb is the entry point: it reads the field selection from the FieldDefinitionOptions
 * held in the inherited parameterOptions and passes it to GetAllDataFromDb. GetAllDataFromDb
 * copies each column, or a placeholder for a field that is not selected. WriteDataToDb copies the
 * contract values back onto a row; process_id is not among the columns it sets, so the row keeps
 * whatever value it already holds.
 */
using Obnevio.Forms.Api.InternalObject;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.Models.ParameterOptions;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Define the swimming lane metadata
    /// </summary>
    [DataContract(Name = "swimmingLane", Namespace = "")]
    public class SwimmingLane : BaseModel
    {
        /// <summary>
        /// Swimming lane ID
        /// </summary>
        [DataMember(Name = "swimmingLaneId", Order = 0)]
        public int SwimmingLaneId { get; set; }

        /// <summary>
        /// Process ID
        /// </summary>
        [DataMember(Name = "processId", Order = 1)]
        public int ProcessId { get; set; }

        [DataMember(Name = "isDeleted", Order = 2)]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Lane name
        /// </summary>
        [DataMember(Name = "name", Order = 3)]
        public string? Name { get; set; }

        /// <summary>
        /// Lane order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Color as HEX value
        /// </summary>
        [DataMember(Name = "backgroundColor", Order = 4)]
        public string? BackgroundColor { get; set; }

        /// <summary>
        /// Configuration Json string
        /// </summary>
        [DataMember(Name = "configJson", Order = 5)]
        public string? ConfigJson { get; set; }

        /// <summary>
        /// The step this ends at (set if the lane is the last lane for a graph).
        /// </summary>
        [DataMember(Name = "endsAt", Order = 6)]
        public int EndsAt { get; set; }
   

        /// <summary>
        /// Get Lane Information From Database
        /// </summary>
        public void GetDataFromDb(cf_bp_swimming_lanes swimmingLane)
        {
            // A null row leaves every property at its current value.
            if (swimmingLane == null)
            {
                return;
            }

            if (HasParameterOptions)
            {
                // When options are present they must be FieldDefinitionOptions; any other type
                // makes the cast yield null, and the next line throws.
                FieldDefinitionOptions defOption = (this.parameterOptions as FieldDefinitionOptions)!;

                if (defOption.ElementSelected != null)
                {
                    GetAllDataFromDb(swimmingLane, defOption.ElementSelected);
                    return;
                }
            }

            // Having no options, or no selection, means every column is copied.
            GetAllDataFromDb(swimmingLane);
        }
        
        public void GetAllDataFromDb(cf_bp_swimming_lanes cf_sl, string[]? elementsSelected = null)
        {
            // IsSelected, from the base model, tests this property against the selected names.
            // Worked case: if only Name counts as selected, the result holds the row's name and
            // Order, with both ids 0, IsDeleted false, color and config null, and EndsAt -1.
            this.SwimmingLaneId = elementsSelected != null ? (this.IsSelected<SwimmingLane, int>(f => f.SwimmingLaneId, elementsSelected) ? cf_sl.swimming_lane_id : 0) : cf_sl.swimming_lane_id;
            this.ProcessId = elementsSelected != null ? (this.IsSelected<SwimmingLane, int>(f => f.ProcessId, elementsSelected) ? cf_sl.process_id : 0) : cf_sl.process_id;
            // Only a stored 1 reads as deleted; any other value gives false.
            this.IsDeleted = elementsSelected != null ? (this.IsSelected<SwimmingLane, bool>(f => f.IsDeleted, elementsSelected) ? cf_sl.is_deleted == 1 : false) : cf_sl.is_deleted == 1;
            this.Name = elementsSelected != null ? (this.IsSelected<SwimmingLane, string?>(f => f.Name, elementsSelected) ? cf_sl.name : null) : cf_sl.name;
            this.BackgroundColor = elementsSelected != null ? (this.IsSelected<SwimmingLane, string?>(f => f.BackgroundColor, elementsSelected) ? cf_sl.bg_color : null) : cf_sl.bg_color;
            // Order is copied whatever the selection, and because it has no DataMember attribute
            // the data-contract serializer leaves it out.
            this.Order = cf_sl.s_order;
            this.ConfigJson = elementsSelected != null ? (this.IsSelected<SwimmingLane, string?>(f => f.ConfigJson, elementsSelected) ? cf_sl.config_json : null) : cf_sl.config_json;
            this.EndsAt = elementsSelected != null ? (this.IsSelected<SwimmingLane, int>(f => f.EndsAt, elementsSelected) ? cf_sl.ends_at : -1) : cf_sl.ends_at;
        }

        public void WriteDataToDb(cf_bp_swimming_lanes cf_sl)
        {
            cf_sl.swimming_lane_id = this.SwimmingLaneId;
            // Deletion is stored as a short: 1 for true, 0 for false.
            cf_sl.is_deleted = this.IsDeleted ? (short)1 : (short)0;
            cf_sl.name = this.Name;
            cf_sl.bg_color = this.BackgroundColor;
            cf_sl.config_json = this.ConfigJson;
            cf_sl.s_order = this.Order;
            cf_sl.ends_at = this.EndsAt;
        }
    }

}
