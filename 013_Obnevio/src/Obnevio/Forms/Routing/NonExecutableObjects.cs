using System;
using System.Runtime.Serialization;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// non executable objects on BP surface, which are not executable steps
    /// DataContract attribute is required for each derived class. It is used by DataContractSerializer
    /// </summary>
    [KnownType(typeof(Artifact))]
    [DataContract(Name = "nonExecutableObj", Namespace = "")]
    public abstract class NonExecutableObjects : RoutingObject
    {
        /// <summary>
        /// Gets or sets object ID
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int ObjectId { get; set; }

        /// <summary>
        /// Gets or sets GUID ID
        /// </summary>
        [DataMember(Name = "gid", EmitDefaultValue = false)]
        public Guid? ObjectGuid { get; set; }

        /// <summary>
        /// Gets or sets style option for the object.
        /// </summary>
        [DataMember(Name = "style", EmitDefaultValue = false)]
        public string ObjectStyleOption { get; set; }

        /// <summary>
        /// Create NonExecutableObjects in Forms DataBase
        /// </summary>
        protected override void CreateDataInDb()
        {
            cf_bp_non_executables objectEntity = this.CreateDBObject() as cf_bp_non_executables;
            objectEntity.EnsureNotNull();
            objectEntity.Add(_AppContext);
        }

        /// <summary>
        /// Derived from DaoBase
        /// Creates Forms Entity 
        /// </summary>
        /// <returns>Derived Forms Entity</returns>
        public override object CreateDBObject()
        {
            cf_bp_non_executables result = new cf_bp_non_executables
            {
                process_id = ProcessId,
                object_id = ObjectId,
                style_json = ObjectStyleOption
            };

            ObjectStyleOption = null;
            result.definition_json = SerializeRoutingObject();
            return result;
        }

        /// <summary>
        /// Non-executable objects are not updated in the database.
        /// </summary>
        /// <param name="existingObject">Database object for this type stored in SQL database.</param>
        protected override void UpdateDataInDb(cf_bp_steps existingObject)
        {
        }                                  
    }
}
