/*
 * Declares conversions that turn entities into JSON strings: a team and its TeamUserDC list, a
 * team's roles, a main instance's user tasks, and a process's variables read together with a
 * routing XmlDocument.
 */
using Obnevio.Forms.EntityModels.EntityViewModel;
using System.Collections.Generic;
using System.Xml;

namespace Obnevio.Forms.EntityModels.Interfaces
{
    public interface IJsonConversionService
    {
        string ConvertTeamToJSON(IEntityContext appContext, int teamId, List<TeamUserDC> teamUsers);

        string ConvertTeamToRolesJSON(team team);

        string ConvertInstanceToUserTasksJSON(cf_bp_main_instances mainInstance);

        string ConvertVariablesToJSON(cf_bp_processes process, XmlDocument routingXml);
    }
}
