/*
 * Pairs one page of rows with a separate total count, so a caller can page through a larger
 * result.
 */
using System.Collections.Generic;

namespace Obnevio.Forms.Export
{
    public class DataWithCount<T>
    {
        public List<T> Data { get; private set; }

        public int TotalCount { get; private set; }

        public DataWithCount(List<T> data, int totalCount)
        {
            this.Data = data;
            this.TotalCount = totalCount;
        }
    }
}
