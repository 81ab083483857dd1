/*
 * Lets JavaScriptSerializer turn JSON objects into dynamic objects. Registered as a converter for
 * object, it wraps each deserialized dictionary in a DynamicJsonObject. Member lookups on that
 * object wrap nested dictionaries again and return arrays as lists. A missing member reads as null
 * instead of raising a binder error.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace WebCommonCtrls
{
    /// <summary>
    /// Strongly typed representation of a JSON response. Allows bracket notation and dot notation to query results.
    /// e.g.  dynamicDataQuerier.Customer.Name | dynamicDataQuerier["Customer"]["Name"]
    /// </summary>
    public class DynamicJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type,
                                           JavaScriptSerializer serializer)
        {
            if (dictionary == null) throw new ArgumentNullException(nameof(dictionary));

            // Only requests for plain object are wrapped; any other target type gets null.
            return type == typeof (object) ? new DynamicJsonObject(dictionary) : null;
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            // we don't actually do any serialising.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Because only object is registered, the serializer consults this converter just for
        /// untyped targets.
        /// </summary>
        public override IEnumerable<Type> SupportedTypes => new ReadOnlyCollection<Type>(new List<Type>(new[] {
                    typeof (object)
        }));
    }

    public class DynamicJsonObject : DynamicObject
    {
        private IDictionary<string, object> Dictionary { get; }

        public DynamicJsonObject(IDictionary<string, object> dictionary)
        {
            Dictionary = dictionary;
        }

        public IDictionary<string, object> GetDictionary()
        {
            return Dictionary;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Returning true with a null result makes a missing key read as null instead of
            // throwing RuntimeBinderException.
            if (!Dictionary.ContainsKey(binder.Name))
            {
                result = null;
                return true;
            }
            result = Dictionary[binder.Name];

            if (result is IDictionary<string, object>)
            {
                // Nested objects are wrapped on each access so chained dot access works; every
                // read creates a new wrapper over the same dictionary.
                result = new DynamicJsonObject(result as IDictionary<string, object>);
            }
            else if (result is System.Collections.ArrayList && (result as System.Collections.ArrayList).Count > 0 && (result as System.Collections.ArrayList).Cast<object>().All(x => x is IDictionary<string, object>))
            {
                result = new List<DynamicJsonObject>((result as System.Collections.ArrayList).ToArray().Select(x => new DynamicJsonObject(x as IDictionary<string, object>)));
            }
            else if (result is System.Collections.ArrayList)
            {
                // The serializer returns arrays as ArrayList, and this branch copies the elements
                // into a List of object unchanged, so objects inside the array stay plain
                // dictionaries.
                result = new List<Object>((result as System.Collections.ArrayList).ToArray());
            }
            return Dictionary.ContainsKey(binder.Name);
        }
    }
}
