/*
 * Registers store function definitions so the DbFunction stubs in CustomDbFunctions map to
 * database functions. Apply builds each function through CreateFunction, which uses StoreType to
 * turn each PrimitiveTypeKind into the provider's store type. The names and parameter counts here
 * must match the DbFunction attributes and the functions defined in the database.
 */
namespace Obnevio.Forms.EntityModels.QueryObjects
{
  using System.Data.Entity.Core.Metadata.Edm;
  using System.Data.Entity.Infrastructure;
  using System.Data.Entity.ModelConfiguration.Conventions;
  using System.Linq;

  /// <summary>
  /// Adds the database functions that <see cref="CustomDbFunctions"/> calls to the store model of a code-first context,
  /// so that LINQ to Entities sends them to the database. The context adds it in OnModelCreating.
  /// </summary>
  public class CustomDbFunctionsConvention : IStoreModelConvention<EntityContainer>
  {
    /// <summary>
    /// Adds DiffSecondsSkipExcluded (two dates in, Int32 out) and GetTaskMostRecentAssignedDate
    /// (two ints in, DateTime out).
    /// </summary>
    public void Apply(EntityContainer item, DbModel model)
    {
      model.StoreModel.AddItem(CreateFunction(model, "DiffSecondsSkipExcluded", PrimitiveTypeKind.Int32,
        new[] { "startDate", "endDate" }, PrimitiveTypeKind.DateTime, PrimitiveTypeKind.DateTime));
      model.StoreModel.AddItem(CreateFunction(model, "GetTaskMostRecentAssignedDate", PrimitiveTypeKind.DateTime,
        new[] { "instanceId", "stepId" }, PrimitiveTypeKind.Int32, PrimitiveTypeKind.Int32));
    }

    /// <summary>
    /// parameterNames and parameterKinds are paired by index, so both must have the same length.
    /// IsComposable lets the call sit inside a larger query.
    /// </summary>
    private static EdmFunction CreateFunction(DbModel model, string name, PrimitiveTypeKind returnKind, string[] parameterNames, params PrimitiveTypeKind[] parameterKinds)
    {
      var payload = new EdmFunctionPayload
      {
        StoreFunctionName = name,
        IsComposable = true,
        IsAggregate = false,
        IsBuiltIn = false,
        IsNiladic = false,
        ParameterTypeSemantics = ParameterTypeSemantics.AllowImplicitConversion,
        Parameters = parameterNames.Select((p, i) => FunctionParameter.Create(p, StoreType(model, parameterKinds[i]), ParameterMode.In)).ToList(),
        ReturnParameters = new[] { FunctionParameter.Create("ReturnValue", StoreType(model, returnKind), ParameterMode.ReturnValue) }
      };
      return EdmFunction.Create(name, CustomDbFunctions.StoreNamespace, DataSpace.SSpace, payload, null);
    }

    /// <summary>
    /// Maps an EDM primitive such as Int32 to the provider manifest's matching store type.
    /// </summary>
    private static EdmType StoreType(DbModel model, PrimitiveTypeKind kind)
    {
      return model.ProviderManifest.GetStoreType(TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind))).EdmType;
    }
  }
}
