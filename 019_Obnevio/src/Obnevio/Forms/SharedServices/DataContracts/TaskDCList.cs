/*
 * Collects task records from worker instances or form submissions. Each new TaskDC receives the
 * list's DateTimeCalculator before it is filled, and is added only if it still has a start date.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.SharedServices.QueryServices;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    [CollectionDataContract(Name = "tasks", Namespace = "", ItemName = "runningtask")]
    public class TaskDCList : List<TaskDC>
    {
        public Obnevio.Forms.CommonUtils.DateTimeCalculator DateTimeCalculator { get; set; }

        public TaskDCList()
        {
        }

        /// <summary>
        /// The filter is passed to every task; worker tasks lacking a running history entry or a
        /// start date are skipped.
        /// </summary>
        public void GetAllDataFromDb(ICollection<cf_bp_worker_instnc_to_resume> collection, string[] filter = null)
        {
            foreach (cf_bp_worker_instnc_to_resume cf_wi in collection)
            {
                TaskDC task = new TaskDC
                {
                    DateTimeCalculator = this.DateTimeCalculator,
                };
                task.GetAllDataFromDb(cf_wi, filter);
                if (task.HasStartDate)
                    this.Add(task);
            }
        }

        /// <summary>
        /// No filter is passed, so every field is filled; since the submission overload leaves
        /// HasStartDate true, every submission yields a task.
        /// </summary>
        public void GetAllDataFromDb(IWebApiContext _WebApiContext, ICollection<cf_form_submissions> collection)
        {
            foreach (cf_form_submissions cf_s in collection)
            {
                TaskDC task = new TaskDC
                {
                    DateTimeCalculator = this.DateTimeCalculator,
                };
                task.GetAllDataFromDb(_WebApiContext, cf_s);
                if (task.HasStartDate)
                    this.Add(task);
            }

        }
    }
}
