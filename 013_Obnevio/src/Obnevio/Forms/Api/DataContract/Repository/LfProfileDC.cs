/*
 * Data contracts for repository connection profiles and for the data the API reads from a
 * repository. GlobalLfProfileDC and LfProfileDC carry connection details, the response type wraps
 * global profiles with a total count, and LfProfileDC derives its parent id from ProcessID or
 * SchedulingID according to ParentType. The other list classes fill themselves from a Server or
 * Session: repositories and servers by enumeration, templates through a factory-made convertor,
 * and volumes filtered by the session's Create right. LfProfileEverythingDC gathers volumes,
 * templates, document relations and fields for one profile.
 */
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Runtime.Serialization;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.EntityModels;
using Obnevio.RepositoryAccess;
namespace Obnevio.Forms.Api.DataContract.Repository
{
    [DataContract(Name = "globalLfProfiles", Namespace = "")]
    public class GlobalLfProfileDCList : List<GlobalLfProfileDC>
    {
    }

    [DataContract(Name = "globalLfProfile", Namespace = "")]
    public class GlobalLfProfileDC
    {
        [DataMember(Name = "id")]
        public int ProfileId { get; set; }

        [DataMember(Name = "profileName")]
        public string Name { get; set; }

        /// <summary>
        /// This is a public field, not a property; DataContractSerializer still serializes it
        /// because of the DataMember attribute.
        /// </summary>
        [DataMember(Name = "password")]
        public string Password;

        [DataMember(Name = "server")]
        public string Server { get; set; }

        [DataMember(Name = "repository")]
        public string Repository { get; set; }

        [DataMember(Name = "username")]
        public string UserName { get; set; }

        [DataMember(Name = "errorMsg")]
        public string ErrorMsg { get; set; }

        /// <summary>
        /// DataContractSerializer runs no field initializers or constructors during
        /// deserialization, so a missing element leaves Ssl and BpCount at their type defaults,
        /// which match the initial values given here.
        /// </summary>
        [DataMember(Name = "ssl")]
        public bool Ssl = false;

        [DataMember(Name = "bpCount")]
        public int BpCount = 0;
    }

    /// <summary>
    /// Use for returning getLfGlobalProfileList response
    /// </summary>
    [DataContract(Name = "globalLfProfilesResponse", Namespace = "")]
    public class GlobalLfProfileDCListResponse
    {
            /// <summary>
            /// Nullable, so the count can be null independently of RepositoryList.
            /// </summary>
            [DataMember(Name = "totalCount")]
            public int? TotalCount { get; set; }

            [DataMember(Name = "repositoryList")]
            public GlobalLfProfileDCList RepositoryList { get; set; }
    }

    [CollectionDataContract(Name = "globalLfProfileSecurityList", ItemName = "globalLfProfileSecurityList", Namespace = "")]
    public class GlobalLfProfileSecurityDCList : List<GlobalLfProfileSecurityDC>
    {
    }

    [DataContract(Name = "lfprofile", Namespace = "")]
    public class LfProfileDC
    {
        [DataMember(Name = "id")]
        public int? ID { get; set; }

        [DataMember(Name = "password")]
        public string Password;

        [DataMember(Name = "errorMsg")]
        public string errMsg { get; set; }

        /// <summary>
        /// A nullable value that starts as null, unlike GlobalLfProfileDC.Ssl, so an unset value
        /// stays distinct from false.
        /// </summary>
        [DataMember(Name = "ssl")]
        public bool? Ssl = null;

        [DataMember(Name = "processId")]
        public int? ProcessID { get; set; }

        [DataMember(Name = "schedulingId")]
        public int? SchedulingID { get; set; }

        [DataMember(Name = "profileName")]
        public string Name { get; set; }

        [DataMember(Name = "server")]
        public string Server { get; set; }

        [DataMember(Name = "repository")]
        public string Repository { get; set; }

        [DataMember(Name = "username")]
        public string UserName { get; set; }

        /// <summary>
        /// The initializer applies only to instances made with new; a deserialized instance that
        /// lacks the element also ends up false, as the bool default.
        /// </summary>
        [DataMember(Name = "isSelected")]
        public bool IsSelected { get; set; } = false;

        [DataMember(Name = "type")]
        public LfProfileType Type { get; set; }

        /// <summary>
        /// The setter is private, so code outside the class can change this value only through
        /// deserialization.
        /// </summary>
        [DataMember(Name = "parentType")]
        public LfProfileParentType ParentType { get; private set; }

        /// <summary>
        /// Process returns ProcessID, ScheduledReport returns SchedulingID, and any other value
        /// returns null; for example, ParentType Process with ProcessID 12 and SchedulingID 5 gives
        /// 12. Without a DataMember attribute it is not serialized.
        /// </summary>
        public int? ParentId
        {
            get
            {
                switch (ParentType)
                {
                    case LfProfileParentType.Process:
                        return ProcessID;
                    case LfProfileParentType.ScheduledReport:
                        return SchedulingID;
                    default:
                        return null;
                }
            }
            private set { }
        }
    }

    [DataContract(Name = "lfprofiles", Namespace = "")]
    public class LfProfileDCList : List<LfProfileDC>
    {
    }

    [DataContract(Name = "evenythingFromProfile", Namespace = "")]
    public class LfProfileEverythingDC
    {
        [DataMember(Name = "volume")]
        public LfVolumeDCList VolumeList { get; set; }

        [DataMember(Name = "template")]
        public LfTemplateDCList TemplateList { get; set; }

        [DataMember(Name = "docRelation")]
        public LfDocLinkDCList DocRelationList { get; set; }

