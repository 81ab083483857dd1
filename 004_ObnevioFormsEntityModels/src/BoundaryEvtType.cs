/*
 * Filters boundary events: All (0, the default), Timer (1) or Signal (2). TimerEvt and SIGNAL are the other
 * spellings callers use; interrupt names the timers an activity registers and cancels while it runs.
 */
namespace Obnevio.Forms.EntityModels
{
    public enum BoundaryEvtType
    {
        All,
        Timer,
        Signal,
        TimerEvt = Timer,
        interrupt = Timer,
        SIGNAL = Signal
    }
}
