using System;
using System.Collections.Generic;
using System.Linq;
using Obnevio.Forms.CommonUtils;
using Obnevio.Forms.CommonUtils.DataFilter;
using Obnevio.Forms.CommonUtils.Exceptions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.SharedServices.QueryServices;
using Xunit;

namespace Obnevio.Forms.Tests
{
    /// <summary>
    /// 019's query services as the background callers (009's exports, 018's scheduled reports) run them: a database context and
    /// the identity of the user they act for.
    /// </summary>
    public class QueryServicesTests
    {
        private static DateTime Utc(string date) => DateTime.Parse(date, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>A stored user and the identity it signs in with.</summary>
        private static ObnevioIdentity NewUser(GeneralEntityContext context, string name)
        {
            var user = new cf_users { username = name, displayname = name, sid = "S-1-5-" + Guid.NewGuid().ToString("N"), user_type = UserType.Forms };
            context.GetPersistenceContext().cf_users.Add(user);
            context.Commit();
            return new ObnevioIdentity(name, Guid.Empty, user.sid, 0, user.user_id);
        }

        /// <summary>One business process with the instances; returns the business process id.</summary>
        private static int Seed(GeneralEntityContext context, params cf_bp_main_instances[] instances)
        {
            var name = "query" + Guid.NewGuid().ToString("N").Substring(0, 12);
            var process = new cf_bp_processes { process_name = name, cf_business_processes = new cf_business_processes { name = name } };
            foreach (var instance in instances)
            {
                instance.cf_bp_processes = process;
                instance.cf_user_snapshot ??= new cf_user_snapshot { username = "ann", displayname = "Ann" };
                context.GetPersistenceContext().cf_bp_main_instances.Add(instance);
            }
            context.Commit();
            return process.cf_business_processes.bp_id;
        }

        [Fact]
        public void TheInstanceListIsFilteredAndSortedAsTheExportAsksForIt()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "viewer");
                int bpId = Seed(context,
                    new cf_bp_main_instances { title = "order one", status = 1, start_date = Utc("2024-03-10 03:30") },
                    new cf_bp_main_instances { title = "order two", status = 2, start_date = Utc("2024-03-11 06:00") },
                    new cf_bp_main_instances { title = "invoice", status = 1, start_date = Utc("2024-03-12 07:00") });

                var sorts = new List<SortParameter>
                {
                    new SortParameter { RegularColumnId = ReportRegularColumnName.StartDate, Direction = SortDirection.Descending },
                    new SortParameter { RegularColumnId = ReportRegularColumnName.StartDate, Direction = SortDirection.Descending }
                };
                var result = new DrilldownServices(context, identity, "all")
                    .Get(bpId, "{\"InstanceName\":\"order\"}", 0, sorts: sorts,
                        tz: "UTC", isDownload: true, noAuthCheck: true);

                Assert.Equal(2, result.TotalCount);
                Assert.Equal(new[] { "order two", "order one" }, result.InstanceMetricDCList.Select(i => i.InstanceName));
            }
        }

        [Fact]
        public void AReportIsRefusedToAUserWithoutTheRole()
        {
            using (var context = TestDatabase.NewContext())
            {
                var identity = NewUser(context, "nobody");
                int bpId = Seed(context, new cf_bp_main_instances { title = "secret", status = 1 });
                var authorization = new AuthorizationServices(context, identity);

                Assert.False(authorization.IsDataAdmin(bpId));
                var access = authorization.GetMetricsTableAuthorization(bpId);
                Assert.Equal(AccessType.None, access.AccessType);
                var error = Assert.Throws<CymeTixException>(() => authorization.CheckAuthorization(access));
                Assert.Equal(FormsErrorCode.NoAccess, error.ErrorCode);
            }
        }
    }
}
