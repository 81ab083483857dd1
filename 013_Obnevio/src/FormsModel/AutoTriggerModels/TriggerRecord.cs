/*
 * A single static, thread-safe pool of trigger items keyed by string, shared through Pool; the
 * private constructor stops instances from being created.
 */
using System.Collections.Concurrent;


namespace FormsModel.AutoTriggerModels
{
    public class TriggerRecord
    {
        static ConcurrentDictionary<string, TriggerItem> _TriggerPool = new ConcurrentDictionary<string, TriggerItem>();
        public static ConcurrentDictionary<string,TriggerItem> Pool
        {
            get
            {
                return _TriggerPool;
            }
        }
        
        private TriggerRecord()
        {

        }

    }
}
