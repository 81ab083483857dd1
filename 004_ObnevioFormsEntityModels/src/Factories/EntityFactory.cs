/*
 * Builds entities: the root entity that holds a process's variables, the Custom entity of a
 * collection or table, and the system default Address (Address1 ... Country, text) and
 * Geolocation (Latitude, Longitude, numbers) entities with their members.
 */
using System;
using System.Linq;

namespace Obnevio.Forms.EntityModels.Factories
{
    public class EntityFactory : IEntityFactory, IDisposable
    {
        private static EntityFactory _current;

        public static EntityFactory Current
        {
            get { return _current ?? (_current = new EntityFactory()); }
        }

        public entity CreateRootProcessEntity(cf_tenants tenant)
        {
            return new entity { name = "Process", type = entity_type.Complex, tenant = tenant };
        }

        public entity CreateComplexEntity(string name, cf_tenants tenant, cf_bp_processes topLevelProcess)
        {
            return new entity { name = name, type = entity_type.Custom, tenant = tenant, top_level_process = topLevelProcess };
        }

        public entity CreateDefaultEntity(base_entity baseEntity, cf_tenants tenant, cf_bp_processes topLevelProcess)
        {
            bool geolocation = baseEntity == base_entity.Geolocation;
            var result = new entity { name = geolocation ? "Geolocation" : "Address", type = entity_type.SystemDefault, tenant = tenant, top_level_process = topLevelProcess };
            var memberNames = geolocation ? new[] { "Latitude", "Longitude" } : Enum.GetNames(typeof(AddressMembers));
            foreach (var memberName in memberNames)
            {
                result.members.Add(MemberFactory.Current.CreatePrimitiveMember(memberName, memberName, geolocation ? primitive_type.number : primitive_type.bp_string, result));
            }
            return result;
        }

        public void Dispose()
        {
            _current = null;
        }
    }
}
