/*
 * Holds the fixed context for parsing an attribute token: a parsing mode, a business process id
 * and name, and either a field id or a step id with an instance id. All properties have private
 * setters, so the chosen constructor sets the values once and they never change afterwards.
 */
namespace Obnevio.Forms.FormsModel.AttributeTokens
{
    public class AttributeTokenParsingInfo
    {
        public AttributeTokenParsingMode parsingMode { private set; get; }

        public int? fieldId { private set; get; }

        public int? stepId { private set; get; }
        public int? instanceId { private set; get; }

        public int? BpId { private set; get; }
        public string BpName { private set; get; }

        /// <summary>
        /// Field-based form; stepId and instanceId stay null.
        /// </summary>
        public AttributeTokenParsingInfo(AttributeTokenParsingMode parsingMode, int? fieldId, int? bpId, string bpName)
        {
            this.parsingMode = parsingMode;
            this.fieldId = fieldId;
            this.BpId = bpId;
            this.BpName = bpName;
        }
        /// <summary>
        /// Step-based form; fieldId stays null.
        /// </summary>
        public AttributeTokenParsingInfo(AttributeTokenParsingMode parsingMode, int? stepId, int? instanceId, int? bpId, string bpName)
        {
            this.parsingMode = parsingMode;
            this.stepId = stepId;
            this.instanceId = instanceId;
            this.BpId = bpId;
            this.BpName = bpName;
        }
        
    }
}
