/*
 * String keys naming routing element kinds, gateway variants, service kinds and event definitions,
 * all held as compile-time constants.
 */
namespace Obnevio.Forms.Routing
{
    public class RoutingConstant
    {
        /// <summary>
        /// Gateways come in pairs, with "-div" values for splitting and "-con" values for merging,
        /// across parallel, inclusive and exclusive routing.
        /// </summary>
        public const string PARALLEL_MERGING_GATEWAY = "para-con";
        public const string PARALLEL_SPLITTING_GATEWAY = "para-div";
        public const string INCLUSIVE_MERGING_GATEWAY = "incl-con";
        public const string INCLUSIVE_SPLITTING_GATEWAY = "incl-div";
        public const string EXCLUSIVE_MERGING_GATEWAY = "excl-con";
        public const string EXCLUSIVE_SPLITTING_GATEWAY = "excl-div";
        /// <summary>
        /// Because these are const, their values are copied into the calling code at build time, so
        /// changing one requires rebuilding its users.
        /// </summary>
        public const string TIMER_EVENT = "timerEvent";
        public const string START_EVENT = "startEvent";
        public const string END_EVENT = "endEvent";
        public const string USER_TASK = "userTask";
        public const string SERVICE_TASK = "serviceTask";
        public const string EVENT_SUBPROCESS = "eventSubProcess";
        public const string INLINE_SUBPROCESS = "inlineSubProcess";
        public const string CALL_ACTIVITY = "callActivity";

        // Database class property for intermediate throw/catch are not separated. 
        public const string INT_CATCH_EVENT = "catchEvent";
        public const string INT_THROW_EVENT = "throwEvent";
        public const string BOUNDARY_EVENT = "boundaryEvent";
        /// <summary>
        /// Service task kinds, stored as the strings shown.
        /// </summary>
        public const string EMAIL_SERVICE = "email";
        public const string WORKFLOW_SERVICE = "workflow";
        public const string WEBHOOK_SERVICE = "webhook";
        public const string STR_SERVICE = "saveToLF";
        /// <summary>
        /// Event definition kinds, kept separate from the event class names above.
        /// </summary>
        public const string NONE_EVENT_DEFINITION = "none";
        public const string MESSAGE_EVENT_DEFINITION = "message";
        public const string TIMER_EVENT_DEFINITION = "timer";
        public const string SIGNAL_EVENT_DEFINITION = "signal";
        public const string ERROR_EVENT_DEFINITION = "error";
        public const string TERMINATE_EVENT_DEFINITION = "terminate";
        public const string REMINDER_TIMER_DEFINITION = "reminderTimer";
        public const string MULTI_EVENT_DEFINITION = "multiple";

        public const string UPDATE_VARIABLE_VALUE = "updateValue";
    }
}
