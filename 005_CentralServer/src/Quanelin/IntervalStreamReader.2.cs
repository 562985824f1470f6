namespace Quanelin
{
    public partial class IntervalStreamReader
    {
        /// <summary>
        /// Stops the reading by releasing the server's reader; its handler is released after it.
        /// </summary>
        void DisposeUnmanagedObjects()
        {
            _nativeReader.Release();
        }
    }
}
