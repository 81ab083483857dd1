namespace FormsModel.SharedContracts
{
    public enum WCFServiceStatus
    {
        Stopped,
        Running
    }
}
