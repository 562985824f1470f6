// Native records of the C++ client library whose fields the managed wrappers read by name (x86 layout:
// 4-byte pointers). Offsets follow the record's Copy function where the native code has one; names the
// wrappers use for one slot overlap.
using System.Runtime.InteropServices;

namespace NativeLists
{
    /// <summary>
    /// An ordered map of int to int (24 bytes): root, count, free list, blocks, block size and the
    /// nil sentinel, as NativeTreeLayout reads them. A node holds the key at 0, the value at 4, the
    /// colour at 8 and the left, right and parent links at 12, 16 and 20.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct AuditPolicyBlock
    {
        [FieldOffset(0)] public CNode* m_pRoot;
        [FieldOffset(4)] public uint m_nCount;
        [FieldOffset(8)] public CNode* m_pFree;
        [FieldOffset(12)] public CAtlPlex* m_pBlocks;
        [FieldOffset(16)] public uint m_nBlockSize;
        [FieldOffset(20)] public CNode* m_pNil;

        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public unsafe partial struct CPair
        {
            [FieldOffset(0)] public int first;
            [FieldOffset(4)] public int second;
        }

        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public unsafe partial struct CNode
        {
            [FieldOffset(0)] public int m_key;
            [FieldOffset(4)] public int dwValue;
            [FieldOffset(8)] public int m_eColor;
            [FieldOffset(12)] public CNode* m_pLeft;
            [FieldOffset(16)] public CNode* m_pRight;
            [FieldOffset(20)] public CNode* m_pParent;
        }
    }

    /// <summary>
    /// An ordered map of int to text (24 bytes, the tree of AuditPolicyBlock): a node holds the key
    /// at 0 (FindListNodeForKey reads it there), the CString at 4 and the left, right and parent
    /// links at 12, 16 and 20. Walked in key order by position (the node).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct NodeList
    {
        [FieldOffset(0)] public CNode* m_pRoot;
        [FieldOffset(20)] public CNode* m_pNil;

        [StructLayout(LayoutKind.Explicit, Size = 24)]
        public unsafe partial struct CNode
        {
            [FieldOffset(0)] public int m_K;
            [FieldOffset(4)] public char* m_V;
            [FieldOffset(12)] public CNode* m_pLeft;
            [FieldOffset(16)] public CNode* m_pRight;
            [FieldOffset(20)] public CNode* m_pParent;
        }

        public __POSITION* Begin()
        {
            fixed (NodeList* self = &this)
            {
                return (__POSITION*)Module1.DescendTree(self, m_pRoot, 12);
            }
        }

        /// <summary>The position after node in key order, or null after the last.</summary>
        public __POSITION* Next(CNode* node)
        {
            fixed (NodeList* self = &this)
            {
                return (__POSITION*)Module1.StepTreeNode(self, node, 12, true);
            }
        }
    }
}
