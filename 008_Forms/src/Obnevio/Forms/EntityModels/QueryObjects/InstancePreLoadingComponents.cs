namespace Obnevio.Forms.EntityModels.QueryObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// The parts of an instance that a query over instances loads eagerly.
    /// </summary>
    public class InstancePreLoadingComponents
    {
        public List<InstanceComponents> Components { get; set; }
    }
}
