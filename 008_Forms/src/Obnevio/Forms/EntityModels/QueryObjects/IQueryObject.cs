namespace Obnevio.Forms.EntityModels.QueryObjects
{
  /// <summary>
  /// Marks a query object over an aggregate; QueryObject&lt;T&gt; is its implementation.
  /// </summary>
  public interface IQueryObject<TDomainObject> where TDomainObject : IAggregateRoot
  {
  }
}
