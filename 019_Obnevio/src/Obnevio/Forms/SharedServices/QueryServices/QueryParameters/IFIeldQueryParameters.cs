/*
 * Declares field query parameters: the field listing mode plus nested parameters for
 * lookup-populated parent fields.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
    public interface IFieldQueryParameters : IApiQueryParameters
    {
        FieldListingMode FieldPopulationMode { get; }
        ILookupPopulatedParentFieldQueryParameters LookupPopulatedParentFieldQueryParameters { get; }
    }
}
