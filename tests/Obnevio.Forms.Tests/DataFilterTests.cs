/*
 * Checks the report filter tree. A DataFilter's root is a DataFilterOperator whose children are
 * further operators or DataFilterField leaves, read from the client's camel-case JSON through
 * DataFilterNodeConverter and written back with Serialize. DataFilterUtils builds filters from a
 * search text over report columns and from a dashboard's drill-down JSON, and merges two filters
 * under an AND that links the original nodes. A filter without a root counts as empty throughout:
 * merging skips it, and the builders return one when they have no criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The report filters as ViewProfile and InstanceMetricServices use them: read from the client's
    /// JSON with a DataFilterNodeConverter, stored with Serialize, merged with a drill-down's filter
    /// and a search filter.
    /// </summary>
    public class DataFilterTests
    {
        /// <summary>
        /// The tree is OR(AND(GUID field EQUALS "Berlin", negated variables 4,5 CONTAINS "x"),
        /// INITIATOR EQUALS 7). A node with operator is an operator node, and a node with type is a
        /// field.
        /// </summary>
        private const string ClientFilter =
            "{\"rootOperator\":{\"operator\":\"OR\",\"leftChild\":" +
                "{\"operator\":\"AND\",\"leftChild\":" +
                    "{\"operator\":\"EQUALS\",\"leftChild\":{\"type\":\"GUID\",\"value\":\"6f1c1a52-8d4e-4c59-9e0b-0b4f1f2d3a10\"},\"rightChild\":{\"type\":\"STRING\",\"value\":\"Berlin\"}}," +
                    "\"rightChild\":{\"operator\":\"CONTAINS\",\"negated\":true,\"leftChild\":{\"type\":\"FORM_VARIABLE_LIST\",\"value\":[4,5]},\"rightChild\":{\"type\":\"STRING\",\"value\":\"x\"}}}," +
                "\"rightChild\":{\"operator\":\"EQUALS\",\"leftChild\":{\"type\":\"REGULAR_COLUMN\",\"value\":\"INITIATOR\"},\"rightChild\":{\"type\":\"NUMBER\",\"value\":7}}}}";

        private static DataFilter Read(string json)
        {
            // The converter is passed on every read, including when stored text is read back.
            return JsonConvert.DeserializeObject<DataFilter>(json, new DataFilterNodeConverter());
        }

        [Fact]
        public void ASubViewFilterIsReadFromTheClientsJsonAndStoredSoThatItReadsBackTheSame()
        {
            DataFilter filter = Read(ClientFilter);

            DataFilterOperator or = filter.RootOperator;
            Assert.Equal(OperatorType.OR, or.Operator);
            var and = Assert.IsType<DataFilterOperator>(or.LeftChild);
            Assert.Equal(OperatorType.AND, and.Operator);
            // LeftChild is reachable on the node without a cast, so it is declared on the shared
            // node type; field leaves leave it null, as checked for the initiator.
            var agk = Assert.IsType<DataFilterField>(and.LeftChild.LeftChild);
            Assert.Equal(FieldType.GUID, agk.Type);
            Assert.Equal("6f1c1a52-8d4e-4c59-9e0b-0b4f1f2d3a10", agk.Value.ToString());
            var contains = Assert.IsType<DataFilterOperator>(and.RightChild);
            Assert.True(contains.Negated);
            Assert.Equal(FieldType.FORM_VARIABLE_LIST, ((DataFilterField)contains.LeftChild).Type);
            var initiator = Assert.IsType<DataFilterField>(or.RightChild.RightChild);
            // A JSON integer is read as a long, so 7 comes back as 7L.
            Assert.Equal(7L, initiator.Value);
            Assert.Null(initiator.LeftChild);

            // ViewProfile stores Serialize() in report_subview.filters and reads it with the converter.
            string stored = filter.Serialize();
            Assert.Contains("\"rootOperator\"", stored);
            // The round trip is stable: text read from storage serializes to exactly the same
            // text.
            Assert.Equal(stored, Read(stored).Serialize());
        }

        [Fact]
        public void ADrillDownFilterIsMergedWithTheSubViewFilterAndTheSearch()
        {
            DataFilter subView = Read(ClientFilter);
            DataFilter child = Read("{\"rootOperator\":{\"operator\":\"EQUALS\",\"leftChild\":{\"type\":\"REGULAR_COLUMN\",\"value\":\"STATUS\"},\"rightChild\":{\"type\":\"NUMBER\",\"value\":2}}}");
            var columns = new List<ColumnParameter> { new ColumnParameter { RegularColumnId = ReportRegularColumnName.TITLE } };

            // As InstanceMetricServices.GetFilterCriteria does.
            DataFilter filter = DataFilterUtils.MergeFilters(subView, child);
            // Order matters here. The sub-view filter sits left of the drill-down, and the search
            // sits left of that pair, giving AND(search, AND(subView, child)).
            filter = DataFilterUtils.MergeFilters(DataFilterUtils.CreateSearchFilter(columns, "invoice", null, false), filter);

            Assert.Equal(OperatorType.AND, filter.RootOperator.Operator);
            var search = Assert.IsType<DataFilterOperator>(filter.RootOperator.LeftChild);
            Assert.Equal(OperatorType.CONTAINS, search.Operator);
            Assert.Equal("invoice", ((DataFilterField)search.RightChild).Value);
            var both = Assert.IsType<DataFilterOperator>(filter.RootOperator.RightChild);
            Assert.Equal(OperatorType.AND, both.Operator);
            // Same rather than Equal: the merge links the original root nodes into the new tree
            // instead of copying them.
            Assert.Same(subView.RootOperator, both.LeftChild);
            Assert.Same(child.RootOperator, both.RightChild);
        }

        [Fact]
        public void AFilterWithoutRootAddsNothingToAMerge()
        {
            DataFilter child = Read(ClientFilter);
            // A null filter, or one without a root, makes the merge return the other argument
            // itself.
            Assert.Same(child, DataFilterUtils.MergeFilters(null, child));
            Assert.Same(child, DataFilterUtils.MergeFilters(new DataFilter(), child));
            Assert.Same(child, DataFilterUtils.MergeFilters(child, null));
            // With no root on either side the caller is handed a filter without root, which it drops.
            Assert.Null(DataFilterUtils.MergeFilters(new DataFilter(), null).RootOperator);
            Assert.Null(DataFilterUtils.MergeFilters(null, null));
        }

        [Fact]
        public void TheSearchLooksInEveryColumnAndInTheVariablesOfTheGroupsItIsGiven()
        {
            var group = Guid.NewGuid();
            var unknownGroup = Guid.NewGuid();
            var columns = new List<ColumnParameter>
            {
                new ColumnParameter { RegularColumnId = ReportRegularColumnName.TITLE },
                new ColumnParameter { AttributesGroupingId = group },
                new ColumnParameter { AttributesGroupingId = unknownGroup },
                new ColumnParameter { RegularColumnId = ReportRegularColumnName.INITIATOR },
            };
            // Only the first group has variable ids (11 and 12); unknownGroup has no entry.
            var attributes = new Dictionary<Guid, List<int>> { { group, new List<int> { 11, 12 } } };

            // The text is trimmed, so "  acme " searches for acme; false keeps the variable search
            // on.
            DataFilter filter = DataFilterUtils.CreateSearchFilter(columns, "  acme ", attributes, false);

            // ((TITLE or group) or INITIATOR), each "contains acme"; the group nobody lists is left out.
            DataFilterOperator root = filter.RootOperator;
            Assert.Equal(OperatorType.OR, root.Operator);
            // The ORs nest to the left in column order, so root.RightChild is the last column's
            // test, INITIATOR CONTAINS acme.
            Assert.Equal("INITIATOR", ((DataFilterField)root.RightChild.LeftChild).Value);
            var first = (DataFilterOperator)root.LeftChild;
            Assert.Equal("TITLE", ((DataFilterField)first.LeftChild.LeftChild).Value);
            var variables = (DataFilterField)first.RightChild.LeftChild;
            Assert.Equal(FieldType.VARIABLE_GROUP, variables.Type);
            // The group's column becomes one VARIABLE_GROUP field whose value is the group's id
            // list.
            Assert.Equal(new List<int> { 11, 12 }, (List<int>)variables.Value);
            Assert.Equal("acme", ((DataFilterField)first.RightChild.RightChild).Value);

            // Variable search switched off: the regular columns alone.
            DataFilter regularOnly = DataFilterUtils.CreateSearchFilter(columns, "acme", attributes, true);
            // With variable search off, both group columns drop out, leaving OR(TITLE, INITIATOR)
            // with field leaves on both sides.
            Assert.Equal("TITLE", ((DataFilterField)regularOnly.RootOperator.LeftChild.LeftChild).Value);
            Assert.IsType<DataFilterField>(regularOnly.RootOperator.RightChild.LeftChild);

            // No text, or only variable columns without their variables: a filter without root.
            Assert.Null(DataFilterUtils.CreateSearchFilter(columns, " ", attributes, false).RootOperator);
            // A blank text, or only a group column with no attribute map, leaves nothing to
            // search.
            Assert.Null(DataFilterUtils.CreateSearchFilter(columns.Skip(1).Take(1).ToList(), "acme", null, false).RootOperator);
        }

        [Fact]
        public void ADashboardsDrillDownJsonBecomesAFilterThatAllItsCriteriaMustPass()
        {
            string extraFilter = "{\"Status\":[1,3],\"TaskStatus\":[4],\"NegationTaskStatus\":true,\"Initiator\":9," +
                                 "\"StartDateFrom\":\"2024-03-01T10:00:00Z\",\"Step\":5}";

            // The JSON is an array holding one criteria object. Etc/GMT-2 is two hours ahead of
            // UTC, so a start date of 10:00Z becomes 12:00 in the filter.
            DataFilter filter = DataFilterUtils.ConvertJsonToDataFilter("[" + extraFilter + "]", "Etc/GMT-2");

            // ((status and task status) and initiator) and start date
            DataFilterOperator root = filter.RootOperator;
            // Criteria join as left-nested ANDs in a fixed order: status, task status, initiator,
            // then start date.
            Assert.Equal(OperatorType.AND, root.Operator);
            var startDate = (DataFilterOperator)root.RightChild;
            Assert.Equal(OperatorType.GREATER_THAN_OR_EQUAL, startDate.Operator);
            Assert.Equal("START_DATE", ((DataFilterField)startDate.LeftChild).Value);
            Assert.Equal(new DateTime(2024, 3, 1, 12, 0, 0), ((DataFilterField)startDate.RightChild).Value);

            var initiator = (DataFilterOperator)root.LeftChild.RightChild;
            Assert.Equal("INITIATOR", ((DataFilterField)initiator.LeftChild).Value);
            Assert.Equal(9, ((DataFilterField)initiator.RightChild).Value);

            var status = (DataFilterOperator)root.LeftChild.LeftChild.LeftChild;
            // Status values 1 and 3 become an OR of two equality tests, with the test for 3 on the
            // right.
            Assert.Equal(OperatorType.OR, status.Operator);
            Assert.Equal(3, ((DataFilterField)status.RightChild.RightChild).Value);
            var taskStatus = (DataFilterOperator)root.LeftChild.LeftChild.RightChild;
            Assert.Equal("TaskStatus", ((DataFilterField)taskStatus.LeftChild).Value);
            // NegationTaskStatus negates only the task-status node, not the status node.
            Assert.True(taskStatus.Negated);
            Assert.False(status.Negated);

            // The step is the BPInstancesFilter's (StepId), and a filter with no criteria has no root.
            Assert.DoesNotContain("Step\"", filter.Serialize());
            Assert.Null(DataFilterUtils.ConvertJsonToDataFilter("[{\"Step\":5}]", null).RootOperator);
        }

        [Fact]
        public void AFilterWithAnUnknownOperatorOrANodeOfNoKindIsRefused()
        {
            // An operator name outside OperatorType, or a node with neither operator nor type,
            // raises JsonSerializationException.
            Assert.Throws<JsonSerializationException>(() => Read(
                "{\"rootOperator\":{\"operator\":\"BETWIXT\",\"leftChild\":{\"type\":\"STRING\",\"value\":\"a\"}}}"));
            Assert.Throws<JsonSerializationException>(() => Read(
                "{\"rootOperator\":{\"operator\":\"AND\",\"leftChild\":{\"value\":\"a\"}}}"));
        }

        [Fact]
        public void EveryRegularColumnHasADefaultDisplayName()
        {
            // ViewProfile.GetRegularColumnDisplayName falls back on it for every column a report names.
            foreach (ReportRegularColumnName column in Enum.GetValues(typeof(ReportRegularColumnName)))
            {
                // Every enum value is looked up, so a column added to the enum without a display
                // name fails here.
                Assert.False(string.IsNullOrEmpty(InstanceConstants.DEFAULT_DISPLAY_NAMES[column]));
            }
        }
    }
}
