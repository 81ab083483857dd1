/*
 * Answers milestone queries for one process instance by turning history records into
 * InstanceMilestoneDC objects holding a name and UTC start and end times. The single-milestone Get
 * reads that milestone's first and last history rows from the repository and takes the milestone's
 * name from the instance's process. The multi-milestone Get builds one expression filter on
 * instance and milestone ids, runs it through the query object and converts each view row it
 * returns. Both paths read through the web API context set in the constructor.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.EntityModels.QueryObjects;
using Obnevio.Forms.EntityModels.Repositories;
using Obnevio.Forms.SharedServices.DataContracts;
using Obnevio.Forms.EntityModels.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;

namespace Obnevio.Forms.SharedServices.QueryServices
{
    public class MilestoneService : ApiQueryServices
    {
        private WorkerHistoryQueryObject _WorkerHistoryQueryObject;

        public MilestoneService(IWebApiContext webApiContext)
        {
            _WebApiContext = webApiContext;
            _WorkerHistoryQueryObject = new WorkerHistoryQueryObject();
        }

        /// <summary>
        /// Takes the start from the earliest history row and the end from the latest, so a
        /// milestone spanning several steps reports its whole span. If the instance or milestone is
        /// not found, the result is an empty contract with no name or times.
        /// </summary>
        public InstanceMilestoneDC Get(int instanceId, int milestoneId)
        {
            cf_bp_worker_instance_history firsthis = _WebApiContext.WorkerInstanceHistoryRepository.GetFirstHistoryInMilestone(instanceId, milestoneId);
            cf_bp_worker_instance_history lasttHis = _WebApiContext.WorkerInstanceHistoryRepository.GetLastHistoryInMilestone(instanceId, milestoneId);
            cf_bp_milestones ms = _WebApiContext.MainInstanceRepository.Find(instanceId)?.cf_bp_processes.cf_bp_milestones.FirstOrDefault(m => m.milestone_id == milestoneId);
            
           
            return ConvertToDC(ms, firsthis, lasttHis);
        }

        public List<InstanceMilestoneDC> Get(int instanceId, int[] milestoneIds)
        {
            System.Linq.Expressions.Expression<Func<cf_bp_worker_instance_history, bool>> expression = GetFilterForMilestoneHistory(instanceId, milestoneIds);
            IEnumerable<cf_v_milestone_history> milestonHistories = _WorkerHistoryQueryObject.DoQueryForMiletoneHistory(expression, _WebApiContext.AppContext);
            List<InstanceMilestoneDC> listMs = new List<InstanceMilestoneDC>();

            // Produces one contract per row the view query returns, in the order the rows are
            // returned.
            foreach (cf_v_milestone_history msh in milestonHistories)
            {
                listMs.Add(ConvertToDC(msh));
            }

            return listMs;
        }

        private InstanceMilestoneDC ConvertToDC(cf_bp_milestones ms, cf_bp_worker_instance_history firstHistory, cf_bp_worker_instance_history lastHistory)
        {
            InstanceMilestoneDC instanceMilestoneDC = new InstanceMilestoneDC();
            // Only a found milestone fills the fields, and either history row may still be null,
            // which leaves that time null.
            if (ms != null)
            {
                instanceMilestoneDC.Name = ms.name;
                instanceMilestoneDC.StartTimeUTC = firstHistory?.start_date;
                instanceMilestoneDC.EndTimeUTC = lastHistory?.finish_date;                
            }

            return instanceMilestoneDC;
        }

        private InstanceMilestoneDC ConvertToDC(cf_v_milestone_history vmh)
        {
            InstanceMilestoneDC instanceMilestoneDC = new InstanceMilestoneDC();
            if (vmh != null)
            {
                instanceMilestoneDC.Name = vmh.milestone_name;
                instanceMilestoneDC.StartTimeUTC = vmh.start_time;
                instanceMilestoneDC.EndTimeUTC = vmh.end_time;
            }

            return instanceMilestoneDC;
        }

        /// <summary>
        /// Joins an instance-id test with a membership test on the milestone id reached through
        /// each history row's step, so the query keeps only that instance's rows in the listed
        /// milestones.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<cf_bp_worker_instance_history, bool>> GetFilterForMilestoneHistory(int instanceId, int[] milestoneIds)
        {
            System.Linq.Expressions.Expression<Func<cf_bp_worker_instance_history, bool>> instanceFilter =
                wih => wih.cf_bp_worker_instances.cf_bp_main_instances.bp_instance_id == instanceId;

            IEnumerable<int> milestoneIdList = milestoneIds.ToList();
            System.Linq.Expressions.Expression<Func<cf_bp_worker_instance_history, bool>> milsetoneFilter = Utility.FastContains<cf_bp_worker_instance_history, int>(milestoneIdList, "cf_bp_steps.cf_bp_milestones.milestone_id");

            return Utility.And(instanceFilter, milsetoneFilter);
        }

    }

}
