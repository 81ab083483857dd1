/*
 * Builds the viewer access list for a dashboard from its security rows, resolving each row to a
 * user or a group through the entity context. Rows of type 0 are looked up as users and rows of
 * type 1 as groups; other types and rows whose user or group is not found are left out. The list
 * holds all users first, then all groups, each in input order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    [KnownType(typeof(ViewAcess))]
    [CollectionDataContract(Name = "viewAccessList", ItemName = "viewAcess", Namespace = "")]
    public class ViewAcessList : List<ViewAcess>
    {
        public ViewAcessList()
        {
        }

        /// <summary>
        /// Runs a separate lookup for each user and group row, so the work grows with the number of
        /// rows.
        /// </summary>
        public static ViewAcessList GetViewerAccessList(IEnumerable<Obnevio.Forms.EntityModels.dashboard_security> securityViewerList, Obnevio.Forms.EntityModels.IEntityContext appContext)
        {
            ViewAcessList viewAcessList = new ViewAcessList();
            IEnumerable<Obnevio.Forms.EntityModels.dashboard_security> userViewers = securityViewerList.Where(s => s.type == 0);
            IEnumerable<Obnevio.Forms.EntityModels.dashboard_security> groupViewers = securityViewerList.Where(s => s.type == 1);
            foreach (Obnevio.Forms.EntityModels.dashboard_security securityViewer in userViewers)
            {
                // User entries take their sid and username from the user found by user_group_id.
                Obnevio.Forms.EntityModels.cf_users singleUserById = Obnevio.Forms.EntityModels.cf_users.GetSingleUserById(appContext, securityViewer.user_group_id);
                if (singleUserById != null)
                    viewAcessList.Add(new ViewAcess()
                    {
                        Id = securityViewer.id,
                        DashId = securityViewer.dash_id,
                        UserGroupId = securityViewer.user_group_id,
                        Type = securityViewer.type,
                        Sid = singleUserById.sid,
                        Name = singleUserById.username
                    });
            }
            foreach (Obnevio.Forms.EntityModels.dashboard_security securityViewer in groupViewers)
            {
                // Group entries take their sid and full group name from the group found by
                // user_group_id.
                Obnevio.Forms.EntityModels.cf_usergroups groupById = Obnevio.Forms.EntityModels.cf_usergroups.GetGroupById(appContext, securityViewer.user_group_id);
                if (groupById != null)
                    viewAcessList.Add(new ViewAcess()
                    {
                        Id = securityViewer.id,
                        DashId = securityViewer.dash_id,
                        UserGroupId = securityViewer.user_group_id,
                        Type = securityViewer.type,
                        Sid = groupById.sid,
                        Name = groupById.full_group_name
                    });
            }
            return viewAcessList;
        }
    }

    [DataContract(Name = "viewAcess", Namespace = "")]
    public class ViewAcess : BaseModel
    {
        [DataMember(Name = "id", Order = 1)]
        public int Id { get; set; }

        [DataMember(Name = "userGroupId", Order = 2)]
        public int UserGroupId { get; set; }

        [DataMember(Name = "dashId", Order = 3)]
        public int DashId { get; set; }

        /// <summary>
        /// In GetViewerAccessList, 0 marks a user entry and 1 a group entry.
        /// </summary>
        [DataMember(Name = "type", Order = 4)]
        public byte Type { get; set; }

        [DataMember(Name = "sid", Order = 5)]
        public string Sid { get; set; }

        [DataMember(Name = "name", Order = 6)]
        public string Name { get; set; }

        public ViewAcess()
        {
        }
    }
}
