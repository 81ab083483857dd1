/*
 * Holds one row pairing a business process id and name with the id, name and type, as text, of one
 * of its attributes.
 */
namespace Obnevio.Forms.EntityModels
{
    using System;
    using System.Collections.Generic;

    public partial class v_attributes_bp
    {
        public int BpId { get; set; }
        public string BpName { get; set; }
        public int AttributeId { get; set; }
        public string AttributeName { get; set; }
        public string AttributeType { get; set; }
    }
}
