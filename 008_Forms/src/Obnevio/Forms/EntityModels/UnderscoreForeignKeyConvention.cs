/*
 * The Forms tables name a foreign key <navigation>_<key> (team_id, entity_associated_id, user_snapshot_id
 * for cf_user_snapshot), which EF's own conventions (<navigation><key>) do not find. This convention binds
 * such a property to its navigation, so the key column and the navigation read the same value.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Linq;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.ModelConfiguration.Conventions;

    internal class UnderscoreForeignKeyConvention : ForeignKeyDiscoveryConvention
    {
        /// <summary>
        /// An entity may point at one type through several navigations (created by, updated by ...).
        /// </summary>
        protected override bool SupportsMultipleAssociations
        {
            get { return true; }
        }

        protected override bool MatchDependentKeyProperty(AssociationType associationType, AssociationEndMember dependentAssociationEnd,
            EdmProperty dependentProperty, EntityType principalEntityType, EdmProperty principalKeyProperty)
        {
            var names = dependentAssociationEnd.GetEntityType().NavigationProperties
                .Where(n => n.RelationshipType == associationType).Select(n => n.Name)
                .Concat(new[] { principalEntityType.Name });
            return names.SelectMany(n => new[] { n, n.StartsWith("cf_") ? n.Substring(3) : n })
                .Any(n => string.Equals(dependentProperty.Name, n + "_" + principalKeyProperty.Name, StringComparison.Ordinal));
        }
    }
}
