using System;

namespace WebCommonCtrls
{
    public class TraceEvent
    {
        /// <summary>
        /// The code for the event.
        /// </summary>
        public FormsTraceEventCode EventCode
        {
            get;
            private set;
        }

        /// <summary>
        /// The name of the event code.
        /// </summary>
        public string EventName
        {
            get
            {
                return Enum.GetName(typeof(FormsTraceEventCode), EventCode);
            }
        }

        /// <summary>
        /// The name of the calling method.
        /// </summary>
        public string CallingMethod
        {
            get;
            set;
        }

        /// <summary>
        /// The name of the calling type
        /// </summary>
        public string CallerType
        {
            get;
            set;
        }

        /// <summary>
        /// Additional information to log with the event message
        /// </summary>
        public string Message
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="TraceEvent"/> class using the
        /// specified initial values.
        /// </summary>
        /// <param name="eventCode">The code for the event.</param>
        /// <param name="callingMethod">The name of the calling method.</param>
        /// <param name="callerType">The calling type.</param>
        /// <param name="message">Additional information to log with the event.</param>
        public TraceEvent(
            FormsTraceEventCode eventCode,
            string callingMethod,
            string callerType,
            string message = null)
        {
            this.EventCode = eventCode;
            this.CallingMethod = callingMethod;
            this.CallerType = callerType;
            this.Message = message;
        }

        /// <summary>
        /// Creates the string that will be logged.
        /// </summary>
        /// <returns></returns>
        public string CreateLogMessage()
        {
            switch (this.EventCode)
            {
                case FormsTraceEventCode.MethodEnter:
                    {
                        string messageDetail = string.IsNullOrEmpty(this.Message) ? "" : ", " + this.Message;
                        return "Entering " + this.CallerType + "::" + this.CallingMethod + " method" + messageDetail;
                    }

                case FormsTraceEventCode.MethodExit:
                    {
                        return "Exiting " + this.CallerType + "::" + this.CallingMethod + " method";
                    }

                default:
                    {
                        return string.Empty;
                    }
            }
        }
    }
}
