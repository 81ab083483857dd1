/*
 * Declares the three kinds of entity that EntityFactory builds: a process root, a Custom entity
 * and a system default.
 */
namespace Obnevio.Forms.EntityModels.Factories
{
    public interface IEntityFactory
    {
        entity CreateRootProcessEntity(cf_tenants tenant);

        entity CreateComplexEntity(string name, cf_tenants tenant, cf_bp_processes topLevelProcess);

        entity CreateDefaultEntity(base_entity baseEntity, cf_tenants tenant, cf_bp_processes topLevelProcess);
    }
}
