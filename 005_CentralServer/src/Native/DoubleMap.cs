// An ordered map of int to double (an ATL red-black tree, 24 bytes: root, count, free list,
// blocks, block size, nil sentinel). A node holds the key at 0, the value at 8 and the left, right
// and parent links at 20, 24 and 28, as InsertDoubleValue and FindRootNode reach them. Walked in
// key order by position (the node).
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 24)]
public unsafe partial struct DoubleMap
{
    [FieldOffset(0)] public CNode* m_pRoot;
    [FieldOffset(20)] public CNode* m_pNil;

    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public unsafe partial struct CNode
    {
        [FieldOffset(0)] public int nType;
        [FieldOffset(8)] public double dbValue;
        [FieldOffset(20)] public CNode* m_pLeft;
        [FieldOffset(24)] public CNode* m_pRight;
        [FieldOffset(28)] public CNode* m_pParent;
    }

    internal __POSITION* GetHeadPosition()
    {
        fixed (DoubleMap* self = &this)
        {
            return (__POSITION*)Module1.DescendTree(self, m_pRoot, 20);
        }
    }

    /// <summary>The position after pos in key order, or null after the last.</summary>
    internal __POSITION* GetNext(__POSITION* pos)
    {
        fixed (DoubleMap* self = &this)
        {
            return (__POSITION*)Module1.StepTreeNode(self, pos, 20, true);
        }
    }

    internal CNode* GetData(__POSITION* pos)
    {
        return (CNode*)pos;
    }
}
