using System;
using System.Threading;

namespace ManagedReports
{
    /// <summary>
    /// Raises a provider's events on the synchronization context the provider was created on, so
    /// handlers may touch the UI. Nothing is raised once the provider is disposed.
    /// </summary>
    public abstract class ContextBoundProvider : IDisposable
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private bool _disposed;

        public virtual void Dispose()
        {
            _disposed = true;
        }

        protected void Raise(Action raise)
        {
            if (_context == null)
            {
                if (!_disposed)
                    raise();
                return;
            }

            _context.Post(state =>
            {
                if (!_disposed)
                    raise();
            }, null);
        }
    }
}
