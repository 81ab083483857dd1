namespace Obnevio.Forms.Routing
{
    public enum BPInstanceCancelMode
    {
        ByUser = 1, //Cancel
        ByException, // "Terminate"
        ByTerminateEndEvent, // "Terminate" via terminate end event, it is a special case of ByException
    }
}
