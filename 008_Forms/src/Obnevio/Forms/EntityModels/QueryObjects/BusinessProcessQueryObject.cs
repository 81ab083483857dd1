/*
 * Loads business process entities with a chosen set of related data and turns them into views that
 * carry instance counts. Callers describe what to preload as a three-level tree of business
 * process, process and form components. GetEagerLoadingEntities flattens that tree into
 * dot-separated navigation paths, which every query method hands to the base QueryObject along
 * with key, filter, sort and paging arguments. The view methods pass the resulting entities to
 * ProjectToView, which pairs each business process with its counts of main instances and running
 * ones, taken from processes whose is_global is 1.
 */
using Obnevio.Forms.EntityModels.QueryObjects.Specifications;
using Obnevio.Forms.EntityModels.QueryObjects.Views;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels.QueryObjects
{
    /// <summary>
    /// Root of the preload tree: Components picks business-process-level relations.
    /// ProcessPreLoading, when set, adds relations under each process, and its FormPreLoading adds
    /// relations under each process's forms.
    /// </summary>
    public class BusinessProcessPreLoadingComponents
    {
        public List<BusinessProcessComponents> Components { get; set; }
        public ProcessPreLoadingComponents ProcessPreLoading { get; set; }
    }

    public class ProcessPreLoadingComponents
    {
        public List<ProcessComponents> Components { get; set; }
        public FormPreLoadingComponents FormPreLoading { get; set; }
    }

    public class FormPreLoadingComponents
    {
        public List<FormComponents> Components { get; set; }
    }

    public class BusinessProcessQueryObject : QueryObject<cf_business_processes> {

        /// <summary>
        /// Looks up one business process by its bp_id column; the preload tree is flattened into
        /// paths, and where and entityContext go to the base query as given.
        /// </summary>
        public cf_business_processes QueryByKey(int keyValue, BusinessProcessPreLoadingComponents eagerLoadingMode = null, System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where = null, IEntityContext entityContext = null)
        {
            return base.QueryByKey("bp_id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), where, entityContext);
        }

        /// <summary>
        /// Same lookup as QueryByKey but left as an IQueryable, so callers can compose or project
        /// it before it runs.
        /// </summary>
        public IQueryable<cf_business_processes> EnumerableQueryByKey(int keyValue, BusinessProcessPreLoadingComponents eagerLoadingMode = null, System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where = null, IEntityContext entityContext = null)
        {
            return base.QueryableQueryByKey("bp_id", keyValue, GetEagerLoadingEntities(eagerLoadingMode), where, entityContext);
        }

        public virtual cf_business_process_view DoViewQueryByKey(int keyValue, BusinessProcessPreLoadingComponents eagerLoadingMode = null,
                                                    System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where = null, IEntityContext entityContext = null)
        {
            // EnumerableQueryByKey yields an IQueryable, so the database-side ProjectToView
            // overload is chosen; FirstOrDefault gives null when no business process has that key.
            return EnumerableQueryByKey(keyValue, eagerLoadingMode, where, entityContext).ProjectToView().FirstOrDefault();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery(string entitySetName, BusinessProcessPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.DoQuery(entitySetName, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery(BusinessProcessPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.DoQuery(GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery(string entitySetName, ISpecification<cf_business_processes> where, BusinessProcessPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.DoQuery(entitySetName, where, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery(ISpecification<cf_business_processes> where, BusinessProcessPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.DoQuery(where, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery(int maximumRows, int startRowIndex, BusinessProcessPreLoadingComponents eagerLoadingMode = null, IEntityContext entityContext = null)
        {
            return base.DoQuery(maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery<TSort>(System.Linq.Expressions.Expression<Func<cf_business_processes, TSort>> sortExpression,
                                                              SortDirection sortDirection, BusinessProcessPreLoadingComponents eagerLoadingMode = null,
                                                              IEntityContext entityContext = null)
        {
            // The single sort expression is passed as both the primary and the secondary ordering,
            // which fills the base method's two-key signature without a second expression.
            return base.DoQuery(sortExpression, sortDirection, sortExpression, sortDirection, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery<TSort>(System.Linq.Expressions.Expression<Func<cf_business_processes, TSort>> sortExpression,
                                                              SortDirection sortDirection, int maximumRows, int startRowIndex, BusinessProcessPreLoadingComponents eagerLoadingMode = null,
                                                              IEntityContext entityContext = null)
        {
            return base.DoQuery(sortExpression, sortDirection, sortExpression, sortDirection, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery<TSort>(System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where,
                                                                System.Linq.Expressions.Expression<Func<cf_business_processes, TSort>> sortExpression,
                                                                SortDirection sortDirection = SortDirection.Ascending,
                int maximumRows = 50, int startRowIndex = 0,
                BusinessProcessPreLoadingComponents eagerLoadingMode = null,
                IEntityContext entityContext = null)
        {
            // Reuses the one sort expression as the then-sort as well; with the defaults it asks
            // for 50 rows starting at index 0, in ascending order.
            return base.DoQuery(where, sortExpression, sortDirection, sortExpression, sortDirection, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }

        public virtual IEnumerable<cf_business_process_view> DoViewQuery<TSort, TThenSort>(System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where,
                                                                System.Linq.Expressions.Expression<Func<cf_business_processes, TSort>> sortExpression,
                                                                SortDirection sortDirection = SortDirection.Ascending,
                                                                System.Linq.Expressions.Expression<Func<cf_business_processes, TThenSort>> thenSortExpression = null, 
                                                                SortDirection thenSortDirection = SortDirection.Ascending,
                int maximumRows = 50, int startRowIndex = 0,
                BusinessProcessPreLoadingComponents eagerLoadingMode = null,
                IEntityContext entityContext = null)
        {
            // Unlike the overloads above, the secondary ordering here is its own expression and
            // direction, independent of the primary one.
            return base.DoQuery(where, sortExpression, sortDirection, thenSortExpression, thenSortDirection, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext).ProjectToView();
        }


        /// <summary>
        /// Returns entities rather than views, so no instance counts are computed; the three sort
        /// keys and directions are handed to the base in primary, then, then2 order.
        /// </summary>
        public virtual IEnumerable<cf_business_processes> DoQuery<TSort, TThenSort, TThenSort2>(System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where,
                                                 System.Linq.Expressions.Expression<Func<cf_business_processes, TSort>> sortExpression,
                                                 SortDirection sortDirection = SortDirection.Ascending,
                                                 System.Linq.Expressions.Expression<Func<cf_business_processes, TThenSort>> thenSortExpression = null,
                                                 SortDirection thenSortDirection = SortDirection.Ascending,
                                                 System.Linq.Expressions.Expression<Func<cf_business_processes, TThenSort2>> thenSort2Expression = null,
                                                 SortDirection thenSort2Direction = SortDirection.Ascending,
                                                 int maximumRows = 50, int startRowIndex = 0,
                                                 BusinessProcessPreLoadingComponents eagerLoadingMode = null,
                                                 IEntityContext entityContext = null)
        {
            return base.DoQuery(where, sortExpression, sortDirection, thenSortExpression, thenSortDirection, thenSort2Expression, thenSort2Direction, maximumRows, startRowIndex, GetEagerLoadingEntities(eagerLoadingMode), entityContext);
        }

        /// <summary>
        /// Counts rows from the base GetQuery for the filter alone, with no preload paths involved.
        /// </summary>
        public virtual int DoQueryForCounts(System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where, IEntityContext entityContext = null)
        {
            return GetQuery(where, entityContext).Count();
        }

        public virtual IEnumerable<cf_business_processes> DoQuery(System.Linq.Expressions.Expression<Func<cf_business_processes, bool>> where, BusinessProcessPreLoadingComponents eagerLoadingMode, IEntityContext entityContext = null)
        {
            return base.DoQuery(where, GetEagerLoadingEntities(eagerLoadingMode), entityContext);
        }


        /// <summary>
        /// Flattens the preload tree into Include paths. A null tree returns null rather than an
        /// empty list. A tree with null Components returns an empty list even when
        /// ProcessPreLoading is set, because the process and form levels are read only inside that
        /// branch. Paths from different components can overlap, and Distinct drops the repeats:
        /// Steps plus RoutingObjects both yield "cf_bp_processes.cf_bp_steps", giving three paths
        /// instead of four.
        /// </summary>
        protected IEnumerable<string> GetEagerLoadingEntities(BusinessProcessPreLoadingComponents eagerLoadingMode)
        {
            if(eagerLoadingMode == null)
            {
                return null;
            }

            List<string> eagerLoadingEntities = new List<string>();

            if (eagerLoadingMode.Components != null)
            {
                foreach(BusinessProcessComponents bpComponent in eagerLoadingMode.Components)
                {
                    var eagerLoadingMappings = EagerLoadingMappingForBP(bpComponent);

                    if(eagerLoadingMappings != null)
                    {
                        eagerLoadingEntities.AddRange(eagerLoadingMappings);
                    }
                }

                if( eagerLoadingMode.ProcessPreLoading != null)
                {
                    // A null process Components list is treated as empty here, so the form level
                    // can still add paths.
                    foreach(ProcessComponents bpComponent in eagerLoadingMode.ProcessPreLoading.Components ?? Enumerable.Empty<ProcessComponents>())
                    {
                        var eagerLoadingMappings = EagerLoadingMappingForProcess(bpComponent);

                        if (eagerLoadingMappings != null)
                        {
                            eagerLoadingEntities.AddRange(eagerLoadingMappings);
                        }
                    }

                    if( eagerLoadingMode.ProcessPreLoading.FormPreLoading != null)
                    {
                        // Form-level paths all start at cf_bp_processes, so they reach the forms
                        // of every process of the business process.
                        foreach (FormComponents formComponent in eagerLoadingMode.ProcessPreLoading.FormPreLoading.Components)
                        {
                            var eagerLoadingMappings = EagerLoadingMappingForForm(formComponent);

                            if (eagerLoadingMappings != null)
                            {
                                eagerLoadingEntities.AddRange(eagerLoadingMappings);
                            }
                        }
                    }
                }
            }
            // Distinct is deferred, so the returned sequence is recomputed from the list each time
            // it is enumerated.
            return eagerLoadingEntities.Distinct();
        }

        /// <summary>
        /// Maps a business-process component to one navigation property on cf_business_processes; a
        /// value with no case returns null, which the caller skips. nameof ties each path string to
        /// its property name at compile time.
        /// </summary>
        private IEnumerable<string> EagerLoadingMappingForBP(BusinessProcessComponents bpComponent)
        {
            switch (bpComponent)
            {
                case BusinessProcessComponents.Processes:
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) };
                case BusinessProcessComponents.Creator:
                    return new string[] { nameof(cf_business_processes.cf_user_snapshot) };
                case BusinessProcessComponents.Cache:
                    return new string[] { nameof(cf_business_processes.cf_blobcache) };
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Maps a process component to paths rooted at cf_bp_processes, with each nested level
        /// joined by a dot; for example, Steps gives "cf_bp_processes.cf_bp_steps". Several cases
        /// repeat the steps path and rely on the Distinct in GetEagerLoadingEntities.
        /// </summary>
        private IEnumerable<string> EagerLoadingMappingForProcess(ProcessComponents pComponent)
        {
            switch (pComponent)
            {
                case ProcessComponents.Steps:
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_steps) };
                case ProcessComponents.RoutingObjects:
                    return new string[] {
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_steps),
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_transitions),
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_non_executables)
                    };
                // The same three collections as RoutingObjects, plus each step's
                // cf_bp_step_form_mapping, so this case does not need RoutingObjects alongside it.
                case ProcessComponents.RoutingObjectsWithFormMapped:
                    return new string[] {
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_steps),
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_steps) + "." + nameof(cf_bp_steps.cf_bp_step_form_mapping),
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_transitions),
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_non_executables)
                    };
                case ProcessComponents.Forms:
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_forms) };
                case ProcessComponents.Attributes:
                    // The last segment is the literal "attributes_grouping_key" rather than a
                    // nameof, so renaming that property would not be caught at compile time.
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_dataset) + "." + nameof(cf_bp_dataset.member),
                                    nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_dataset) + "."  + nameof(cf_bp_dataset.attributes_grouping_map) + "." + "attributes_grouping_key"
                    };
                case ProcessComponents.Variables:
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.starting_entity) };
                case ProcessComponents.MileStones:
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_milestones) };
                case ProcessComponents.SwimmingLanes:
                    return new string[] { nameof(cf_business_processes.cf_bp_processes) + "." + nameof(cf_bp_processes.cf_bp_swimming_lanes) };
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// Maps a form component to paths under each process; '.' is a char here, and string plus
        /// char gives the same dotted text as the other mappings.
        /// </summary>
        private IEnumerable<string> EagerLoadingMappingForForm(FormComponents pComponent)
        {
            switch (pComponent)
            {
                // Fields and Attributes share one case, which loads both the forms and the dataset
                // of every process.
                case FormComponents.Fields:
                case FormComponents.Attributes:
                    return new string[] {
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_forms),
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_bp_dataset) };
                // Loads the rules of each form and, under each rule, its criteria and targets;
                // each dotted Include also loads the levels in between.
                case FormComponents.FieldRules:
                    return new string[] {
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_forms) + '.' + nameof(cf_forms.cf_rules),
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_forms) + '.' + nameof(cf_forms.cf_rules) + '.' + nameof(cf_rules.cf_rule_criterion),
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_forms) + '.' + nameof(cf_forms.cf_rules) + '.' + nameof(cf_rules.cf_rule_target)
                    };
                case FormComponents.Theme:
                    return new string[] {
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_forms) + '.' + nameof(cf_forms.cf_thmem) 
                    };
                case FormComponents.LookupRules:
                    return new string[] {
                        nameof(cf_business_processes.cf_bp_processes) + '.' + nameof(cf_bp_processes.cf_forms) + '.' + nameof(cf_forms.cf_lookup_tokens) 
                    };
                default:
                    break;
            }

            return null;
        }
    }

    public static class BusinessProcessQueryObjectExtension
    {
        /// <summary>
        /// Computes counts and entities separately, so the source query runs twice: first as a
        /// database projection of bp_id with the two counts into a dictionary, then for the
        /// entities themselves. The total counts main instances, of processes with is_global 1,
        /// whose status is not 99; the in-progress count takes those whose status is
        /// RoutingMainInstanceStatus.Running.
        /// </summary>
        public static IEnumerable<cf_business_process_view> ProjectToView(this IQueryable<cf_business_processes> bpListQuery)
        {
            var instanceCounts = bpListQuery.Select(bp => new
            {
                bp.bp_id,
                TotalInstanceCount = bp.cf_bp_processes
                                            .Where(p => p.is_global == 1)
                                            .SelectMany(p => p.cf_bp_main_instances)
                                            .Where(mi => mi.status != 99)
                                            .Count(),
                InstanceInProgressCount = bp.cf_bp_processes
                                            .Where(p => p.is_global == 1)
                                            .SelectMany(p => p.cf_bp_main_instances)
                                            .Where(mi => mi.status == (int)RoutingMainInstanceStatus.Running)
                                            .Count()
            }).ToDictionary(c => c.bp_id);

            // AsEnumerable runs the query as given, including any Include paths it already
            // carries, and the views are built in memory.
            var views = bpListQuery.AsEnumerable().Select(bp => new cf_business_process_view()
            {
                BusinessProcess = bp
            }).ToList();

            // Views and counts are matched by bp_id, not by position, so the entity query's row
            // order does not have to match the count query's.
            for (int i = 0; i < views.Count(); i++)
            {
                var counts = instanceCounts[views[i].BusinessProcess.bp_id];
                views[i].TotalInstanceCount = counts.TotalInstanceCount;
                views[i].InstanceInProgressCount = counts.InstanceInProgressCount;
            }

            return views;
        }

        /// <summary>
        /// In-memory version for sequences that are already loaded: the same counts are computed
        /// per element from its cf_bp_processes and their cf_bp_main_instances, so those
        /// collections must be loaded or loadable. The Select is deferred and reruns on each
        /// enumeration.
        /// </summary>
        public static IEnumerable<cf_business_process_view> ProjectToView(this IEnumerable<cf_business_processes> bpListQuery)
        {
            return bpListQuery.Select(bp => new cf_business_process_view()
            {
                BusinessProcess = bp,
                TotalInstanceCount = bp.cf_bp_processes
                                            .Where(p => p.is_global == 1)
                                            .SelectMany(p => p.cf_bp_main_instances)
                                            .Where(mi => mi.status != 99)
                                            .Count(),
                InstanceInProgressCount = bp.cf_bp_processes
                                            .Where(p => p.is_global == 1)
                                            .SelectMany(p => p.cf_bp_main_instances)
                                            .Where(mi => mi.status == (int)RoutingMainInstanceStatus.Running)
                                            .Count()
            });
        }
    }
}
