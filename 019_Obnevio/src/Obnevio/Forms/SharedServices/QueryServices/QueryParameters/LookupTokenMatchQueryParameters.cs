using System;

namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public class LookupTokenMatchQueryParameters : DCFieldsSelectorBase, ILookupTokenMatchQueryParameters
    {
        /// <summary>
        /// Construct LookupTokenMatchQueryParameters class.
        /// </summary>
        public LookupTokenMatchQueryParameters()
        {
        }

        /// <summary>
        /// Construct LookupTokenMatchQueryParameters class with given parameters.
        /// </summary>
        /// <param name="lookupTokenMatchFields"></param>
        public LookupTokenMatchQueryParameters(string lookupTokenMatchFields)
            : this()
        {
            Initialize(lookupTokenMatchFields);
        }

        /// <summary>
        /// Initialize LookupTokenMatchQueryParameters with query parameters.
        /// </summary>
        /// <param name="lookupTokenMatchFields"></param>
        public void Initialize(String lookupTokenMatchFields)
        {
            _FieldArrayStr = lookupTokenMatchFields;
        }

    }
}
