using System;

namespace VMS.Shared
{
    /// <summary>
    /// Holder of the native heat map behind a Quanelin.HeatMap. Nothing in this library attaches
    /// one to it, so it has nothing to release.
    /// </summary>
    public class hl : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
