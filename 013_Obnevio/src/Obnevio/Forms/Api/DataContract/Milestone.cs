/*
 * Maps a milestone between its database row and a data contract whose members serialize under
 * lowercase names. GetDataFromDb checks the parameter options for a selected-element list and
 * passes it to GetAllDataFromDb. GetAllDataFromDb copies each column and blanks any selectable
 * member that the selection leaves out. WriteDataToDb copies the values back onto an existing row,
 * and MilestoneList lets a group of milestones serialize as one named collection.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Name = "milestone", Namespace = "")]
    public class Milestone : BaseModel
    {
        [DataMember(Order = 0, Name = "milestoneId")]
        public int MilestoneId { get; set; }
        [DataMember(Order = 1, Name = "processId")]
        public int ProcessId { get; set; }
        [DataMember(Order = 2, Name = "isDeleted")]
        public bool IsDeleted { get; set; }
        [DataMember(Order = 3, Name = "name")]
        public string Name { get; set; }
        [DataMember(Order = 4, Name = "backgroundColor")]
        public string BackgroundColor { get; set; }
        [DataMember(Order = 5, Name = "endsAt")]
        public int EndsAt { get; set; }

        /// <summary>
        /// Order of the milestone itself in process. Processes has its own milestones arrangement.
        /// </summary>
        public int Order { get; set; }

        public Milestone()
        {
        }

        public void GetDataFromDb(cf_bp_milestones milestone)
        {
            if (milestone == null)
                return;

            // When the options carry an element selection, only the selected members are filled.
            // Otherwise every member is copied.
            if (HasParameterOptions)
            {
                var paramOptions = parameterOptions as Obnevio.Forms.Api.Models.ParameterOptions.FieldDefinitionOptions;
                if (paramOptions.ElementSelected != null)
                {
                    GetAllDataFromDb(milestone, paramOptions.ElementSelected);
                    return;
                }
            }
            GetAllDataFromDb(milestone, null);
        }

        public void GetAllDataFromDb(cf_bp_milestones cf_ms, string[] elementsSelected = null)
        {
            // Each selectable member uses the same rule. With no selection the column is copied.
            // With a selection the column is copied only when IsSelected accepts the property;
            // otherwise the type default (0, false or null) is used.
            MilestoneId = elementsSelected != null ?
                this.IsSelected(s => s.MilestoneId, elementsSelected) ? cf_ms.milestone_id : 0 : cf_ms.milestone_id;
            ProcessId = elementsSelected != null ?
                this.IsSelected(s => s.ProcessId, elementsSelected) ? cf_ms.process_id : 0 : cf_ms.process_id;
            // is_deleted is a numeric flag, and only the value 1 maps to true.
            IsDeleted = elementsSelected != null ?
                this.IsSelected(s => s.IsDeleted, elementsSelected) ? (cf_ms.is_deleted == 1 ? true : false) : false
                : (cf_ms.is_deleted == 1 ? true : false);
            Name = elementsSelected != null ?
                this.IsSelected(s => s.Name, elementsSelected) ? cf_ms.name : null : cf_ms.name;
            BackgroundColor = elementsSelected != null ?
                this.IsSelected(s => s.BackgroundColor, elementsSelected) ? cf_ms.bg_color : null : cf_ms.bg_color;
            // Order and EndsAt ignore the selection and are always copied.
            Order = cf_ms.m_order;
            EndsAt = cf_ms.ends_at;
        }

        public void WriteDataToDb(cf_bp_milestones cf_ms)
        {
            // Writes every member except ProcessId onto the row, with IsDeleted stored as 1 or 0.
            cf_ms.milestone_id = MilestoneId;
            cf_ms.is_deleted = IsDeleted ? (short)1 : (short)0;
            cf_ms.name = Name;
            cf_ms.bg_color = BackgroundColor;
            cf_ms.m_order = Order;
            cf_ms.ends_at = EndsAt;
        }
    }

    /// <summary>
    /// Serializes as a "milestones" element that wraps "milestone" items.
    /// </summary>
    [CollectionDataContract(Name = "milestones", ItemName = "milestone", Namespace = "")]
    [KnownType(typeof(Milestone))]
    public class MilestoneList : List<Milestone>
    {
    }
}
