// Base methods of a team filter rule: RuleExecutionService runs this file before the rule, with `team` set to
// {id, name, members: [{id, userId, name, manager, roles}]}. Each "team.<name> = function" below a rule may call;
// getAllMembers is not listed to the rule editor.
team.getAllMembers = function () {
    return team.members.slice(0);
};

// The members that hold the role (by name, case ignored).
team.getMembersWithRole = function (role) {
    var wanted = String(role).toLowerCase();
    return team.getAllMembers().filter(function (member) {
        return member.roles.some(function (name) { return String(name).toLowerCase() === wanted; });
    });
};

// The members with team admin rights.
team.getManagers = function () {
    return team.getAllMembers().filter(function (member) { return member.manager; });
};

// The member of that user name (case ignored), or none.
team.getMemberByName = function (name) {
    var wanted = String(name).toLowerCase();
    return team.getAllMembers().filter(function (member) { return String(member.name).toLowerCase() === wanted; });
};
