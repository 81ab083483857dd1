using System;
using System.Runtime.Serialization;
using WebCommonCtrls;

namespace Obnevio.Forms.CommonUtils.Exceptions
{
    /// <summary>
    /// An error of the server, with the code that names it. The code also stands in the exception's
    /// Data under LogKey.Error (read by the loggers), LogKey.ErrorCode and LogKey.CurrentErrorCode
    /// (read by the routing callers).
    /// </summary>
    [Serializable]
    public class CymeTixException : Exception
    {
        public FormsErrorCode ErrorCode { get; private set; }

        public CymeTixException(FormsErrorCode errorCode, string message, Exception innerException = null)
            : base(message, innerException)
        {
            this.ErrorCode = errorCode;
            this.Data[LogKey.Error] = (int)errorCode;
            this.Data[LogKey.ErrorCode] = (int)errorCode;
            this.Data[LogKey.CurrentErrorCode] = (int)errorCode;
        }

        protected CymeTixException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.ErrorCode = (FormsErrorCode)info.GetInt32(nameof(ErrorCode));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(ErrorCode), (int)this.ErrorCode);
        }
    }
}
