using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace FormGeneratorCtrl
{
	[DataContract(Name = "variable", Namespace = "")]
	public class VariableDCFormGen
	{
		/// <summary>
		/// The ID of the variable.
		/// <para>
		/// If the variable is an entity type: attribute ID, or member ID.
		/// </para>
		/// </summary>
		[DataMember(Name = "variableId")]
		public int? MemberId { get; set; }

		/// <summary>
		/// The name of the variable
		/// <para>
		/// For example, for a primitive, it would be the name we give to the named field,
		/// </para>
		/// <para>
		/// For a dataset, it would be the table name.
		/// </para>
		/// <para>
		/// for attribute it would be the attribute name.
		/// </para>
		/// </summary>
		[DataMember(Name = "variableName")]
		[DefaultValue("__NA")]
		public string Name { get; set; }

		[DataMember(Name = "attributeId")]
		public int? AttributeId { get; set; }

		/// <summary>
		/// Type of the variable: "primitive", "entity", "attriute", and "dataset"
		/// </summary>
		[DataMember(Name = "type")]
		[DefaultValue("__NA")]
		public string Type { get; set; }

		[DataMember(Name = "multiplicity")]
		public int? Multiplicity { get; set; }

		/// <summary>
		/// ID of the entity that this variable originated from in FormsModel.
		/// </summary>
		[DataMember(Name = "entityId")]
		public int? EntityId { get; set; }

		/// <summary>
		/// Name of the entity that this variable originated from in FormsModel.
		/// </summary>
		[DataMember(Name = "entityName")]
		[DefaultValue("__NA")]
		public string EntityName { get; set; }

		/// <summary>
		/// Entity type in Configuration form.
		/// <para>
		/// For instance, attribute or csidlField.
		/// </para>
		/// </summary>
		[DataMember(Name = "entityType")]
		[DefaultValue("__NA")]
		public string EntityType { get; set; }

		/// <summary>
		/// ID of the parent process of the attribute.
		/// </summary>
		[DataMember(Name = "processId")]
		public int? ProcessId { get; set; }

		[DataMember(Name = "displayName")]
		[DefaultValue("__NA")]
		public string DisplayName { get; set; }

		/// <summary>
		/// String of ';' separated Ids of the members from the top parental entity to this entity.
		/// <para>
		/// For example, 102;103;178.
		/// </para>
		/// <para>
		/// If this datacontract represents an attribute,
		/// then the path would end with the id of the entity that contains this attribute.
		/// </para>
		/// </summary>
		[DataMember(Name = "memberPath")]
		[DefaultValue("__NA")]
		public string MemberPath { get; set; }

		[DataMember(Name = "members")]
		public VariableDCFormGenList Members { get; set; }

		/// <summary>
		/// Entity Id of the entity that this attribute belongs to.
		/// <para>
		/// If the variable is an attribute, this field would be the parent entity Id.
		/// </para>
		/// <para>
		/// If the variable is an entity, this field would be the entity Id.
		/// </para>
		/// </summary>
		[DataMember(Name = "parentEntityId")]
		public int ParentEntityId { get; set; }

		[DataMember(Name = "isInSummary")]
		public bool? IsInSummary { get; set; }
	}

	[CollectionDataContract(Name = "variables", ItemName = "variable", Namespace = "")]
	public class VariableDCFormGenList : List<VariableDCFormGen> { }
}
