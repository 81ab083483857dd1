/*
 * Data contracts for a lookup rule. LookupRuleDC names the external database to query and carries
 * its token matches and the parent fields it populates, and each of those lists serializes through
 * its own collection contract. The explicit Order values fix the element sequence, so
 * DataContractSerializer writes these members in ascending Order rather than alphabetically.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SharedServices.DataContracts
{
    /// <summary>
    /// DataContracts for Lookup
    /// </summary>
    #region LookupRule
    [DataContract(Name = "lookupRule", Namespace = "")]
    public class LookupRuleDC
    {
        #region Members
        /// <summary>
        /// DataContractSerializer reads elements in this Order sequence, so a new member should
        /// take the next free Order value, which leaves existing positions unchanged.
        /// </summary>
        [DataMember(Order = 0, Name = "externalDatabase")]
        public ExternalDatabaseDC ExternalDatabase { get; set; }

        [DataMember(Order = 1, Name = "createdBy")]
        public string CreatedBy { get; set; }

        [DataMember(Order = 2, Name = "dateCreated")]
        public System.DateTime? DateCreated { get; set; }

        [DataMember(Order = 3, Name = "lookupRuleID")]
        public int LookupRuleID { get; set; }

        /// <summary>
        /// The custom list types make items serialize under the lookupTokenMatch and
        /// lookupPopulatedParentField element names instead of the serializer's default names.
        /// </summary>
        [DataMember(Order = 4, Name = "tokenMatches")]
        public LookupTokenMatchDCList TokenMatches { get; set; }

        /// <summary>
        /// The wire name populatedParentFields differs from the property name, and clients see only
        /// the wire name.
        /// </summary>
        [DataMember(Order = 5, Name = "populatedParentFields")]
        public LookupPopulatedParentFieldDCList PopulatedParentFieldList { get; set; }

        [DataMember(Order = 6, Name = "position")]
        public int Position { get; set; }

        [DataMember(Order = 7, Name = "sortBy")]
        public string SortBy { get; set; }

        [DataMember(Order = 8, Name = "isSortAscending")]
        public bool IsSortAscending { get; set; }

        [DataMember(Order = 9, Name = "isAutoFillHidden")]
        public bool IsAutoFillHidden { get; set; }
        
        [DataMember(Order = 10, Name = "isDisabled")]
        public bool IsDisabled { get; set; }
        #endregion
    }
    #endregion

    #region LookupRuleDCList
    /// <summary>
    /// A collection of data contracts for Lookup Rules in FormsBackend
    /// </summary>
    [CollectionDataContract(ItemName = "lookUpRule", Name = "lookUpRules", Namespace = "")]
    public class LookupRuleDCList : List<LookupRuleDC> { }
    #endregion

    #region LookupTokenMatch
    [DataContract(Name = "lookupTokenMatch", Namespace = "")]
    public class LookupTokenMatchDC
    {
        #region Members
        [DataMember(Order = 0, Name = "token")]
        public string Token { get; set; }

        [DataMember(Order = 1, Name = "externalColumn")]
        public string ExternalColumn { get; set; }

        [DataMember(Order = 2, Name = "position")]
        public int Position { get; set; }

        /// <summary>
        /// IsTrigger is a short here but a bool on LookupPopulatedParentFieldDC, so the two
        /// serialize differently: a number here, true or false there.
        /// </summary>
        [DataMember(Order = 3, Name = "isTrigger")]
        public short IsTrigger { get; set; }
        #endregion
    }
    #endregion

    #region LookupTokenMatchDCList
    /// <summary>
    /// a collection of data contracts for LookupTokenMatches in FormsBackend
    /// </summary>
    [CollectionDataContract(Name = "lookupTokenMatches", ItemName = "lookupTokenMatch", Namespace = "")]
    public class LookupTokenMatchDCList : List<LookupTokenMatchDC> { }
    #endregion

    #region LookupPopulatedParentField
    /// <summary>
    /// Represent the data a parent field can populate on a fill lookup
    /// </summary>
    [DataContract(Name = "lookupPopulatedParentField", Namespace = "")]
    public class LookupPopulatedParentFieldDC
    {
        /// <summary>
        /// Id, FieldPopulated, ParentField and Position are nullable and, with EmitDefaultValue
        /// left at true, serialize as nil elements when unset; LookupRuleID is a plain int and is
        /// written as 0 when unset.
        /// </summary>
        [DataMember(Order = 0, Name = "id")]
        public int? Id { get; set; }
        [DataMember(Order = 1, Name = "fieldPopulated")]
        public int? FieldPopulated { get; set; }
        /// <summary>
        /// The wire name parentfield is all lower case, unlike the camelCase names beside it, and
        /// clients must match it exactly.
        /// </summary>
        [DataMember(Order = 2, Name = "parentfield")]
        public int? ParentField { get; set; }
        [DataMember(Order = 3, Name = "isTrigger")]
        public bool IsTrigger { get; set; }
        [DataMember(Order = 4, Name = "lookupRuleID")]
        public int LookupRuleID { get; set; }
        [DataMember(Order = 5, Name = "externalColumn")]
        public string ExternalColumn { get; set; }
        [DataMember(Order = 6, Name = "position")]
        public int? Position { get; set; }
        [DataMember(Order = 7, Name = "isColumnTableExpanded")]
        public bool IsColumnTableExpanded { get; set; }
    }

    /// <summary>
    /// A collection of PopulatedParentDataContracts
    /// </summary>
    [CollectionDataContract(Name = "lookupPopulatedParentFields", ItemName = "lookupPopulatedParentField", Namespace = "")]
    public class LookupPopulatedParentFieldDCList : List<LookupPopulatedParentFieldDC> { }
    #endregion
}
