/*
 * Plain settings record: workflow server, SSL flag, workflow id and deletion flag.
 */
namespace FormsConfig.Infrastructure {
    public class WorkflowSetting {
        public string WorkflowServer { get; set; }
        public bool IsWorkflowSSL { get; set; }
        public int WorkflowId { get; set; }
        public bool isDeleted { get; set; }        
    }
}
