/*
 * Defines the wire shapes for business rules: a single rule, a list of rules, a paged response
 * that carries the list with a total count, a list of function names, and the results of running a
 * rule script. The names set on the attributes, not the C# names, are what appear in serialized
 * XML or JSON. The empty Namespace keeps every one of these XML elements out of any namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [DataContract(Namespace = "", Name = "businessRule")]
    public class BusinessRuleDC
    {
        [DataMember(Name = "id")]
        public int? Id { get; set; }

        [DataMember(Name = "label")]
        public string Label { get; set; }

        [DataMember(Name = "script")]
        public string Script { get; set; }

        [DataMember(Name = "teamId")]
        public int? TeamId { get; set; }

        /// <summary>
        /// The C# name differs from the wire name, so a payload key "data" fills jsonData and a key
        /// named jsonData does not.
        /// </summary>
        [DataMember(Name = "data")]
        public string jsonData { get; set; }
    }

    /// <summary>
    /// ItemName makes each list entry serialize as a businessRule element inside a businessRules
    /// element.
    /// </summary>
    [CollectionDataContract(Namespace = "", Name = "businessRules", ItemName = "businessRule")]
    public class BusinessRuleDCList : List<BusinessRuleDC> { }

    [DataContract(Namespace = "", Name = "businessRuleResponse")]
    public class BusinessRuleDCListResponse
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "businessRules")]
        public BusinessRuleDCList BusinessRuleDCList { get; set; }
    }

    [DataContract(Namespace = "", Name = "businessRuleFunctions")]
    public class BusinessRuleFunctionList
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "functionNames")]
        public List<string> FunctionNameList { get; set; }
    }

    [DataContract(Namespace = "", Name = "businessRuleScriptResults")]
    public class BusinessRuleScriptResults
    {
        [DataMember(Name = "totalCount")]
        public int? TotalCount { get; set; }

        [DataMember(Name = "members")]
        public string[] Members { get; set; }

        [DataMember(Name = "testOutput")]
        public string TestOutput { get; set; }

        [DataMember(Name = "error")]
        public string Error { get; set; }
    }
}
