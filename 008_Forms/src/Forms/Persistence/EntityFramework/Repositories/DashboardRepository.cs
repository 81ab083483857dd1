using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.CommonUtils.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Forms.Persistence.EntityFramework.Repositories
{
    /// <summary>
    /// This repository encapsulates data access operations for those data entities related to the dashboard.
    /// </summary>
    public class DashboardRepository : IDashboardRepository
    {
        /// <summary>
        /// This repository's Forms database context. To preserve the Dependency Inversion Principle, this class promises to only use the
        /// object initialized to this member as an IFormsEntities, and not as a FormsEntities. IFormsEntities does not know how to 
        /// SaveChanges from the database, so this repository cannot do that. That's the job of the repository's client, i.e. the controller. 
        /// </summary>
        private readonly IFormsEntities _dbContext;

        /// <summary>
        /// An application context having permissions and controlling access to this repository's client. To preserve the Dependency Inversion Principle,
        /// this class promises to retrieve the _dbContext from the _appContext. But what do we need the _appContext for? Suppose the dashboard repository's
        /// client, the dashboard controller, gets called and the dashboard repository object is initialized in the dashboard controller constructor. It's not possible
        /// in this context to know the URL of the request because the call to the dashboard controller may have come from another controller! So the dashboard repository
        /// cannot know which user made the initial request. So it's the job of the dashboard controller, not the dashboard repository, to know the user and therefore
        /// the FormsEntities database context. Then it can explicitly pass the FormsEntities database context into the dashboard repository which will use it on 
        /// subsequent operations. Furthermore, the dashboard controller can also explicitly pass in the application context because some operations, not the calling one
        /// but subsequent ones, will require that the user get re-authenticated (that is, the security model will now be aware of somebody else making additional calls, 
        /// for example, to business process repositories).
        /// </summary>
        private readonly IEntityContext _appContext;

        private BusinessProcessRepository _BusinessProcessRepository;

        public DashboardRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            else
            {
                _appContext = appContext;
                _dbContext = appContext.GetPersistenceContext();
                _BusinessProcessRepository = new BusinessProcessRepository(_appContext);
                if (_dbContext == null)
                {
                    throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Gets all database records corresponding to this repository's entity model.
        /// </summary>
        public IQueryable<dashboard> All
        {
            get
            {
                return _dbContext.dashboard;
            }
        }

        public void Delete(object o)
        {
            throw new NotImplementedException();
        }

        public virtual dashboard Find(object o)
        {
            return _dbContext.dashboard.FirstOrDefault(i => i.id == (int)o);
        }

        /// <summary>
        /// Finds a dashboard record by its ID or throws an exception if it does not find one.
        /// </summary>
        /// <param name="id">The ID of the record.</param>
        /// <returns>The dashboard record with the given ID.</returns>
        /// <exception cref="CymeTixException" />
        public dashboard GetDashboardById(int id)
        {
            dashboard d = _dbContext.dashboard.FirstOrDefault(d1 => (d1.id == id));
            if (d == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DashboardNotFound);
            }
            return d;
        }

        /// <summary>
        /// Gets DashboardData with the given BP ID and type, throws an exception if it does not find it.
        /// </summary>
        /// <param name="bpid">The Business Process ID of the record.</param>
        /// <param name="type">The type of the record.</param>
        /// <returns>The dashboard record found.</returns>
        /// <exception cref="CymeTixException" />
        public dashboard GetDashboardByBpid(int bpid, DashboardType type)
        {
            dashboard d = _dbContext.dashboard.FirstOrDefault(d1 => (d1.bp_id == bpid && d1.type == type.Type));
            if (d == null)
            {
                throw CymeTixExceptionFactory.Current.NewException(FormsErrorCode.DashboardNotFound);
            }
            return d;
        }

        public dashboard FindIncluding(object o, params System.Linq.Expressions.Expression<Func<dashboard, object>>[] includeProperties)
        {
            return _dbContext.AllIncluding(includeProperties).Where(d => d.id == (int)o).SingleOrDefault();
        }

        public dashboard FindIncludingOptimized(object o, params System.Linq.Expressions.Expression<Func<dashboard, object>>[] includeProperties)
        {
            return _dbContext.AllIncludingOptimized(includeProperties).Where(d => d.id == (int)o).SingleOrDefault();
        }

        public void InsertGraph(dashboard d)
        {
            _dbContext.dashboard.Add(d);
        }

        public void InsertOrUpdate(dashboard d)
        {
            if (d.id == 0)
            {
                _dbContext.Entry(d).State = System.Data.Entity.EntityState.Added;
            }
            else
            {
                _dbContext.Entry(d).State = System.Data.Entity.EntityState.Modified;
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Saves dashboard and dashboard_security records associated with a business process to the database.
        /// </summary>
        /// <param name="bpid">The business process id to reach the dashboard.</param>
        public void CreatePerformanceDashboard(int bpid)
        {
            cf_business_processes bp = cf_business_processes.GetBusinessProcessByBpId(_appContext, bpid);

            if (bp != null)
            {
                CreatePerformanceDashboard(bp);
            }
        }

        /// <summary>
        /// Saves dashboard and dashboard_security records associated with a business process to the database.
        /// </summary>
        /// <param name="bp">The business process to save.</param>
        public void CreatePerformanceDashboard(cf_business_processes bp)
        {
            if (!_DashboardAlreadyExists(bp, 1))
            {
                InsertGraph(new dashboard()
                {
                    cf_business_processes = bp,
                    type = (byte)1,
                });
            }
        }

        /**
         * Gets the dashboard name to be used as the dashboard title
         */
        public string GetDashboardName(int bpid)
        {
            cf_business_processes bp = _BusinessProcessRepository.GetBusinessProcessByBpId(bpid);
            if (bp == null)
            {
                return null;
            }
            return GetDashboardName(bp.name);
        }

        /**
         * Gets the dashboard name that would be used as the dashboard title if a dashboard existed for this business process
         */
        public string GetDashboardName(string bpName)
        {
            return bpName;
        }

        /**
         * @param viewers  all IDs of users and groups that existed in the client view model
         */
        public void UpdateSecurity(int dash_id, IEnumerable<cf_v_user_group_in_role> viewers)
        {
            dashboard d = Find(dash_id);
            
            if (d != null)
            {
                List<int> userIds = new List<int>();
                List<int> grpIds = new List<int>();

                foreach (cf_v_user_group_in_role v in viewers.Where(v => !v.IsGroup))
                {
                    cf_users user = cf_users.GetSingleUserBySid(_appContext, v.Sid, UserPreLoading.None);
                    if (user!= null)
                    {
                        userIds.Add(user.user_id);
                    }
                }

                foreach (cf_v_user_group_in_role v in viewers.Where(v => v.IsGroup))
                {
                    cf_usergroups grp = cf_usergroups.GetGroupBySid(_appContext, v.Sid);
                    if (grp != null)
                    {
                        grpIds.Add(grp.group_id);
                    }
                }

                // remove removed
                foreach (dashboard_security ds in d.dashboard_security.Where(s => s.type == (byte)0 && !userIds.Contains(s.user_group_id)).ToList())
                {
                    ds.Remove(_appContext);
                }

                foreach (dashboard_security ds in d.dashboard_security.Where(s => s.type == (byte)1 && !grpIds.Contains(s.user_group_id)).ToList())
                {
                    ds.Remove(_appContext);
                }
                
                foreach (int uid in userIds)
                {
                    if (d.dashboard_security.FirstOrDefault(s => s.type == (byte)0 && s.user_group_id == uid) == null)
                    {
                        // add added new
                        d.dashboard_security.Add(new dashboard_security()
                        {
                            type = (byte)0,
                            user_group_id = uid,
                        });
                    }                
                }

                foreach (int gid in grpIds)
                {
                    if (d.dashboard_security.FirstOrDefault(s => s.type == (byte)1 && s.user_group_id == gid) == null)
                    {
                        // add added new
                        d.dashboard_security.Add(new dashboard_security()
                        {
                            type = (byte)1,
                            user_group_id = gid,
                        });
                    }
                }
            }
        }

        /**
         * @return  a list containing all viewers of this dashboard as usergroups (instead of as type-value pairs)
         */
        public IEnumerable<cf_v_user_group_in_role> GetSecurity(int dash_id)
        {
            dashboard d = Find(dash_id);
            List<cf_v_user_group_in_role> l = new List<cf_v_user_group_in_role>();

            if (d != null)
            {
                IEnumerable<dashboard_security> userIds = d.dashboard_security.Where(s => s.type == 0);
                IEnumerable<dashboard_security> groupIds = d.dashboard_security.Where(s => s.type == 1);

                foreach (dashboard_security s in userIds)
                {
                    cf_users user = cf_users.GetSingleUserById(_appContext, s.user_group_id);
                    if (user != null)
                    {
                        l.Add(new cf_v_user_group_in_role()
                        {
                            IsGroup = false,
                            Sid = user.sid,
                            Name = user.username,
                            RDN = user.displayname,
                        });
                    }
                }

                foreach (dashboard_security s in groupIds)
                {
                    cf_usergroups grp = cf_usergroups.GetGroupById(_appContext, s.user_group_id);
                    if (grp != null)
                    {
                        l.Add(new cf_v_user_group_in_role()
                        {
                            IsGroup = true,
                            Sid = grp.sid,
                            Name = grp.full_group_name,
                            RDN = grp.friendly_name,
                        });
                    }
                }
            }

            return l;
        }

        public void ToggleFav(int dash_id, int uid)
        {
            dashboard d = Find(dash_id);

            if (d != null)
            {
                if (!d.cf_users.Any(u => u.user_id == uid))
                {
                    cf_users user = cf_users.GetSingleUserById(_appContext, uid);
                    if (user != null)
                    {
                        d.cf_users.Add(user);
                    }
                } else
                {
                    cf_users user = cf_users.GetSingleUserById(_appContext, uid);
                    if (user != null)
                    {
                        d.cf_users.Remove(user);
                    }
                }
            }
        }

        /**
         * @return  a boolean describing having dashboard of param type related to a business process
         */
        private bool _DashboardAlreadyExists(cf_business_processes bp, byte type)
        {
            return bp.dashboard.Any(d => d.type == type);
        }

        public IEnumerable<dashboard_security> GetSecurityViewerListByBpid(int bpid, DashboardType type)
        {
            return GetDashboardByBpid(bpid, type).dashboard_security;
        }
    }
}
