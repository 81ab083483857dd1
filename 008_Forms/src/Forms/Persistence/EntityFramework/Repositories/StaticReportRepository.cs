/*
 * Persists static reports: the report record with its process mapping and row level security, its
 * data rows, per-user favorites and access rights. Each data row is stored as one XML string.
 * Every method works on one persistence context obtained from the IEntityContext and only stages
 * changes, so callers save afterwards. CreateNewStaticReportInstance starts a report in the
 * UpdatingData status. SetColumnDefs, InsertRows, SetSrInstanceStatus and UpdateName then work on
 * a report by its id. Access rights resolve each sid to a user or a group through the cf_users and
 * cf_usergroups lookups, which take the IEntityContext itself.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using System;
using System.Linq;
using System.Collections.Generic;
using WebCommonCtrls;
using System.Xml.Linq;

namespace Forms.Persistence.EntityFramework.Repositories {
    public partial class StaticReportRepository : IStaticReportRepository {
        private readonly IFormsEntities _dbContext;
        /// <summary>
        /// Kept because the user and group lookups in SetAccessRights take the application context
        /// rather than the persistence context.
        /// </summary>
        private readonly IEntityContext _appContext;

        public StaticReportRepository(IEntityContext appContext) {
            if (appContext == null) {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();
            _appContext = appContext;
            if (_dbContext == null) {
                throw new ArgumentException();
            }
        }

        #region Repository Standards
        public cf_bp_static_reports Find(object srId) {
            // The key must be a boxed int; any other type fails the cast.
            return _dbContext.cf_bp_static_reports.FirstOrDefault(sr => sr.sr_id == (int)srId);
        }
        public cf_bp_static_reports FindIncluding(object srId, params System.Linq.Expressions.Expression<Func<cf_bp_static_reports, object>>[] includeProperties) {
            return _dbContext.cf_bp_static_reports.AllIncluding(includeProperties).Where(sr => sr.sr_id == (int)srId).SingleOrDefault();
        }
        public cf_bp_static_reports FindIncludingOptimized(object srId, params System.Linq.Expressions.Expression<Func<cf_bp_static_reports, object>>[] includeProperties) {
            return _dbContext.cf_bp_static_reports.AllIncludingOptimized(includeProperties).Where(sr => sr.sr_id == (int)srId).SingleOrDefault();
        }
        public void InsertOrUpdate(cf_bp_static_reports entity) {
            // A zero sr_id means a new report and is staged as Added. Any other id is staged as
            // Modified, so all its properties are written on save.
            if (entity.sr_id == default(int)) {
                // New entity
                _dbContext.Entry(entity).State = System.Data.Entity.EntityState.Added;
            } else {
                // Existing entity
                _dbContext.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            }
        }
        public void InsertGraph(cf_bp_static_reports entity) {
            //Required by Interface IEntityRepository
            _dbContext.cf_bp_static_reports.Add(entity);
        }
        public void Dispose() {     }
        #endregion

        public cf_bp_static_reports GetStaticReportInstance(int sr_id) {
            return _dbContext.cf_bp_static_reports.FirstOrDefault(r => r.sr_id == sr_id);
        }
        /// <summary>
        /// Returns the first report with this name; names are not made unique here.
        /// </summary>
        public cf_bp_static_reports GetStaticReportInstance(string name) {
            return _dbContext.cf_bp_static_reports.FirstOrDefault(r => r.name == name);
        }
        public IQueryable<cf_bp_static_reports> GetStaticReportInstancesByBpId(int bp_id) {
            // Matches reports that have a process mapping row for this bp_id. The query is
            // returned unexecuted, so callers can refine it before it runs.
            return _dbContext.cf_bp_static_reports.Where(sr => sr.static_report_process_mapping.Any(bp => bp.bp_id == bp_id));
        }
        public bool StaticReportExists(int sr_id) {
            return _dbContext.cf_bp_static_reports.Any(r => r.sr_id == sr_id);
        }
        public bool StaticReportExists(string name) {
            return _dbContext.cf_bp_static_reports.Any(r => r.name == name);
        }
        /// <summary>
        /// Tells whether a report other than sr_id already uses the name. For example, renaming
        /// report 7 to a name held only by report 7 gives false, while a name held by report 9
        /// gives true.
        /// </summary>
        public bool StaticReportExists(int sr_id, string name) {
            return _dbContext.cf_bp_static_reports.Any(r => r.sr_id != sr_id && r.name == name);
        }


        /// <summary>
        /// Returns the subset of the given ids that exist, in no guaranteed order. For example, [3,
        /// 8, 11] with only 3 and 11 stored gives 3 and 11.
        /// </summary>
        public List<int> FilterExistingSnapshots(int[] srIds) {
            return _dbContext.cf_bp_static_reports
                .Where(sr => srIds.Contains(sr.sr_id))
                .Select(sr => sr.sr_id)
                .ToList();
        }


        /// <summary>
        /// The mapping rows copy each process's id and name. The creator's sid gets a User security
        /// row, so the new report carries its first access right from the start.
        /// </summary>
        public cf_bp_static_reports CreateNewStaticReportInstance(string name, string created_by, string created_by_sid, string sr_def_name, IEnumerable<cf_business_processes> processes, ReportType type, int? chart_type) {
            var staticreport = new cf_bp_static_reports {
                name = name,
                created_at = DateTime.UtcNow,
                created_by = created_by,
                created_by_sid = created_by_sid,
                status = StaticReportStatus.UpdatingData,
                sr_def_name = sr_def_name,
                type = type,
                chart_type = (byte?) chart_type
            };

            foreach (var p in processes) {
                staticreport.static_report_process_mapping.Add(new static_report_process_mapping {
                    bp_id = p.bp_id,
                    bp_name = p.name,
                });
            }

            // add row level security
            staticreport.static_report_security.Add(new static_report_security {
                user_group_sid = created_by_sid,
                type = (byte)(AssigneeType.User),
            });

            // Adding the report stages the mapping and security rows attached to it as well.
            _dbContext.cf_bp_static_reports.Add(staticreport);

            return staticreport;
        }

        public void SetColumnDefs(int sr_id, string cols) {
            var report = GetStaticReportInstance(sr_id);
            // A report that is not found is ignored.
            if (report != null) report.cols = cols;
        }

        /// <summary>
        /// Row i of data becomes one XML string whose id is i, and isds[i] becomes its isd when
        /// given. isds may be null, but when present it needs at least as many entries as data, or
        /// the indexer throws.
        /// </summary>
        public void InsertRows(int sr_id, List<string> isds, List<List<object>> data) {
            _dbContext.cf_static_report_data.AddRange(
                data.Select((r, i) => new cf_static_report_data {
                    sr_id = sr_id,
                    data = GetXmlForRow(i, isds?[i], data[i])
                })
            );
        }

        /// <summary>
        /// Builds a row element with an id, an optional isd and one colN element per value. A null
        /// value gives an empty colN, a plain value gives its text, and a list gives one v child
        /// per item, with list items nested one level deeper. For example, row [5, null, [a, [b,
        /// c]]] gives col0 "5", an empty col1, and col2 holding v "a" and a v that contains v "b"
        /// and v "c".
        /// </summary>
        private string GetXmlForRow(int index, string isd, List<object> row) {
            var doc = new XDocument();

            var rootNode = new XElement("row");
            var idNode = new XElement("id");
            idNode.Value = index.ToString();
            rootNode.Add(idNode);

            if (isd != null) {
                var isdNode = new XElement("isd");
                isdNode.Value = isd;
                rootNode.Add(isdNode);
            }

            for (int i = 0; i < row.Count; i++) {
                var fieldNode = new XElement("col" + i);
                if (row[i] != null) {

                    // Lists are recognised by comparing the type's name with that of the open
                    // generic List type.
                    if (row[i].GetType().Name == typeof(List<>).Name) {
                        foreach (var cell in (IEnumerable<object>) row[i]) {
                            var valueNode = new XElement("v");
                            if (cell != null) {
                                if (cell.GetType().Name == typeof(List<>).Name) {
                                    foreach (var cellElement in (IEnumerable<object>) cell) {
                                        var elementNode = new XElement("v");
                                        if (cellElement != null) {
                                            // Only the two list levels get their own elements;
                                            // anything inside the inner level is written with
                                            // ToString.
                                            elementNode.Value = StringUtility.GetValidXmlString(cellElement.ToString());
                                        }
                                        valueNode.Add(elementNode);
                                    }
                                } else {
                                    valueNode.Value = StringUtility.GetValidXmlString(cell.ToString());
                                }
                            }
                            fieldNode.Add(valueNode);
                        }
                    } else {
                        fieldNode.Value = StringUtility.GetValidXmlString(row[i].ToString());
                    }
                }
                rootNode.Add(fieldNode);
            }

            doc.Add(rootNode);

            // XDocument.ToString writes the indented element tree without an XML declaration.
            return doc.ToString();
        }



        public void SetSrInstanceStatus(int sr_id, StaticReportStatus status) {
            var rep = GetStaticReportInstance(sr_id);
            if (rep != null) {
                // A missing report leaves the call a no-op; the same holds for UpdateName.
                rep.status = status;
            }
        }

        public void UpdateName(int sr_id, string newName) {
            var instance = GetStaticReportInstance(sr_id);
            if (instance != null) {
                instance.name = newName;
            }
        }

        /// <summary>
        /// Returns the ids of every report this user marked as favorite.
        /// </summary>
        public List<int> GetFavoriteList(int user_id) {
            return _dbContext.static_report_favs.Where(f => f.user_id == user_id).Select(f => f.sr_id).ToList();
        }

        /// <summary>
        /// Acts only on an existing report. It adds a favorite row when isFav is true and none is
        /// found, and removes the found row when isFav is false. Every other combination changes
        /// nothing.
        /// </summary>
        public void SetFavorite(int user_id, int sr_id, bool isFav) {
            if (StaticReportExists(sr_id)) {
                var fav = _dbContext.static_report_favs.FirstOrDefault(f => f.user_id == user_id && f.sr_id == sr_id);
                if (fav == default(static_report_favs) && isFav) {// doesn't exist
                    _dbContext.static_report_favs.Add(new static_report_favs() {
                        user_id = user_id,
                        sr_id = sr_id
                    });
                } else if (fav != default(static_report_favs) && !isFav) {
                    _dbContext.static_report_favs.Remove(fav);
                }
            }
        }

        public List<static_report_security> GetAccessRights(int[] srIds) {

            // The rows are returned only when every sid found appears as many times as there are
            // ids. For example, ids [1, 2] with sid A on both reports give A's two rows, but if
            // sid B sits only on report 1, the result is empty. A repeated id raises the needed
            // count, so [1, 1] needs two rows per sid.
            var results = _dbContext.static_report_security.Where(s => srIds.Contains(s.sr_id));
            if (results.GroupBy(s => s.user_group_sid).All(g => g.Count() == srIds.Count())) {
                // all reports have common row level security settings.
                return results.ToList();
            }

            return new List<static_report_security>();
        }

        public void SetAccessRights(int[] srIds, IEnumerable<string> userGroupSids) {

            foreach (var sr_id in srIds) {
                if (StaticReportExists(sr_id)) {

                    // delete all existing access right settings
                    var oldSetting = _dbContext.static_report_security.Where(s => s.sr_id == sr_id);
                    // Each existing report loses all its current rights before the new set is
                    // added, so the given sids replace the old ones. Unknown report ids are
                    // skipped.
                    _dbContext.static_report_security.RemoveRange(oldSetting);

                    // create new access right settings for selected users/groups
                    foreach (var sid in userGroupSids) {

                        // determine whether the selected sid is a registered user in table 'cf_users' or a registered group.
                        var selectedUser = cf_users.GetSingleUserBySid(_appContext, sid);
                        var mapping = new static_report_security();
                        // A sid is stored as User when it resolves to a user, and otherwise as
                        // Group when it resolves to a group. The user check wins if both would
                        // match, and a sid matching neither is dropped.
                        if (selectedUser != null) {
                            mapping.user_group_sid = sid;
                            mapping.type = (byte) AssigneeType.User;
                            mapping.sr_id = sr_id;
                            _dbContext.static_report_security.Add(mapping);
                        } else {
                            var registerdUserGroup = cf_usergroups.GetGroupBySid(_appContext, sid);
                            if (registerdUserGroup != null) {
                                mapping.user_group_sid = sid;
                                mapping.type = (byte) AssigneeType.Group;
                                mapping.sr_id = sr_id;
                                _dbContext.static_report_security.Add(mapping);
                            }
                        }
                    }
                }
            }
        }

        public void DeleteStaticReports(int[] srList) {
            // delete report instance
            IQueryable<cf_bp_static_reports> reps = _dbContext.cf_bp_static_reports.Where(sr => srList.Contains(sr.sr_id));
            
            // delete report data
            IQueryable<cf_static_report_data> repData = _dbContext.cf_static_report_data.Where(srd => srList.Contains(srd.sr_id));
            // Stages removal of the data rows and report rows for every listed id; ids that are
            // not found simply match nothing.
            _dbContext.cf_static_report_data.RemoveRange(repData);
            
            _dbContext.cf_bp_static_reports.RemoveRange(reps);
        }

        public void DeleteReportGenerationProgress(int sr_id)
        {
            // delete report data
            IQueryable<cf_static_report_data> repData = _dbContext.cf_static_report_data.Where(srd => srd.sr_id == sr_id);
            // Removes only this report's data rows and keeps the report record itself.
            _dbContext.cf_static_report_data.RemoveRange(repData);
        }

    }
}
