/*
 * A named List of AttributeBPDC that adds no members.
 */
using System.Collections.Generic;

namespace Obnevio.Forms.CommonUtils.DataFilter
{
    public class AttributeBPDCList : List<AttributeBPDC>
    {
    }
}