        [DataMember(Name = "allFields")]
        public LfFieldDCList AllFieldList { get; set; }

        [DataMember(Name = "serverVersion")]
        public string ServerVersion { get; set; }

        /// <summary>
        /// All four lists start as empty instances so callers can add to them directly;
        /// ServerVersion stays null.
        /// </summary>
        public LfProfileEverythingDC()
        {
            VolumeList = new LfVolumeDCList();
            TemplateList = new LfTemplateDCList();
            DocRelationList = new LfDocLinkDCList();
            AllFieldList = new LfFieldDCList();

        }
    }

    [DataContract(Name = "lfrepository", Namespace = "")]
    public class LfRepositoryDC : BaseModel
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Follows the same selection rule as LfFolderDC: the name is copied unless a selection is
        /// given that excludes it, in which case it becomes "".
        /// </summary>
        public void GetAllDataFromDb(RepositoryRegistration rr, string[] elementsSelected = null)
        {
            Name = elementsSelected != null ? PropertyHelper.IsSelected<LfRepositoryDC, string>(this, f => f.Name, elementsSelected) ? rr.Name : "" : rr.Name;
        }

    }

    [CollectionDataContract(Name = "lfrepositories", ItemName = "lfrepository", Namespace = "")]
    public class LfRepositoryDCList : List<LfRepositoryDC>
    {
        /// <summary>
        /// Adds one entry for each repository that GetRepositories returns, in that order, and
        /// fills each with no selection, so its name is always copied.
        /// </summary>
        public void GetAllDataFromDb(Obnevio.RepositoryAccess.Server s)
        {
            foreach (RepositoryRegistration rr in s.GetRepositories())
            {
                LfRepositoryDC dc = new LfRepositoryDC();
                dc.GetAllDataFromDb(rr);
                Add(dc);
            }
        }
    }

    [DataContract(Name = "lfserver", Namespace = "")]
    public class LfServerDC : BaseModel
    {

        [DataMember(Name = "name")]
        public string Name { get; set; }

        public void GetAllDataFromDb(Obnevio.RepositoryAccess.Server s, string[] elementsSelected = null)
        {
            Name = elementsSelected != null ? PropertyHelper.IsSelected<LfServerDC, string>(this, e => e.Name, elementsSelected) ? s.Name : "" : s.Name;
        }
    }

    [CollectionDataContract(Name = "reposervers", ItemName = "reposerver", Namespace = "")]
    public class LfServerDCList : List<LfServerDC>
    {
        /// <summary>
        /// Enumerates every server from Server.GetAllServers and copies each name with no selection
        /// filter.
        /// </summary>
        public void GetAllDataFromDb()
        {
            foreach (Obnevio.RepositoryAccess.Server sInfo in Obnevio.RepositoryAccess.Server.GetAllServers())
            {
                LfServerDC dc = new LfServerDC();
                dc.GetAllDataFromDb(sInfo);
                Add(dc);
            }
        }
    }

    [DataContract(Name = "lftemplate", Namespace = "")]
    public class LfTemplateDC
    {
        // simple templates don't have many subproperties but complex 
        // templates have additonal data.
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public int ID { get; set; }

        [DataMember(Name = "fields")]
        public LfFieldDCList Fields { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }
    }

    [CollectionDataContract(Name = "lftemplates", ItemName = "lftemplate", Namespace = "")]
    public class LfTemplateDCList : List<LfTemplateDC>
    {
        /// <summary>
        /// Enumerates every template in the session and converts each one with a convertor made by
        /// the factory. The selection and both display-name dictionaries are handed to the
        /// convertor once, before the loop, so they are in place for every Convert call.
        /// </summary>
        public void GetAllDataFromDb(ILFConvertorFactory factory, Session s, string[] elementsSelected, ConcurrentDictionary<int, string> templateDisplayNameDic, ConcurrentDictionary<int, string> fieldDisplayNameDic)
        {
            TemplateInfoReader templateInfos = Template.EnumAll(s);

            LfTemplateConvertor convertor = factory.CreateTemplateConvertor(elementsSelected, s, false);
            convertor.SetFieldDisplayNameDic(fieldDisplayNameDic);
            convertor.SetTemplateDisplayNameDic(templateDisplayNameDic);

            // convert all the template to LfTemplateDCList

            foreach (ITemplateInfo templateInfo in templateInfos)
            {
                Add(convertor.Convert(templateInfo));
            }
               
        }
    }

    [DataContract(Name = "lfvolume", Namespace = "")]
    public class LfVolumeDC
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "id")]
        public int ID { get; set; }

    }

    [CollectionDataContract(Name = "lfvolumes", ItemName = "lfvolume", Namespace = "")]
    public class LfVolumeDCList : List<LfVolumeDC>
    {
        /// <summary>
        /// Enumerates logical volumes only and keeps a volume only when the session's effective
        /// rights on it include Create, so volumes without that right never appear in the list.
        /// </summary>
        public void GetAllDataFromDb(ILFConvertorFactory factory, Session s)
        {
            VolumeInfoReader volumes = Volume.EnumAll(VolumeReaderOptions.LogicalVolumesOnly, s);
            LfVolumnConvertor convertor = factory.CreateVolumnConvertor(null);
            foreach (VolumeInfo volume in volumes)
            {
                // HasFlag is true whenever Create is among the rights, whatever other rights are
                // also set.
                if(volume.GetEffectiveRights().HasFlag(VolumeRights.Create))
                {
                    Add(convertor.Convert(volume));
                }
            }
        }

    }
}
