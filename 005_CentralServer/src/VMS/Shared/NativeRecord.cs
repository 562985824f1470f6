namespace VMS.Shared
{
    /// <summary>
    /// Allocation and release of the native records the wrappers own, in the way the wrappers
    /// whose both halves stand do it: the block comes from Module1.@new, each string member is
    /// released through its string data 16 bytes before the text (Module1.ReleaseStringData), and the block goes
    /// back through Module1.delete.
    /// </summary>
    internal static unsafe class NativeRecord
    {
        /// <summary>
        /// A zeroed block of the record's size, or of minSize where the wrappers read further into
        /// it than the declared record reaches, whose string members at stringOffsets hold the
        /// empty string, as the string constructor leaves them.
        /// </summary>
        internal static void* Allocate(int recordSize, int minSize, params int[] stringOffsets)
        {
            int size = Size(recordSize, minSize, stringOffsets);
            byte* p = (byte*)Module1.@new((uint)size);
            for (int i = 0; i < size; i++)
            {
                p[i] = 0;
            }
            foreach (int offset in stringOffsets)
            {
                Module1.InitStringAt(p, offset);
            }
            return p;
        }

        /// <summary>
        /// Releases the strings at stringOffsets and the block. A string member that holds no string
        /// data (zero) has nothing to release.
        /// </summary>
        internal static void Free(void* pData, int recordSize, int minSize, params int[] stringOffsets)
        {
            foreach (int offset in stringOffsets)
            {
                if (*(int*)((byte*)pData + offset) != 0)
                {
                    Module1.ReleaseStringAt(pData, offset);
                }
            }
            Module1.delete(pData, (uint)Size(recordSize, minSize, stringOffsets));
        }

        private static int Size(int recordSize, int minSize, int[] stringOffsets)
        {
            int size = recordSize > minSize ? recordSize : minSize;
            foreach (int offset in stringOffsets)
            {
                if (offset + 4 > size)
                {
                    size = offset + 4;
                }
            }
            return size;
        }
    }
}
