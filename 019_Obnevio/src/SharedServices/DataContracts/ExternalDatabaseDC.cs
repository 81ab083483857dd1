/*
 * Data contracts that describe an external database table and its column layout for
 * DataContractSerializer. ExternalDatabaseDC identifies the source, ExternalDatabaseDefinitionDC
 * wraps one with its column definitions and a row count, and ExternalDatabaseDCList serializes a
 * list of sources. Every contract sets an empty namespace, so its XML carries none.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts
{
    #region ExternalDatabase
    /// <summary>
    /// No member sets an Order, so DataContractSerializer writes these elements in alphabetical
    /// order of their serialized names, not in the order declared here.
    /// </summary>
    [DataContract(Name = "externalDatabase", Namespace = "")]
    public class ExternalDatabaseDC
    {
        [DataMember(Name = "id")]
        public int Id { get; set; }
        [DataMember(Name = "type")]
        public int Type { get; set; }
        [DataMember(Name = "dsType")]
        public int DsType { get; set; }
        [DataMember(Name = "dbId")]
        public int DbId { get; set; }
        [DataMember(Name = "server")]
        public string Server { get; set; }
        [DataMember(Name = "database")]
        public string Database { get; set; }
        [DataMember(Name = "tableName")]
        public string TableName { get; set; }
        [DataMember(Name = "user")]
        public string User { get; set; }
        /// <summary>
        /// With EmitDefaultValue false, a null stored procedure is left out of the output instead
        /// of being written as a nil element.
        /// </summary>
        [DataMember(Name = "storedProcedure", EmitDefaultValue = false)]
        public string StoredProcedure { get; set; }
        /// <summary>
        /// This count is nullable, while the definition contract below carries a plain int that
        /// serializes as 0 when no count is set.
        /// </summary>
        [DataMember(Name = "totalRows")]
        public int? TotalRows { get; set; }
        [DataMember(Name = "lastDefinitionModified")]
        public System.DateTime? LastDefinitionModified { get; set; }
        [DataMember(Name = "lastDataModified")]
        public System.DateTime? LastDataModified { get; set; }

    }
    /// <summary>
    /// Serializes as an externalDatabases element that holds one externalDatabase element per item.
    /// </summary>
    [CollectionDataContract(ItemName = "externalDatabase", Name = "externalDatabases", Namespace = "")]
    public class ExternalDatabaseDCList : List<ExternalDatabaseDC> { }
    #endregion

    #region ExternalDatabaseDefinition
    /// <summary>
    /// The wire name is externalDatabaseTableData, not the class name, so clients must match that
    /// element name.
    /// </summary>
    [DataContract(Name = "externalDatabaseTableData", Namespace = "")]
    public class ExternalDatabaseDefinitionDC
    {
        [DataMember(Name = "table")]
        public ExternalDatabaseDC Table { get; set; }
        [DataMember(Name = "columnDefinitions")]
        public List<ExternalDatabaseTableColumnDefinitionDC> ColumnDefinitions { get; set; }
        [DataMember(Name = "totalRows")]
        public int TotalRows { get; set; }

    }
    #endregion

    #region ExternalDatabaseTableColumnDefinition
    [DataContract(Name = "externalDatabaseTableColumnDefinition", Namespace = "")]
    public class ExternalDatabaseTableColumnDefinitionDC
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }
        [DataMember(Name = "type")]
        public string Type { get; set; }
    }
    #endregion
}
