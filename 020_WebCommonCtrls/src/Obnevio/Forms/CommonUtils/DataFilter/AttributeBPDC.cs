namespace Obnevio.Forms.CommonUtils.DataFilter
{
    /// <summary>
    /// A variable of a business process in an attributes group (a row of v_attributes_bp).
    /// </summary>
    public class AttributeBPDC
    {
        public int BpId { get; set; }

        public string BpName { get; set; }

        public int AttributeId { get; set; }

        public string AttributeName { get; set; }

        public string AttributeType { get; set; }
    }
}
