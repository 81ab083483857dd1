/*
 * Abstract base for routing elements serialized as "routingObj", with ConnectionObject, FlowObject
 * and NonExecutableObjects registered as known types. The public create and update calls forward
 * to protected abstract hooks that subclasses implement. SerializeRoutingObject writes the
 * instance as JSON, and GetStepId picks an id by testing the concrete subclass.
 */
using Obnevio.Forms.CommonUtils;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Obnevio.Forms.EntityModels;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using System.IO;
using FormsModel.RoutingModels;
using System.Runtime.Serialization.Json;

namespace Obnevio.Forms.Routing
{
    [DataContract(Name = "routingObj", Namespace = "")]
    [KnownType(typeof(ConnectionObject))]
    [KnownType(typeof(FlowObject))]
    [KnownType(typeof(NonExecutableObjects))]
    public abstract class RoutingObject : BaseModel
    {
        #region Public Properties
        [DataMemberAttribute(Name = "processId", EmitDefaultValue = false)]
        public int ProcessId { get; set; }
        /// <summary>
        /// ProcessGuid and ProcessName have no DataMember attribute, so they are left out of
        /// serialized output.
        /// </summary>
        public Guid? ProcessGuid { get; set; }
        public string ProcessName { get; set; }
        [DataMemberAttribute(Name = "name", EmitDefaultValue = false)]
        public String Name { get; set; }
        #endregion

        #region Abstract Methods
        protected abstract void CreateDataInDb();
        public abstract object CreateDBObject();
        protected abstract void UpdateDataInDb(cf_bp_steps bpStep);
        #endregion

        #region Public Methods
        public virtual void CreateRoutingObjectInDb()
        {
            CreateDataInDb();
        }

        public virtual void UpdateRoutingObjectToDb(cf_bp_steps bpStep)
        {
            UpdateDataInDb(bpStep);
        }

        /// <summary>
        /// Performs certain validation checks related to connection object (apart from consistency rules of connection object)
        /// If no error it will return an empty string, otherwise it will return the error message.
        /// </summary>
        public virtual void Validate(List<RoutingValidationError> routingErrs, RoutingProcess process, ref List<SequenceFlow> seqFlowList, List<RoutingProcess> allProcesses)
        {
            return;
        }

        public virtual string SerializeRoutingObject()
        {
            // The serializer is typed on the base class, so the known-type list lets any of the
            // three registered subclasses be written. An unregistered subclass would make
            // WriteObject throw.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RoutingObject));
            MemoryStream stream1 = new MemoryStream();
            serializer.WriteObject(stream1, this);
                
            // Rewinds the stream after writing so the reader starts at the first byte instead of
            // at the end.
            stream1.Position = 0;
            StreamReader sr = new StreamReader(stream1);
            return sr.ReadToEnd();
        }

        public virtual int GetStepId()
        {
            if (this is ConnectionObject)
            {
                return ((ConnectionObject)this).StepId;
            }
            else if (this is FlowObject)
            {
                return ((FlowObject)this).StepId;
            }
            else if (this is NonExecutableObjects)
            {
                // NonExecutableObjects reports its ObjectId in place of a step id, and any other
                // subclass falls through to 0.
                return ((NonExecutableObjects)this).ObjectId;
            }
            // should never reach this point
            return 0;
        }
        #endregion
    }
}
