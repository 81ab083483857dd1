/*
 * Compares ViewBusinessProcess entries by Id alone. Entries with different names but the same Id
 * count as duplicates, for example in Distinct.
 */
using Obnevio.Forms.Api.DataContract;
using Obnevio.Forms.Api.InternalObject;
using Obnevio.Forms.CommonUtils;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web.Security;

namespace Obnevio.Forms.Api.DataContract
{
    public class ViewBusinessProcessComparer : IEqualityComparer<ViewBusinessProcess>
    {
        public bool Equals(ViewBusinessProcess bp1, ViewBusinessProcess bp2)
        {
            // Two nulls are equal; one null and one non-null are not.
            return ((bp1 == null && bp2 == null) || (bp1 != null && bp2 != null && bp1.Id == bp2.Id));
        }

        public int GetHashCode(ViewBusinessProcess bp)
        {
            return bp.Id.GetHashCode();
        }

    }
}
