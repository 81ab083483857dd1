using System;

namespace Obnevio.Forms.Routing
{
    [Flags]
    public enum XMLListingMode
    {
        ALL = -1,
        NONE = 0x0,
        VARIABLEDATA = 0x0001,
        INSTANCEDATA = 0x0002,
        SUBMISSIONDATA = 0x0004,
        NULLVARIABLEDATA = 0x0008, // applicable only if VARIABLEDATA is also set
        USERTASKDATA = 0x0010,      // fields retrieved only in worker instances that are tasks
        SYSTEMDATA = 0x0020,
        PAYMENTDATA = 0x0040,
        SAVEDFORMDATA = 0x0080
    }
}
