/*
 * Declares a disposable transaction ended by Commit or by a single Rollback call.
 */
using System;

namespace Obnevio.Forms.EntityModels
{
    public interface IFormsTransaction : IDisposable
    {
        void Commit();

        /// <summary>
        /// This method is expected to be called only once throughout the life of the transaction.
        /// </summary>
        void Rollback();
    }
}
