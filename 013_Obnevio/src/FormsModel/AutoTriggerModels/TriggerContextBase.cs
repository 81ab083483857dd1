/*
 * Base for trigger contexts: it holds the trigger parameters, and each subclass implements
 * scheduling in SetTrigger and stored-record removal in RemoveFromDb.
 */
using Obnevio.Forms.EntityModels;
using Obnevio.Forms.Service;
using FormsModel.SharedContracts;

namespace FormsModel.AutoTriggerModels
{
    public abstract class TriggerContextBase
    {
        public AutoTriggerParameter TriggerPara { get; set; }

        public abstract void SetTrigger(IEntityContext appContext);

        public abstract void RemoveFromDb();
    }
}
