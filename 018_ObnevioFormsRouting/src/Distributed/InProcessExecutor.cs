/*
 * Serializes work per main instance within this process. Each instance id maps to one lock object
 * in a static dictionary shared by every executor, so work for the same id runs one at a time
 * while different ids run in parallel.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Obnevio.Forms.Routing.Distributed
{
    /// <summary>
    /// One routing engine process: a lock object per main instance, kept while the instance routes.
    /// </summary>
    public class InProcessExecutor : IInstanceExecutor
    {
        private static readonly ConcurrentDictionary<int, object> Locks = new ConcurrentDictionary<int, object>();

        public void ExecuteWithinLock(int mainInstanceId, Action action, CancellationToken cancellationToken = default)
        {
            // The token is checked before waiting for the lock.
            cancellationToken.ThrowIfCancellationRequested();
            object lck = Locks.GetOrAdd(mainInstanceId, _ => new object());
            lock (lck)
            {
                // It is checked again once the lock is held, so a run cancelled while it waited
                // never starts; once the action runs, it is not stopped.
                cancellationToken.ThrowIfCancellationRequested();
                action();
            }
        }

        public void RemoveFromRotatingLocks(int mainInstanceId)
        {
            // After removal, a later run for this id gets a new lock object.
            Locks.TryRemove(mainInstanceId, out _);
        }
    }
}
