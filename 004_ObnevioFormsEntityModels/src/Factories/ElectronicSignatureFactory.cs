/*
 * Builds electronic signatures: a typed name in a chosen font, or an empty signature to be drawn.
 */
namespace Obnevio.Forms.EntityModels.Factories
{
    public interface IElectronicSignature
    {
        electronic_signature CreateSignature(SignatureType signatureType, string typedName, SignatureFont font);
    }

    public enum SignatureType
    {
        TypedName,
        CreateSignature
    }

    public enum SignatureFont
    {
        AlexBrush
    }

    public class ElectronicSignatureFactory : IElectronicSignature
    {
        /// <summary>
        /// Current is created once, when the type is first used, and is shared by all callers; the
        /// factory has no fields, so sharing it carries nothing from one call to the next.
        /// </summary>
        public static readonly ElectronicSignatureFactory Current = new ElectronicSignatureFactory();

        public electronic_signature CreateSignature(SignatureType signatureType, string typedName, SignatureFont font)
        {
            // All three arguments are stored as given, with no check, so typedName is kept even
            // when signatureType is CreateSignature.
            return new electronic_signature
            {
                signature_type = signatureType,
                type_name = typedName,
                type_font = font
            };
        }
    }
}
