using System;
using System.Web.UI;

namespace FormsConfig.Infrastructure
{
    [Flags]
    public enum ConfigChangeCommitStatus
    {
        NoWarning = 0,
        RoutingEngineNeedRestart = 1,
        DeleteWorkflowServerFailed = 2
    }
    public enum UserAuthType { FormsAuth = 0, FederatedAuth, NotDecided }
    public enum messageType { warning };
}
