/*
 * Sets a query hint on a context for the length of a using block and disables it again on Dispose.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    public class HintScope : IDisposable
    {
        public IFormsEntities Context { get; private set; }

        public void Dispose()
        {
            Context.DisableHint();
        }

        public HintScope(IFormsEntities context, string hint)
        {
            Context = context;
            context.SetHint(hint);
        }
    }
}
