/*
 * Serves as the base for API data contracts, holding an entity context, an application context and
 * optional query parameter options. None of these are DataMembers, so they stay out of data
 * contract output.
 */
using Newtonsoft.Json;
using Obnevio.Forms.EntityModels;
using System.Runtime.Serialization;
using System.Collections.Specialized;
using System.Data.SqlClient;
using System.Web;
using WebCommonCtrls;

namespace Obnevio.Forms.Api.DataContract
{
    [DataContract(Namespace = "")]
    public class BaseModel
    {
        public BaseModel()
        {
        }

        public BaseModel(IEntityContext appContext)
        {
            _AppContext = appContext;
        }

        public IFormsEntities _DB { get; set; }

        public IEntityContext _AppContext { get; set; }

        public IParameterOptions parameterOptions { get; set; }

        public bool HasParameterOptions { get; set; }

        public void HandleQueryParameterCollection(NameValueCollection queryParameterCollection)
        {
            // Collections with zero or one key are ignored; otherwise parameterOptions must
            // already be assigned.
            if (queryParameterCollection != null && queryParameterCollection.HasKeys() && queryParameterCollection.Keys.Count > 1)
            {
                parameterOptions.ProcessOptions(queryParameterCollection);
                HasParameterOptions = true;
            }
        }

        public string GenerateJsonData()
        {
            // Passing the runtime type serializes a derived class with its own contract.
            return new DataContractJsonSerialization().SerializeObject(GetType(), this);
        }
    }
}
