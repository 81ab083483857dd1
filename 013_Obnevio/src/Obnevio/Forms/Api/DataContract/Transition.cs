/*
 * Converts a business process transition between its cf_bp_transitions row and its serialized
 * contract form. GetDataFromDb picks either a full copy or one limited to the names selected in
 * FieldDefinitionOptions, then hands off to GetAllDataFromDb, which copies each column or a
 * placeholder. WriteDataToDb needs the caller's map of processes keyed by process id, so it can
 * attach the row to its process entity before copying the other values.
 */
using Obnevio.Forms.EntityModels;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.Api.Models.ParameterOptions;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Define the relation between source step, target step and the submit status
    /// </summary>
    [DataContract(Name = "transition", Namespace = "")]
    public class Transition : BaseModel
    {
        /// <summary>
        /// Process ID
        /// </summary>
        [DataMember(Name = "processid", Order = 0)]
        public int ProcessId { get; set; }

        /// <summary>
        /// Source step ID
        /// </summary>
        [DataMember(Name = "sourceStepId", Order = 1)]
        public int SourceStepId { get; set; }

        /// <summary>
        /// Target step ID
        /// </summary>
        [DataMember(Name = "targetStepId", Order = 2)]
        public int TargerStepId { get; set; }

        /// <summary>
        /// Transition name
        /// </summary>
        [DataMember(Name = "name", Order = 3)]
        public string? Name { get; set; }

        /// <summary>
        /// Default transition
        /// </summary>
        [DataMember(Name = "isDefault", Order = 4)]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Definition Json string
        /// </summary>
        [DataMember(Name = "definitionJson", Order = 5)]
        public string? DefinitionJson { get; set; }

        /// <summary>
        /// Style json string
        /// </summary>
        [DataMember(Name = "styleJson", Order = 6)]
        public string? StyleJson { get; set; }

        /// <summary>
        /// Transition order
        /// </summary>
        [DataMember(Name = "priority", Order = 7)]
        public int Priority { get; set; }

        #region Function to do conversion between DB object and client object

        /// <summary>
        /// Get Transition information From Database
        /// </summary>
        public void GetDataFromDb(cf_bp_transitions cf_trans)
        {
            // There is no null check on the row here, so a null row reaches GetAllDataFromDb and
            // throws on its first column read.
            if (HasParameterOptions)
            {
                // A parameter options object of another type makes this cast yield null, and
                // reading ElementSelected then throws.
                FieldDefinitionOptions defOption = (this.parameterOptions as FieldDefinitionOptions)!;

                if (defOption.ElementSelected != null)
                {
                    GetAllDataFromDb(cf_trans, defOption.ElementSelected);
                    return;
                }
            }

            GetAllDataFromDb(cf_trans);
        }

        public void GetAllDataFromDb(cf_bp_transitions cf_trans, string[]? elementsSelected = null)
        {
            // Unselected fields fall back to 0, null or false. Example: with only Name and
            // Priority counted as selected, the result holds the row's name and priority, zero
            // ids, IsDefault false and null JSON strings.
            this.ProcessId = elementsSelected != null ? (this.IsSelected<Transition, int>(f => f.ProcessId, elementsSelected) ? cf_trans.process_id : 0) : cf_trans.process_id;
            this.SourceStepId = elementsSelected != null ? (this.IsSelected<Transition, int>(f => f.SourceStepId, elementsSelected) ? cf_trans.source_step_id : 0) : cf_trans.source_step_id;
            this.TargerStepId = elementsSelected != null ? (this.IsSelected<Transition, int>(f => f.TargerStepId, elementsSelected) ? cf_trans.target_step_id : 0) : cf_trans.target_step_id;
            this.Name = elementsSelected != null ? (this.IsSelected<Transition, string?>(f => f.Name, elementsSelected) ? cf_trans.name : null) : cf_trans.name;
            // Only a stored 1 counts as default.
            this.IsDefault = elementsSelected != null ? (this.IsSelected<Transition, bool>(f => f.IsDefault, elementsSelected) ? cf_trans.is_default == 1 : false) : cf_trans.is_default == 1;
            this.DefinitionJson = elementsSelected != null ? (this.IsSelected<Transition, string?>(f => f.DefinitionJson, elementsSelected) ? cf_trans.definition_json : null) : cf_trans.definition_json;
            this.StyleJson = elementsSelected != null ? (this.IsSelected<Transition, string?>(f => f.StyleJson, elementsSelected) ? cf_trans.style_json : null) : cf_trans.style_json;
            this.Priority = elementsSelected != null ? (this.IsSelected<Transition, int>(f => f.Priority, elementsSelected) ? cf_trans.priority : 0) : cf_trans.priority;
        }

        public void WriteDataToDb(cf_bp_transitions cf_trans, Dictionary<int?, cf_bp_processes> ProcCollection)
        {
            // The indexer throws KeyNotFoundException when ProcessId is not a key; the int key
            // converts to int? for the lookup.
            cf_trans.cf_bp_processes = ProcCollection[this.ProcessId];
            // process_id is read from the attached entity rather than from ProcessId, so the
            // column always agrees with the navigation just set.
            cf_trans.process_id = cf_trans.cf_bp_processes.process_id;
            cf_trans.source_step_id = this.SourceStepId;
            cf_trans.target_step_id = this.TargerStepId;
            cf_trans.name = this.Name;
            // The default flag is stored as a short, 1 or 0, matching the read on the way in.
            cf_trans.is_default = this.IsDefault ? (short)1 : (short)0;
            cf_trans.definition_json = this.DefinitionJson;
            cf_trans.style_json = this.StyleJson;
            cf_trans.priority = this.Priority;
        }
        #endregion
    }
}
