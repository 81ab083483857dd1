using System.Runtime.Serialization;

namespace Obnevio.Forms.Api.DataContract
{
    /// <summary>
    /// Determine the class and the label of the button
    /// </summary>
    [DataContract(Name = "actionButton", Namespace = "")]
    public class ActionButton
    {
        /// <summary>
        /// HTML class
        /// </summary>
        [DataMember(Name = "class", Order = 0)]
        public string? Class { get; set; }

        /// <summary>
        /// Button label
        /// </summary>
        [DataMember(Name = "label", Order = 1)]
        public string? Label { get; set; }

        /// <summary>
        /// Whether the button is enabled
        /// </summary>
        [DataMember(Name = "enabled", Order = 2)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Create a new ActionButton based on specific css class and label
        /// </summary>
        /// <param name="css"></param>
        /// <param name="label"></param>
        public ActionButton(string css, string label)
        {
            Class = css;
            Label = label;
        }

        public ActionButton() { }
    }
}
