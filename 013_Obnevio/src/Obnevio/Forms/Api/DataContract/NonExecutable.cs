/*
 * Carries a non-executable process element, meaning its process and object ids plus its definition
 * and style JSON, between a database row and its serialized contract. Reading works the same way
 * as in Milestone: GetDataFromDb looks for a selected-element list, and GetAllDataFromDb copies
 * the columns. Writing looks up the owning process in a dictionary supplied by the caller. It also
 * stamps that process id into the definition JSON before storing it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Routing;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// NonExecutable model
    /// </summary>
    [DataContract(Name = "nonexecutable", Namespace = "")]
    public class NonExecutable : BaseModel
    {
        [DataMember(Order = 0, Name = "processId")]
        public int ProcessId { get; set; }
        [DataMember(Order = 1, Name = "objectId")]
        public int ObjectId { get; set; }
        [DataMember(Order = 2, Name = "definitionJson")]
        public string DefinitionJson { get; set; }
        [DataMember(Order = 3, Name = "styleJson")]
        public string StyleJson { get; set; }

        public NonExecutable()
        {
            // Starts with FormOptions as the parameter options; GetDataFromDb later reads the
            // options through a FieldDefinitionOptions cast.
            parameterOptions = new Obnevio.Forms.Api.Models.ParameterOptions.FormOptions();
        }

        public void GetDataFromDb(cf_bp_non_executables cf_e)
        {
            if (cf_e == null)
                return;

            if (HasParameterOptions)
            {
                var paramOptions = parameterOptions as Obnevio.Forms.Api.Models.ParameterOptions.FieldDefinitionOptions;
                if (paramOptions.ElementSelected != null)
                {
                    GetAllDataFromDb(cf_e, paramOptions.ElementSelected);
                    return;
                }
            }
            GetAllDataFromDb(cf_e, null);
        }

        public void GetAllDataFromDb(cf_bp_non_executables cf_e, string[] elementsSelected = null)
        {
            ProcessId = elementsSelected != null ?
                this.IsSelected(s => s.ProcessId, elementsSelected) ? cf_e.process_id : 0 : cf_e.process_id;
            ObjectId = elementsSelected != null ?
                this.IsSelected(s => s.ObjectId, elementsSelected) ? cf_e.object_id : 0 : cf_e.object_id;
            // Unselected JSON members become empty strings, whereas Milestone leaves its
            // unselected strings null.
            DefinitionJson = elementsSelected != null ?
                this.IsSelected(s => s.DefinitionJson, elementsSelected) ? cf_e.definition_json : "" : cf_e.definition_json;
            StyleJson = elementsSelected != null ?
                this.IsSelected(s => s.StyleJson, elementsSelected) ? cf_e.style_json : "" : cf_e.style_json;
        }

        public void WriteDataToDb(cf_bp_non_executables cf_e, Dictionary<int?, cf_bp_processes> ProcCollection, bool cascade = false)
        {
            // The owning process must already be in ProcCollection under ProcessId, or the
            // dictionary indexer throws KeyNotFoundException.
            cf_e.cf_bp_processes = ProcCollection[ProcessId];
            // process_id is read from the looked-up process entity, so the id always matches the
            // navigation property just set.
            cf_e.process_id = cf_e.cf_bp_processes.process_id;
            cf_e.object_id = ObjectId;
            // The stored definition is rewritten so that its embedded process id equals this
            // model's ProcessId.
            cf_e.definition_json = AddProcessIdToDefJson(DefinitionJson);
            cf_e.style_json = StyleJson;
        }

        //modify the definition json to include the parent process id
        private string AddProcessIdToDefJson(string defJson)
        {
            // Round-trips the JSON through the Artifact type: it deserializes, overwrites
            // ProcessId and serializes again.
            DataContractJsonSerialization dcjs = new DataContractJsonSerialization();
            Artifact art = (Artifact)dcjs.DeserializeObject(typeof(Artifact), defJson);
            art.ProcessId = ProcessId;
            return dcjs.SerializeObject(typeof(Artifact), art);
        }
    }

    /// <summary>
    /// Serializes as a "nonexecutable" element that wraps "nonexecutable" items.
    /// </summary>
    [CollectionDataContract(Name = "nonexecutable", ItemName = "nonexecutable", Namespace = "")]
    [KnownType(typeof(NonExecutable))]
    public class NonExecutableList : List<NonExecutable>
    {
    }
}
