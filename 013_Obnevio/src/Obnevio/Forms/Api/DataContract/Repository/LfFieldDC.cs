/*
 * Holds the field data contract and a list that converts every item from the reader returned by
 * Field.EnumAll, using a converter built from the caller's selection list and display-name
 * overrides. The list only appends, so a second call adds the fields again.
 */
using Obnevio.Forms.CommonUtils;
using Obnevio.RepositoryAccess;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web.Security;

namespace Obnevio.Forms.Api.DataContract.Repository
{
    [DataContract(Name = "lffield", Namespace = "")]
    public class LfFieldDC : BaseModel
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public int ID { get; set; }

        [DataMember(Name = "hasEdit")]
        public bool HasEdit { get; set; }

        /// <summary>
        /// Because EmitDefaultValue is false, a Required of false is left out of the serialized
        /// output instead of being written.
        /// </summary>
        [DataMember(Name = "required", EmitDefaultValue = false)]
        public bool Required { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }
    }

    [CollectionDataContract(Name = "lffields", ItemName = "lffield", Namespace = "")]
    public class LfFieldDCList : List<LfFieldDC>
    {
        public void GetAllDataFromDb(ILFConvertorFactory factory, Obnevio.RepositoryAccess.Session s, string[] elementsSelected, ConcurrentDictionary<int, string> fieldDisplayNameDic)
        {
            ObnevioObjectReader<IFieldInfo> fieldInfoReader = Obnevio.RepositoryAccess.Field.EnumAll(s);
            var convertor = factory.CreateFieldConvertor(elementsSelected, s);
            // The dictionary is set before the loop so that the first conversion already sees the
            // overrides.
            convertor.SetDisplayNameDic(fieldDisplayNameDic);
            foreach (IFieldInfo field in fieldInfoReader)
            {
                this.Add(convertor.Convert(field));
            }
        }
    }
}
