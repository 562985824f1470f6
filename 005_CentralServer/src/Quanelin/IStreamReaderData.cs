using System;

namespace Quanelin
{
    /// <summary>
    /// This interface is to receive data from a stream reader.
    /// </summary>
    public interface IStreamReaderData
    {
        /// <summary>
        /// Gets data from the player.
        /// </summary>
        /// <param name="ptr">The pointer to data.</param>
        /// <param name="size">The size of data.</param>
        void SetData(IntPtr ptr, Int32 size);
    }
}
