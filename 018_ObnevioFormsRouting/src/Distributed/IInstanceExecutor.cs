using System;
using System.Threading;

namespace Obnevio.Forms.Routing.Distributed
{
    /// <summary>
    /// Runs the work on one main process instance so that no two runs work on the same instance at once.
    /// </summary>
    public interface IInstanceExecutor
    {
        void ExecuteWithinLock(int mainInstanceId, Action action, CancellationToken cancellationToken = default);

        void RemoveFromRotatingLocks(int mainInstanceId);
    }
}
