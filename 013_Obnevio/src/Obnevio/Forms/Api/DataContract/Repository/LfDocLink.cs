/*
 * Holds the document-link data contract and a list that fills itself from the reader returned by
 * EntryLinkType.EnumAll, converting each item. The list only appends, so calling GetAllDataFromDb
 * twice adds every link type a second time.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.RepositoryAccess;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    [DataContract(Name = "lfdoclink", Namespace = "")]
    public class LfDocLinkDC : BaseModel
    {
        [DataMember(Name = "source")]
        public string Source { get; set; }
        [DataMember(Name = "target")]
        public string Target { get; set; }
        [DataMember(Name = "id")]
        public int ID { get; set; }
    }

    [CollectionDataContract(Name = "lfdocrels", ItemName = "lfdoclink", Namespace = "")]
    public class LfDocLinkDCList : List<LfDocLinkDC>
    {
        public void GetAllDataFromDb(ILFConvertorFactory factory, Obnevio.RepositoryAccess.Session s)
        {
            ObnevioObjectReader<IEntryLinkTypeInfo> documentTypeInfoReader = EntryLinkType.EnumAll(s);
            // A null selection means ID, Target and Source are all copied from each link type.
            var convertor = factory.CreateDocLinkConvertor(null);
            foreach (IEntryLinkTypeInfo documentInfo in documentTypeInfoReader)
            {
                this.Add(convertor.Convert(documentInfo));
            }
        }
    }
}
