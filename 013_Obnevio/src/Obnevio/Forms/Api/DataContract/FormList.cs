using Obnevio.Forms.Api.DataContract;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Represents list of <see cref="Form"/>.
    /// </summary>
    [CollectionDataContract( Name = "form", ItemName = "form", Namespace = "" )]
    [KnownType( typeof( Form ) )]
    public class FormList: System.Collections.Generic.List<Form>
    {
    }
}
