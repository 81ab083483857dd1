/*
 * Values of SubmissionStatus, as the callers name them; where two spellings stand for one state, both are listed.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;

    public enum SubmissionStatus
    {
        Submitted = 0,
        Draft = 1,
        PendingDraft = 2,
        HOLD = 3,
        New = 4,
        NOT_SUBMITTED = 5,
        Pending = 6,
        SUBMITTED = 7
    }
}
