/*
 * Pool entries wrapping a trigger context; the timer variant can dispose just its timer, or also
 * delete the context's stored record.
 */
using WebCommonCtrls;

namespace FormsModel.AutoTriggerModels
{
    public class TimerTriggerItem : TriggerItem
    {
        public System.Threading.Timer timer { get; set; }

        public override void Dispose()
        {
            // Each step ignores its own exceptions, so a failed database removal still lets the
            // timer be disposed.
            CommonUtility.IgnoreExceptions(()=> {
                this.context.RemoveFromDb();
            });
            CommonUtility.IgnoreExceptions(()=> {
                timer.Dispose();
            });
        }

        public override void DisposeTimer()
        {
            CommonUtility.IgnoreExceptions(() => {                
                timer.Dispose();
            });
        }
    }

    public class ErrorTriggerItem : TriggerItem
    {
        
    }
    public class MessageTriggerItem : TriggerItem
    {
        
    }
    /// <summary>
    /// Base entry whose dispose methods do nothing; only TimerTriggerItem overrides them.
    /// </summary>
    public class TriggerItem
    {
        public virtual TriggerContextBase context { get; set; }
        public virtual void Dispose()
        {}

        public virtual void DisposeTimer()
        {}

    }
  
}
