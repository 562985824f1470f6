using System;

namespace Garvanex.Infrastructure.Bindings
{
    /// <summary>
    /// A binding that ControlBindings keeps and disposes; Dispose detaches it once.
    /// </summary>
    public abstract class BindingBase : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            IsDisposed = true;
            OnDisposing();
        }

        protected abstract void OnDisposing();
    }
}
