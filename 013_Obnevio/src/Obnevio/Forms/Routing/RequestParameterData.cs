/*
 * Describes one named request parameter whose value is an untyped object and which is serialized
 * through its private fields under the names Value, Name and IsDebug. The KnownType list lets the
 * serializer write and read a Value holding any listed primitive, Decimal, String, Guid, DateTime
 * or TimeSpan, or a one-dimensional array of one of them. IExtensibleDataObject holds members it
 * does not recognize in ExtensionData, so they can be written back out.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Obnevio.Forms.Routing
{
    [DataContract]
    [KnownType(typeof(Boolean))]
    [KnownType(typeof(Boolean[]))]
    [KnownType(typeof(Char))]
    [KnownType(typeof(Char[]))]
    [KnownType(typeof(Byte))]
    [KnownType(typeof(Byte[]))]
    [KnownType(typeof(Int16))]
    [KnownType(typeof(Int16[]))]
    [KnownType(typeof(UInt16))]
    [KnownType(typeof(UInt16[]))]
    [KnownType(typeof(Int32))]
    [KnownType(typeof(Int32[]))]
    [KnownType(typeof(UInt32))]
    [KnownType(typeof(UInt32[]))]
    [KnownType(typeof(Int64))]
    [KnownType(typeof(Int64[]))]
    [KnownType(typeof(UInt64))]
    [KnownType(typeof(UInt64[]))]
    [KnownType(typeof(Single))]
    [KnownType(typeof(Single[]))]
    [KnownType(typeof(Double))]
    [KnownType(typeof(Double[]))]
    [KnownType(typeof(Decimal))]
    [KnownType(typeof(Decimal[]))]
    [KnownType(typeof(String))]
    [KnownType(typeof(String[]))]
    [KnownType(typeof(Guid))]
    [KnownType(typeof(Guid[]))]
    [KnownType(typeof(DateTime))]
    [KnownType(typeof(DateTime[]))]
    [KnownType(typeof(TimeSpan))]
    [KnownType(typeof(TimeSpan[]))]      
    public class RequestParameterData : IExtensibleDataObject
    {
        /// <summary>
        /// The data members sit on the private fields, so the serialized names come from these
        /// attributes and not from the public property names.
        /// </summary>
        [DataMember(Name = "Value")]
        private object value;

        [DataMember(Name = "Name")]
        private string name;

        /// <summary>
        /// Serialized as IsDebug and starts as false, so a new parameter is not marked for
        /// debugging unless IsDebugging is set.
        /// </summary>
        [DataMember(Name = "IsDebug")]
        private bool isDebug = false;

        [NonSerialized]
        ExtensionDataObject theData = null;
              
        public RequestParameterData()   //default constructor
        {

        }

        public String Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public object Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        /// <summary>
        /// Reads and writes the field serialized as IsDebug, so this property name never appears in
        /// the serialized form.
        /// </summary>
        public bool IsDebugging
        {
            get
            {
                return this.isDebug;
            }
            set
            {
                this.isDebug = value;
            }
        }

        public ExtensionDataObject ExtensionData
        {
            get
            {
                return this.theData;
            }
            set
            {
                this.theData = value;
            }
        }      
    }
}
