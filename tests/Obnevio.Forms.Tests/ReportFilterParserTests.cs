/*
 * Runs report filters and sorts against real instance rows and checks which titles come back. Each
 * test seeds one fresh process through Seed. It then turns a filter into a LINQ predicate with
 * FormsReportParser, or a sort into a key with SortingParser, and reads back only that process's
 * titles through Titles. That way rows left in the shared database by other tests never count.
 * Filters are built three ways: from a drill-down's JSON, from the client's node JSON, and as a
 * column search. Where SQL cannot decide a condition, the query only narrows the rows, and a
 * compiled post-processing predicate decides in memory in the user's zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.EntityModels;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// The report filters and sorts turned into queries on main instances, on the MariaDB database that
    /// scripts/db-start.sh starts (settings FORMS_DB_* as there), as InstanceMetricServices and
    /// DrilldownServices run them.
    /// </summary>
    public class ReportFilterParserTests
    {
        /// <summary>
        /// The user's zone in every test; it sets both the filter's date bounds and how start dates
        /// print for a search.
        /// </summary>
        private const string NewYork = "America/New_York";

        private static GeneralEntityContext NewContext() => TestDatabase.NewContext();

        /// <summary>
        /// Parses with the invariant culture and no zone suffix, so the value keeps the wall-clock
        /// time as written; the tests read these times as UTC.
        /// </summary>
        private static DateTime Utc(string date) => DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// One process with the instances; returns its process id.
        /// </summary>
        private static int Seed(GeneralEntityContext context, params cf_bp_main_instances[] instances)
        {
            // A random suffix keeps process names distinct across runs against the same database.
            var name = "report" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var process = new cf_bp_processes { process_name = name, cf_business_processes = new cf_business_processes { name = name } };
            foreach (var instance in instances)
            {
                instance.cf_bp_processes = process;
                // Instances given without an initiator get a default snapshot, so every seeded
                // instance has one.
                instance.cf_user_snapshot ??= new cf_user_snapshot { username = "ann", displayname = "Ann" };
                context.GetPersistenceContext().cf_bp_main_instances.Add(instance);
            }
            context.Commit();
            // Read after Commit, once the process row has been saved with its key.
            return process.process_id;
        }

        private static List<string> Titles(GeneralEntityContext context, int processId, Expression<Func<cf_bp_main_instances, bool>> filter)
        {
            // Restricting to the seeded process keeps each test's rows apart, and ordering by
            // title gives the assertions a fixed order whatever the filter does.
            return context.GetPersistenceContext().cf_bp_main_instances.Where(mi => mi.process_id == processId).Where(filter)
                .Select(mi => mi.title).OrderBy(t => t).ToList();
        }

        /// <summary>
        /// Deserializes the client's node JSON through DataFilterNodeConverter into a DataFilter
        /// whose RootOperator the parser reads.
        /// </summary>
        private static DataFilter Read(string json) => JsonConvert.DeserializeObject<DataFilter>(json, new DataFilterNodeConverter());

        [Fact]
        public void ADrillDownFilterOfStatusInitiatorNameAndStartDatesInTheUsersZoneSelectsInTheQuery()
        {
            using (var context = NewContext())
            {
                var bob = new cf_user_snapshot { username = "bob", displayname = "Bob", user_id = 424242 };
                var ann = new cf_user_snapshot { username = "ann", displayname = "Ann", user_id = 434343 };
                int processId = Seed(context,
                    new cf_bp_main_instances { title = "alpha order", status = 2, cf_user_snapshot = ann, start_date = Utc("2024-03-10 03:30") },
                    new cf_bp_main_instances { title = "beta order", status = 1, cf_user_snapshot = ann, start_date = Utc("2024-03-10 06:00") },
                    new cf_bp_main_instances { title = "gamma order", status = 3, cf_user_snapshot = ann, start_date = Utc("2024-03-10 07:00") },
                    new cf_bp_main_instances { title = "delta order", status = 2, cf_user_snapshot = bob, start_date = Utc("2024-03-11 12:00") },
                    new cf_bp_main_instances { title = "epsilon", status = 2, cf_user_snapshot = ann, start_date = Utc("2024-03-11 12:00") });

                // InstanceMetricServices.GetChildFilter: a drill-down's JsonFilter, dates as the user in New York gave them
                var filter = DataFilterUtils.ConvertJsonToDataFilter("[{\"Status\":[1,2],\"Initiator\":434343,\"InstanceName\":\"ORDER\"," +
                    "\"StartDateFrom\":\"2024-03-10T00:00:00\",\"StartDateTo\":\"2024-03-12T00:00:00\"}]", NewYork);
                var parser = new FormsReportParser(context);

                // Status 1 or 2 drops gamma, initiator 434343 drops delta, and the
                // case-insensitive ORDER drops epsilon. Alpha starts at 03:30 UTC, which is still
                // the previous evening in New York, so the From bound taken as New York midnight
                // leaves only beta.
                Assert.Equal(new[] { "beta order" }, Titles(context, processId, parser.ConvertFilterToLinq<cf_bp_main_instances>(filter, NewYork)));
                // Every condition of this filter is translated into the query, so no
                // post-processing is flagged.
                parser.CreatePostProcessingExpression<cf_bp_main_instances>(filter.RootOperator, NewYork, out bool requiresPostProcessing);
                Assert.False(requiresPostProcessing);
                // A null filter puts no condition on the query, so all five seeded instances
                // remain.
                Assert.Equal(5, Titles(context, processId, parser.ConvertFilterToLinq<cf_bp_main_instances>(null, NewYork)).Count);
            }
        }

        [Fact]
        public void VariableConditionsHoldForAnyOrWithTheAllOperatorForEveryVariableOfTheGroup()
        {
            using (var context = NewContext())
            {
                Guid city = Guid.NewGuid();
                var db = context.GetPersistenceContext();
                // The grouping row maps attribute 901 to the city group, which is how a GUID
                // operand and GetAttrGrpIDToAttrListDic reach that attribute. The parameters keep
                // the values out of the SQL text.
                db.Database.ExecuteSqlCommand("INSERT INTO attributes_grouping_map (attribute_id, attributes_grouping_key_guid) VALUES (@id, @key)",
                    new MySqlParameter("@id", 901), new MySqlParameter("@key", city));
                // Builds an instance whose variables each get a formatted row and a data row with
                // the same attribute id and value.
                cf_bp_main_instances Instance(string title, params (int id, string value)[] variables)
                {
                    var instance = new cf_bp_main_instances { title = title };
                    foreach (var v in variables)
                    {
                        instance.formatted_variables.Add(new formatted_variables { attribute_id = v.id, value_string = v.value, cf_bp_data = new cf_bp_data { attribute_id = v.id, value = v.value } });
                    }
                    return instance;
                }
                int processId = Seed(context,
                    Instance("berlin xyz", (901, "Berlin"), (902, "xyz"), (903, "abc")),
                    Instance("berlin abc", (901, "Berlin"), (902, "abc"), (903, "abc")),
                    Instance("paris", (901, "Paris"), (902, "abc")));

                // the client's filter, as InstanceMetricServices.UpdateVariableTypeToVariableGroupType leaves it
                var filter = Read("{\"rootOperator\":{\"operator\":\"AND\",\"leftChild\":" +
                    "{\"operator\":\"EQUALS\",\"leftChild\":{\"type\":\"GUID\",\"value\":\"" + city + "\"},\"rightChild\":{\"type\":\"STRING\",\"value\":\"berlin\"}}," +
                    "\"rightChild\":{\"operator\":\"CONTAINS\",\"negated\":true,\"useAllOperator\":true,\"leftChild\":{\"type\":\"VARIABLE_GROUP\",\"value\":[902,903]},\"rightChild\":{\"type\":\"STRING\",\"value\":\"X\"}}}}");
                var parser = new FormsReportParser(context);
                // "Berlin" equals "berlin" regardless of case, which rules out paris. The negated
                // CONTAINS with useAllOperator requires that no variable among 902 and 903 contain
                // "x", and berlin xyz fails on 902, so only berlin abc remains.
                Assert.Equal(new[] { "berlin abc" }, Titles(context, processId, parser.ConvertFilterToLinq<cf_bp_main_instances>(filter, NewYork)));

                var search = DataFilterUtils.CreateSearchFilter(new List<ColumnParameter> { new ColumnParameter { AttributesGroupingId = city } },
                    "ari", parser.GetAttrGrpIDToAttrListDic(new List<ColumnParameter> { new ColumnParameter { AttributesGroupingId = city } }), false);
                // Searching the city group's column for "ari" matches only the value Paris.
                Assert.Equal(new[] { "paris" }, Titles(context, processId, parser.ConvertFilterToLinq<cf_bp_main_instances>(search, NewYork)));
            }
        }

        [Fact]
        public void ASearchInADateColumnIsNarrowedByTheQueryAndDecidedByThePostProcessingInTheUsersZone()
        {
            using (var context = NewContext())
            {
                // 02:30 UTC is 21:30 the day before in New York in January (UTC-5), 22:30 in July (UTC-4)
                int processId = Seed(context,
                    new cf_bp_main_instances { title = "january", start_date = Utc("2024-01-10 02:30") },
                    new cf_bp_main_instances { title = "july", start_date = Utc("2024-07-10 02:30") },
                    new cf_bp_main_instances { title = "title -09 22:30" },
                    new cf_bp_main_instances { title = "none", start_date = Utc("2024-03-09 12:00") });
                // The search looks for the same text in both the title and the start-date column.
                var columns = new List<ColumnParameter>
                {
                    new ColumnParameter { RegularColumnId = ReportRegularColumnName.TITLE },
                    new ColumnParameter { RegularColumnId = ReportRegularColumnName.START_DATE }
                };
                var filter = DataFilterUtils.CreateSearchFilter(columns, "-09 22:30", null, false);
                var parser = new FormsReportParser(context);
                List<string> PostProcessed()
                {
                    // The call sits inside the local function so it sees the filter as it is at
                    // that moment, including the later negation. The compiled predicate runs in
                    // memory on all of the process's instances, not on the query's result.
                    var post = parser.CreatePostProcessingExpression<cf_bp_main_instances>(filter.RootOperator, NewYork, out bool requiresPostProcessing);
                    Assert.True(requiresPostProcessing);
                    return context.GetPersistenceContext().cf_bp_main_instances.Where(mi => mi.process_id == processId).ToList()
                        .Where(post.Compile()).Select(mi => mi.title).OrderBy(t => t).ToList();
                }

                // The query only narrows: january and july both stay, though only one of them will
                // print as the text in New York, and the title matches directly.
                Assert.Equal(new[] { "january", "july", "title -09 22:30" }, Titles(context, processId, parser.ConvertFilterToLinq<cf_bp_main_instances>(filter, NewYork)));
                // In New York, january's start prints as 21:30 on the 9th (UTC-5) and july's as
                // 22:30 (UTC-4), so only july and the title match.
                Assert.Equal(new[] { "july", "title -09 22:30" }, PostProcessed());

                // negated, the query still holds every instance the post-processing keeps
                filter.RootOperator.Negated = true;
                // Negated, the query drops the title, whose match it decides itself, and keeps
                // each dated instance it cannot rule out, including none.
                Assert.Equal(new[] { "january", "july", "none" }, Titles(context, processId, parser.ConvertFilterToLinq<cf_bp_main_instances>(filter, NewYork)));
                // Post-processing negates the New York comparison: january and none print
                // differently and stay, while july is dropped.
                Assert.Equal(new[] { "january", "none" }, PostProcessed());
            }
        }

        [Fact]
        public void InstancesAreSortedByAColumnByTheCycleTimeWithOrWithoutWeekendsAndByAVariable()
        {
            using (var context = NewContext())
            {
                // 2024-03-08 is a Friday
                int processId = Seed(context,
                    new cf_bp_main_instances { title = "b over weekend", start_date = Utc("2024-03-08 12:00"), end_date = Utc("2024-03-11 12:00"),
                        formatted_variables = { new formatted_variables { attribute_id = 911, value_decimal = 20, cf_bp_data = new cf_bp_data { attribute_id = 911 } } } },
                    new cf_bp_main_instances { title = "a midweek", start_date = Utc("2024-03-12 00:00"), end_date = Utc("2024-03-13 12:00"),
                        formatted_variables = { new formatted_variables { attribute_id = 911, value_decimal = 3, cf_bp_data = new cf_bp_data { attribute_id = 911 } } } });
                // GetSortType must report TKey, because casting the key expression to
                // Expression<Func<cf_bp_main_instances, TKey>> fails for any other key type.
                List<string> Sorted<TKey>(SortParameter sort, bool includeWeekends)
                {
                    Assert.Equal(typeof(TKey), SortingParser.GetSortType(sort, includeWeekends));
                    var key = (Expression<Func<cf_bp_main_instances, TKey>>)SortingParser.ConvertParameterToLinq<cf_bp_main_instances, TKey>(sort, includeWeekends);
                    return context.GetPersistenceContext().cf_bp_main_instances.Where(mi => mi.process_id == processId).OrderBy(key).Select(mi => mi.title).ToList();
                }

                Assert.Equal(new[] { "a midweek", "b over weekend" }, Sorted<string>(new SortParameter { RegularColumnId = ReportRegularColumnName.TITLE }, true));
                var cycleTime = new SortParameter { RegularColumnId = ReportRegularColumnName.CYCLE_TIME };
                // With weekends counted, b's three days from Friday noon to Monday noon outlast
                // a's day and a half, so a sorts first.
                Assert.Equal(new[] { "a midweek", "b over weekend" }, Sorted<int?>(cycleTime, true));
                // Without weekends, b loses Saturday and Sunday and drops to one day, below a's
                // day and a half, so b sorts first.
                Assert.Equal(new[] { "b over weekend", "a midweek" }, Sorted<int?>(cycleTime, false));
                var variable = new SortParameter { AttributesGroupingId = Guid.NewGuid(), AttributesList = new List<int> { 911 }, AttributeType = AttributeType.Number };
                // Sorting by variable 911 as a number compares 3 with 20, so a sorts first.
                Assert.Equal(new[] { "a midweek", "b over weekend" }, Sorted<decimal?>(variable, true));
            }
        }
    }
}
