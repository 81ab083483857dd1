/*
 * Status values reported per WCF service; Stopped is the default value 0.
 */
namespace FormsModel.SharedContracts
{
    public enum WCFServiceStatus
    {
        Stopped,
        Running,
        Available,
        InService,
        Success,
        SettingsChanged
    }
}
