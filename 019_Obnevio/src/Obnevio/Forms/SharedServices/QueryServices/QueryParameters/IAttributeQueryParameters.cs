/*
 * Attribute query parameters: a read-only listing mode plus settable nested variable query
 * parameters.
 */
namespace Obnevio.Forms.SharedServices.QueryServices.QueryParameters
{
  public interface IAttributeQueryParameters : IApiQueryParameters
  {
    AttributeListingMode AttributePopulationMode { get; }
    IVariableQueryParameters VariableQueryParameters { get; set; }
  }
}
