/*
 * Values of AutomationStepSubType, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum AutomationStepSubType
    {
        timer = 0,
        workflow = 1
    }
}
