using System;
using Obnevio.Forms.EntityModels;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// The records written on behalf of an entity context.
    /// </summary>
    public partial class FormsLoggingService
    {
        public bool HandleError(IEntityContext appContext, Exception error)
        {
            return this._Handle(error, LogPolicy.GeneralError);
        }

        public bool HandleWarning(IEntityContext appContext, Exception error)
        {
            return this._Handle(error, LogPolicy.Warning);
        }

        public bool HandleInfoError(IEntityContext appContext, Exception error)
        {
            return this._Handle(error, LogPolicy.Information);
        }

        public void LogInfo(IEntityContext appContext, string message, string source = null)
        {
            this._Log(LogPolicy.Information, message, source);
        }

        public void LogWarning(IEntityContext appContext, string message, string source = null)
        {
            this._Log(LogPolicy.Warning, message, source);
        }

        public void LogDebugInfo(IEntityContext appContext, string message, string source = null)
        {
            this._Log(LogPolicy.Debug, message, source);
        }
    }
}
