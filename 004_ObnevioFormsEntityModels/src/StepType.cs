/*
 * Values of StepType, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum StepType
    {
        callActivity = 0,
        catchEvent = 1,
        endEvent = 2,
        eventSubProcess = 3,
        inlineSubProcess = 4,
        serviceTask = 5,
        throwEvent = 6
    }
}
