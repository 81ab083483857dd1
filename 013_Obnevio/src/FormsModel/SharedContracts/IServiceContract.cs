namespace FormsModel.SharedContracts
{
    /// <summary>
    /// Marks the WCF service contracts of the server.
    /// </summary>
    public interface IServiceContract
    {
    }
}
