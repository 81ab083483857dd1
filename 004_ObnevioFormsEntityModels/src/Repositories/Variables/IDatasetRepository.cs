/*
 * The contract of DatasetRepository (008), as its callers use it.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.Repositories.Variables;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Obnevio.Forms.EntityModels.Repositories;

namespace Obnevio.Forms.EntityModels.Repositories.Variables
{
    public interface IDatasetRepository : IEntityRepository<cf_bp_dataset>
    {
        /// <summary>
        ///     Query on all cf_bp_dataset that have an attribute id in the list
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        IQueryable<cf_bp_dataset> FindAll(List<int> ids);

        /// <summary>
        ///     Query on cf_bp_dataset corresponding to a specific agk
        /// </summary>
        /// <param name="agkId"></param>
        /// <returns></returns>
        IQueryable<cf_bp_dataset> FindAllByAgk(Guid agkId);

        /// <summary>
        ///     Query on cf_bp_dataset corresponding to a list of agk's
        /// </summary>
        /// <param name="agkIds"></param>
        /// <returns></returns>
        IQueryable<cf_bp_dataset> FindAllByAgk(List<Guid> agkIds);

        Dictionary<Guid, Tuple<string, List<int>>> GetAttrGrpIdNameAttrListMap(List<Guid> agkIds);

        Dictionary<Guid, List<cf_bp_dataset>> GetAttrGrpIdToDatasetMap(List<Guid> agkIds);

        /// <summary>
        ///     Find single attributes_grouping_key by GUID
        /// </summary>
        /// <param name="agkId"></param>
        /// <returns></returns>
        attributes_grouping_key FindAgk(Guid agkId);

        void DeleteAgkByBP(int bpId);
    }
}
