/*
 * An XML collection named forms, with each entry written as a form element. In JSON it is a plain
 * array.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [CollectionDataContract(Name = "forms", ItemName = "form", Namespace = "")]
    public class FormDCList : List<FormDC>
    {
    }
}
