using System.Collections.Generic;
using Obnevio.Forms.EntityModels;

namespace Obnevio.Forms.SharedServices.DataContracts
{
    /// <summary>
    /// One row of the instance table (report drilldown): a main instance with its open and finished steps and its variables,
    /// dates as text in the caller's time zone, the cycle time in minutes.
    /// </summary>
    public class BPInstanceView_New
    {
        public int bp_instance_id { get; set; }
        public int bp_id { get; set; }
        public int process_id { get; set; }
        public string process_name { get; set; }
        public string title { get; set; }
        public RoutingMainInstanceStatus main_status { get; set; }
        public bool hasError { get; set; }
        public bool is_archived { get; set; }
        public UserStubDC initiator { get; set; }
        public string initiator_ip_address { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string last_updated { get; set; }
        public double? cycle_time { get; set; }
        public IEnumerable<WorkerInstanceViewForInstanceTable> work_instances { get; set; }
        public IEnumerable<WorkerInstanceViewForInstanceTable> finished_work_instances { get; set; }
        public IEnumerable<int> suspended_service_tasks { get; set; }
        public IEnumerable<int> suspended_signal_events { get; set; }
        public IEnumerable<int> suspended_error_events { get; set; }
        public IEnumerable<int> suspended_gateways { get; set; }
        public IEnumerable<int> suspended_sub_processes { get; set; }
        public int suspended_tasks_count { get; set; }
        public IEnumerable<main_instance_variable_data> variable_data { get; set; }
        public List<VariableData> variable_list { get; set; }
        public HashSet<AttachmentVariables> attachments { get; set; }
    }

    /// <summary>An open or finished step of an instance row.</summary>
    public class WorkerInstanceViewForInstanceTable
    {
        public int worker_id { get; set; }
        public string resume_id { get; set; }
        public string step_name { get; set; }
        public string step_type { get; set; }
        public string step_sub_type { get; set; }
        public string milestone_name { get; set; }
        public string form_name { get; set; }
        public RoutingInstanceStatus status { get; set; }
        public string step_start_date { get; set; }
        public List<string> approver_list { get; set; }
    }

    /// <summary>A variable's values in an instance row (repeat_id: the repeat of a collection it belongs to).</summary>
    public class VariableData
    {
        public int attribute_id { get; set; }
        public string member_path { get; set; }
        public string member_type { get; set; }
        public int repeat_id { get; set; }
        public IEnumerable<string> values { get; set; }
    }

    /// <summary>An attachment variable's files in an instance row.</summary>
    public class AttachmentVariableData : VariableData
    {
        public new List<AttachmentVariables> values { get; set; }
    }

    /// <summary>An attached file: the id it is downloaded by (-1 once deleted) and the stored id.</summary>
    public class AttachmentVariables
    {
        public string file_name { get; set; }
        public int? attachment_id { get; set; }
        public int? raw_attachment_id { get; set; }
    }
}
