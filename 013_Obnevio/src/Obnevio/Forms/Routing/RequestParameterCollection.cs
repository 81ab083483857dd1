/*
 * A serializable list of request parameters that keeps unrecognized incoming members in
 * ExtensionData through IExtensibleDataObject, and adds a shortcut for appending a name and value.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Obnevio.Forms.Routing
{
    [CollectionDataContract]
    public class RequestParameterCollection : List<RequestParameterData>, IExtensibleDataObject
    {
        [NonSerialized]
        ExtensionDataObject theData = null;

        public RequestParameterCollection() : base()
        {
        }

        public RequestParameterCollection(IList<RequestParameterData> parameters) : base(parameters)
        {
        }

        public ExtensionDataObject ExtensionData
        {
            get
            {
                return theData;
            }
            set
            {
                theData = value;
            }
        }

        /// <summary>
        /// Builds the entry with IsDebugging false and appends it through the List base Add. Names
        /// are not checked, so the same name can be added more than once.
        /// </summary>
        public void Add(String name, object value)  //add overload method with two parameters
        {
            RequestParameterData parameter = new RequestParameterData();
            parameter.Name = name;
            parameter.Value = value;
            parameter.IsDebugging = false;
            this.Add(parameter);
        }
    }
}
