namespace Obnevio.Forms.CommonUtils
{
    /// <summary>
    /// What a queued e-mail belongs to, for the log when its delivery fails.
    /// </summary>
    public class AsyncEmailObjectExtraInfor
    {
        public int BpId { get; set; }

        public int InstanceId { get; set; }

        /// <summary>The task reminder's history record, when the e-mail is a reminder.</summary>
        public int? ReminderWorkerHistoryId { get; set; }
    }
}
