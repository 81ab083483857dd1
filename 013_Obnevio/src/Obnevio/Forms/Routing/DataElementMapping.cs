namespace Obnevio.Forms.Routing
{
    /// <summary>
    /// Names of the routing XML's elements.
    /// </summary>
    public static class DataElementMapping
    {
        /// <summary>
        /// The root element of an instance's dataset XML, which conditions and tokens read as /dataset.
        /// </summary>
        public const string XML_ROOT_NODE_DATASET = "dataset";
    }
}
