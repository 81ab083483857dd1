/*
 * Enumerations naming the parts of business processes, forms, instances, processes, teams and
 * users. Upper-case or alternate names repeat an earlier member's value, so FIELD and Fields are
 * both 0 and either name can be used.
 */
using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
	public enum BusinessProcessComponents
	{
		Processes,
		Creator,
		Cache,
		PROCESS = Processes
	}

	public enum FormComponents
	{
		Fields,
		FieldRules,
		LookupRules,
		Theme,
		Thumbnail,
		Attributes,
		FIELD = Fields,
		FIELD_RULE = FieldRules,
		LOOKUP_RULE = LookupRules,
		ATTRIBUTE = Attributes
	}

	public enum InstanceComponents
	{
		Steps,
		WorkerInstances,
		WorkerInstancesHistory,
		WORKER = WorkerInstances
	}

	public enum ProcessComponents
	{
		Steps,
		RoutingObjects,
		RoutingObjectsWithFormMapped,
		Forms,
		Attributes,
		SubProcesses,
		Variables,
		MileStones,
		SwimmingLanes,
		NonExecutables,
		RelatedFormId,
		Stages = MileStones,
		Lanes = SwimmingLanes
	}

	public enum TeamComponents
	{
		Roles,
		Members,
		Admins,
		Users,
		MEMBERS = Members
	}

	public enum UserComponents
	{
		Draft,
		Team,
		Avatar
	}
}
