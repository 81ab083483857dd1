/*
 * Carries an exception's message, source and stack trace as a data contract, copying the three
 * strings once in the constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Obnevio.Forms.DataObjects
{
    [DataContract]
    public class FormsException
    {
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public string StackTrace { get; set; }

        /// <summary>
        /// Dereferences ex, so a null argument throws NullReferenceException; the exception type
        /// and inner exceptions are not copied.
        /// </summary>
        public FormsException(Exception ex)
        {
            this.Message = ex.Message;
            this.Source = ex.Source;
            this.StackTrace = ex.StackTrace;
        }
    }
}
