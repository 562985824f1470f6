// The severity colours of the access-control configuration: an ATL array of 8-byte entries (buffer
// at 0, count at 4, capacity at 8, grow step at 12), as GrowSeverityArray and CopyPoliciesData reach it.
namespace CentralServer
{
    public unsafe partial struct CAccessControlConfiguration
    {
        internal void Clear()
        {
            fixed (CAccessControlConfiguration* self = &this)
            {
                Module1.ClearRetainableQueue((NativeLists.RetainableQueue*)self, false);
            }
        }

        /// <summary>
        /// Adds one zeroed entry and returns its index.
        /// </summary>
        internal uint AddSeverity()
        {
            fixed (CAccessControlConfiguration* self = &this)
            {
                uint index = _nSeverities;
                if (!Module1.ResizePairList((NativeLists.PairList*)self, index + 1u, -1))
                {
                    Module1.ThrowHResult(unchecked((int)0x8007000E));
                }
                return index;
            }
        }
    }
}
