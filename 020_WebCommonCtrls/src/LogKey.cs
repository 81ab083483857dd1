namespace WebCommonCtrls
{
    /// <summary>
    /// Keys of the values an exception carries in its Data dictionary for the log.
    /// </summary>
    public enum LogKey
    {
        User,
        IP,
        Browser,
        Date,
        ToLog,
        Error,
        BpId,
        BpName,
        HttpStatusCode,
        InstanceId,
        AlreadyLogged,
        Submission,
        CurrentErrorCode,
        ErrorCode,
        TaskName,
        MainInstanceName
    }
}
