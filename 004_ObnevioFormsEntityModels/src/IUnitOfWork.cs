/*
 * Declares the unit of work behind the entity context. It commits tracked changes, refreshes
 * entities from client or store values, and loads a named navigation property.
 */
namespace Obnevio.Forms.EntityModels
{
    /// <summary>
    /// Commit and TryCommit both default to zero retries. TryCommit reports failure by returning
    /// false once its attempts are used up. The generic TryCommit reloads the given entity only
    /// when it returns true.
    /// </summary>
    public interface IUnitOfWork
    {
        /// <summary>
        /// Persist all updates to all loaded instances in the context
        /// </summary>
        void Commit(int retryCount = 0);

        /// <summary>
        /// Tries to commit, return false if commit fails after a specified number of retries
        /// </summary>
        /// <param name="attempts">Number of times to retry committing</param>
        /// <returns>True if commit successful, otherwise false</returns>
        bool TryCommit(int attempts = 0);

        /// <summary>
        /// Tries to commit, return false if commit fails after a specified number of retries and if successful (return true) reload the data for the candidate entity.
        /// </summary>
        /// <param name="modelToRefresh">Entity used to reload the modified data.</param>
        /// <param name="attempts">The number of retries to attempt to save data.</param>
        bool TryCommit<T>(T modelToRefresh, int attempts = 0);

        /// <summary>
        /// Refresh all changed entities with client property values
        /// </summary>
        void RefreshUsingClientData<T>(T modelToRefresh);

        /// <summary>
        /// Refreshes all loaded entities with Store values, overriding client values
        /// </summary>
        void RefreshUsingStoreData();

        /// <summary>
        /// Refresh EF-tracked entity from database or navigated entity within the entity
        /// </summary>
        void RefreshUsingStoreData<T>(T modelToRefresh);

        /// <summary>
        /// Load all Navigational properties in a object
        /// </summary>
        /// <param name="navigationProperty">The name of the navigational property to refresh</param>
        void ForceLoadNavigationProperty<T>(T modelToRefresh, string navigationProperty);
    }
}
