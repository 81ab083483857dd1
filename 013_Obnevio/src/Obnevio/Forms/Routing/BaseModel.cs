using System.Runtime.Serialization;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Base of the routing model: the API data contracts' BaseModel, whose entity context the routing classes share.
    /// </summary>
    [DataContract(Namespace = "")]
    public class BaseModel : Obnevio.Forms.Api.DataContract.BaseModel
    {
        public BaseModel()
        {
        }

        public BaseModel(IEntityContext appContext) : base(appContext)
        {
        }
    }
}
