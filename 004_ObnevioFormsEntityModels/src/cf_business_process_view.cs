/*
 * Pairs a business process with two counts: all its instances and those still in progress.
 */
namespace Obnevio.Forms.EntityModels.QueryObjects.Views
{
    using System;
    using System.Collections.Generic;

    public partial class cf_business_process_view
    {
        public cf_business_processes BusinessProcess { get; set; }
        public int TotalInstanceCount { get; set; }
        public int InstanceInProgressCount { get; set; }
    }
}
