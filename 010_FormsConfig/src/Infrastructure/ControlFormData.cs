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
}

namespace FormsConfig.Models
{
    // An older copy of Infrastructure's UserAuthType and messageType, which the site uses.
    public enum UserAuthType { FormsAuth = 0, FederatedAuth, NotDecided }
    public enum messageType { warning };
}
