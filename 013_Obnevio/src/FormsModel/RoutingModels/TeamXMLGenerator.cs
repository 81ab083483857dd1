/*
 * Turns a team into an XML document with a team root carrying its id and one member child per
 * member. Each member has an id, an optional manager attribute and role children holding the role
 * id and name, which matches the /team/member path the filter parser reads. GenerateTeamXMLFromId
 * loads a team and hands it to GenerateTeamXML.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Forms.Persistence.EntityFramework.Repositories;

namespace FormsModel.RoutingModels
{
    public interface ITeamXMLGenerator
    {
        XDocument GenerateTeamXMLFromId(int teamId);
        XDocument GenerateTeamXML(team team);
    }

    public class TeamXMLGenerator : ITeamXMLGenerator
    {
        private IEntityContext _AppContext;
        private IFormsEntities _DbContext;
        private ITeamRepository _TeamRepository;

        public TeamXMLGenerator(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException(nameof(appContext));
            }

            _AppContext = appContext;
            _TeamRepository = new TeamRepository(_AppContext);
            // The as cast leaves null for any other context type, and the next check rejects that
            // with ArgumentException.
            _DbContext = _AppContext.GetPersistenceContext() as CymeTixEntities;
            if(_DbContext == null)
            {
                throw new ArgumentException();
            }
        }

        public XDocument GenerateTeamXMLFromId(int teamId)
        {
            // The team is requested together with its team_member and team_role paths, which
            // GenerateTeamXML walks.
            team team = _TeamRepository.FindIncluding(teamId, t => t.team_member, t => t.team_role);
            return GenerateTeamXML(team);
        }

        public XDocument GenerateTeamXML(team team)
        {
            XDocument doc = new XDocument();
            // A null team or a null member collection yields a document with no root element.
            if (team == null || team.team_member == null)
            {
                return doc;
            }

            // Members flagged is_deleted are left out of the document.
            List<team_member> dbTeamMembers = team?.team_member == null ? new List<team_member>() : team.team_member.Where(m => !m.is_deleted).ToList();
            XElement root = new XElement("team", new XAttribute("id", team.id));
            foreach (team_member dBMember in dbTeamMembers)
            {
                XElement member = new XElement("member", new XAttribute("id", dBMember.id));
                // manager holds the numeric value of admin_rights, so a value of 2 gives
                // manager="2"; members whose rights are None get no manager attribute.
                if (dBMember.admin_rights != TeamAdminRights.None)
                {
                    member.SetAttributeValue("manager", (long)dBMember.admin_rights);
                }
                foreach (team_role role in dBMember.team_role)
                {
                    member.Add(new XElement("role", new XAttribute("id", role.id), role.name));
                }
                root.Add(member);
            }
            doc.Add(root);
            return doc;
        }
    }
}
