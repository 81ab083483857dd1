using System.Linq.Expressions;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
	public enum BusinessProcessComponents
	{
		Processes,
		Creator,
		Cache
	}

	public enum FormComponents
	{
		Fields,
		FieldRules,
		LookupRules,
		Theme,
		Thumbnail,
		Attributes
	}

	public enum InstanceComponents
	{
		Steps,
		WorkerInstances,
		WorkerInstancesHistory,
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
		NonExecutables
	}

	public enum TeamComponents
	{
		Roles,
		Members,
		Admins,
		Users,
	}

	public enum UserComponents
	{
		Draft,
		Team,
		Avatar
	}
}
