using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.EntityModels.Repositories.Variables;

namespace Forms.Persistence.EntityFramework.Repositories.Variables
{
    public class DatasetRepository : IDatasetRepository
    {
        private readonly IFormsEntities _dbContext;

        /// <summary>
        ///     Constructor
        /// </summary>
        public DatasetRepository(IEntityContext appContext)
        {
            if (appContext == null)
            {
                throw new ArgumentNullException("appContext");
            }
            _dbContext = appContext.GetPersistenceContext();

            if (_dbContext == null)
            {
                throw new ArgumentException();
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        ///     Gets all cf_bp_dataset
        /// </summary>
        public IQueryable<cf_bp_dataset> All
        {
            get { return _dbContext.cf_bp_dataset; }
        }

        /// <summary>
        ///     Query on all cf_bp_dataset that have an attribute id in the list
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IQueryable<cf_bp_dataset> FindAll(List<int> ids)
        {
            var query = _dbContext.cf_bp_dataset.Where(d => ids.Contains(d.attribute_id));
            return query;
        }

        /// <summary>
        ///     Query on cf_bp_dataset corresponding to a specific agk
        /// </summary>
        /// <param name="agkId"></param>
        /// <returns></returns>
        public IQueryable<cf_bp_dataset> FindAllByAgk(Guid agkId)
        {
            var attrIds = from m in _dbContext.attributes_grouping_map
                where m.attributes_grouping_key_guid == agkId
                select m.attribute_id;

            var query = from d in _dbContext.cf_bp_dataset
                where attrIds.Contains((d.attribute_id))
                select d;

            return query;
        }

        /// <summary>
        ///     Query on cf_bp_dataset corresponding to a list of agk's
        /// </summary>
        /// <param name="agkIds"></param>
        /// <returns></returns>
        public IQueryable<cf_bp_dataset> FindAllByAgk(List<Guid> agkIds)
        {
            var attrIds = from m in _dbContext.attributes_grouping_map
                where agkIds.Contains(m.attributes_grouping_key_guid)
                select m.attribute_id;

            var query = from d in _dbContext.cf_bp_dataset
                where attrIds.Contains((d.attribute_id))
                select d;

            return query;
        }

        public Dictionary<Guid,
              Tuple<string, List<int>>>
            GetAttrGrpIdNameAttrListMap(List<Guid> agkIds)
        {
            var map =
                new Dictionary<Guid, Tuple<string, List<int>>>();
            if (agkIds != null && agkIds.Any())
            {
                map =
                    _dbContext.attributes_grouping_map.Where(
                            m => agkIds.Contains(m.attributes_grouping_key_guid))
                        .GroupBy(m => m.attributes_grouping_key)
                        .ToDictionary(
                            group => group.Key.attributes_grouping_key_guid,
                            group => Tuple.Create(group.Key.attributes_grouping_name, group.Select(g => g.attribute_id).ToList()));
            }

            return map;
        }

        public Dictionary<Guid, List<cf_bp_dataset>> GetAttrGrpIdToDatasetMap(List<Guid> agkIds)
        {
            var map = new Dictionary<Guid, 
                List<cf_bp_dataset>>();
			
            if (agkIds != null && agkIds.Any())
            {
                map =
                    _dbContext.attributes_grouping_map.Where(
                            m => agkIds.Contains(m.attributes_grouping_key_guid))
                        .GroupBy(m => m.attributes_grouping_key)
                        .ToDictionary(
                            group => group.Key.attributes_grouping_key_guid,
                            group => group.Select(g => g.cf_bp_dataset).ToList());
            }

            return map;
        }

        /// <summary>
        ///     Find single attributes_grouping_key by GUID
        /// </summary>
        /// <param name="agkId"></param>
        /// <returns></returns>
        public attributes_grouping_key FindAgk(Guid agkId)
        {
            return _dbContext.attributes_grouping_key.FirstOrDefault(a => a.attributes_grouping_key_guid == agkId);
        }

        public void DeleteAgkByBP(int bpId)
        {
            var dataSets = _dbContext.cf_bp_dataset.Where(d => d.cf_bp_processes.bp_id == bpId && d.is_deleted != 1);
            foreach (var ds in dataSets)
            {
                cf_bp_dataset.DeleteAttributesGroupingKeys(_dbContext, ds);
            }
        }

        /// <summary>
        ///     Find single cf_bp_dataset by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public cf_bp_dataset Find(object id)
        {
            return _dbContext.cf_bp_dataset.FirstOrDefault(d => d.attribute_id == (int)id);
        }

        /// <summary>
        ///     Find cf_bp_dataset by id with its nested entities
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includeProperties"></param>
        /// <returns></returns>
        public cf_bp_dataset FindIncluding(object id, params Expression<Func<cf_bp_dataset, object>>[] includeProperties)
        {
            IQueryable<cf_bp_dataset> query = _dbContext.AllIncluding(includeProperties);
            var result = query.Where(d => d.attribute_id == (int)id).SingleOrDefault();
            return result;
        }

        /// <summary>
        ///     Find cf_bp_dataset by id with its nested entities. This version uses a different
        ///     generic function to load the related entities in order to better optimize the
        ///     query when the cf_bp_dataset has multiple attr_list_items.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="includeProperties"></param>
        /// <returns></returns>
        public cf_bp_dataset FindIncludingOptimized(object id, params Expression<Func<cf_bp_dataset, object>>[] includeProperties)
        {
            var query = _dbContext.AllIncludingOptimized(includeProperties);
            var queryResult = query.Where(d => d.attribute_id == (int)id).SingleOrDefault();
            return queryResult;
        }

        /// <summary>
        ///     Set the cf_bp_dataset to new or modified based on its id
        /// </summary>
        /// <param name="dataset"></param>
        public void InsertOrUpdate(cf_bp_dataset dataset)
        {
            if (dataset.attribute_id == 0)
            {
                _dbContext.Entry(dataset).State = EntityState.Added;
            }
            else
            {
                _dbContext.Entry(dataset).State = EntityState.Modified;
            }
        }

        /// <summary>
        ///     Set a graph of cf_bp_dataset entities to added
        /// </summary>
        /// <param name="datasetGraph"></param>
        public void InsertGraph(cf_bp_dataset datasetGraph)
        {
            _dbContext.cf_bp_dataset.Add(datasetGraph);
        }

        /// <summary>
        ///     Delete one cf_bp_dataset
        /// </summary>
        /// <param name="id"></param>
        public void Delete(object id)
        {
            var dataset = Find(id);
            _dbContext.cf_bp_dataset.Remove(dataset);
        }
    }
}
