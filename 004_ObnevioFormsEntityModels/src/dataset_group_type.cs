/*
 * Answers whether a dataset type string names a grouped dataset and lists its item names; only
 * exact, case-sensitive "address" qualifies, and other values, including null, give false or an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnevio.Forms.EntityModels
{
    public class dataset_group_type
    {
        public static Boolean IsDatasetGroup(string type)
        {
            if (type == "address")
            {
                return true;
            }

            return false;
        }

        public static List<string> DatasetItems(string type)
        {
            if (type == "address")
            {
                // Yields six names in declaration order, Address1 through Country.
                return Enum.GetNames(typeof(CollectionAddresses)).ToList();
            }

            return new List<string>();
        }

        enum CollectionAddresses
        {
            Address1,
            Address2,
            City,
            State,
            Postal,
            Country
        }
    }
}
