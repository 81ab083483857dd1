/*
 * Routes errors and messages raised with an entity context to the shared _Handle and _Log of the
 * other part of this class, with each method choosing the LogPolicy. The team filter overloads
 * first copy the rule id and detail into the exception's Data, so they appear with the exception's
 * other details. HandleError and HandleInfoError return what _Handle returns: false for a null
 * exception or one already logged.
 */
using System;
using Obnevio.Forms.CommonUtils.Exceptions;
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

        /// <summary>
        /// Logs the error of a task whose team filter rule failed, with the rule and its details.
        /// </summary>
        public bool HandleError(IEntityContext appContext, Exception error, object teamFilterDetail, int? filterRuleId)
        {
            return this._Handle(_AddTeamFilter(error, teamFilterDetail, filterRuleId), LogPolicy.GeneralError);
        }

        public bool HandleInfoError(IEntityContext appContext, Exception error, object teamFilterDetail, int? filterRuleId)
        {
            return this._Handle(_AddTeamFilter(error, teamFilterDetail, filterRuleId), LogPolicy.Information);
        }

        private static Exception _AddTeamFilter(Exception error, object teamFilterDetail, int? filterRuleId)
        {
            // The detail is recorded only when a rule id is present. A null exception passes
            // through, and _Handle then returns false.
            if (error != null && filterRuleId.HasValue)
            {
                // Writes into the caller's exception itself, replacing any earlier values under
                // these two keys.
                error.Data["Team filter rule"] = filterRuleId.Value;
                if (teamFilterDetail != null)
                {
                    error.Data["Team filter"] = teamFilterDetail.ToString();
                }
            }
            return error;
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

        /// <summary>
        /// Logs the error code's message as a warning.
        /// </summary>
        public void LogWarning(IEntityContext appContext, FormsErrorCode errorCode, string source = null)
        {
            // The exception is built only for its formatted message; it is neither thrown nor
            // handled, so only the text is logged.
            this._Log(LogPolicy.Warning, CymeTixExceptionFactory.Current.NewException(errorCode).Message, source);
        }

        public void LogDebugInfo(IEntityContext appContext, string message, string source = null)
        {
            this._Log(LogPolicy.Debug, message, source);
        }
    }
}
