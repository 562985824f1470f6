// CRBMap<int, CStringW>::SetAt over the NodeList record: the text of a key is replaced, or a node
// is inserted and the red-black balance restored as ATL's CRBTree does (colour at 8 of a node,
// red 0 and black 1; a zeroed tree gets its nil node first, in a block of its own as the other trees'
// sentinels are, which the tree's release frees).
using System.Runtime.InteropServices;

namespace NativeLists
{
    public unsafe partial struct NodeList
    {
        /// <summary>
        /// Count and block chain sit at the same offsets as in AuditPolicyBlock; NewNode chains
        /// each new node's block onto m_pBlocks.
        /// </summary>
        [FieldOffset(4)] public int m_nCount;
        [FieldOffset(12)] public CAtlPlex* m_pBlocks;

        private const int Red = 0;
        private const int Black = 1;

        public void SetAt(int key, string value)
        {
            // A zeroed tree has no sentinel yet, so one black nil node is made that links to
            // itself and also serves as the empty root.
            if (m_pNil == null)
            {
                m_pNil = (CNode*)Module1.malloc((uint)sizeof(CNode));
                if (m_pNil == null)
                {
                    Module1.AtlThrow(-2147024882);
                }
                *m_pNil = default(CNode);
                *Color(m_pNil) = Black;
                m_pNil->m_pLeft = m_pNil->m_pRight = m_pNil->m_pParent = m_pNil;
                m_pRoot = m_pNil;
            }
            CNode* parent = m_pNil;
            CNode* node = m_pRoot;
            // Descends from the root as in a binary search; a matching key only has its text
            // replaced, so a key is never held twice and the count stays unchanged.
            while (node != m_pNil)
            {
                if (node->m_K == key)
                {
                    SetText(node, value);
                    return;
                }
                parent = node;
                node = key < node->m_K ? node->m_pLeft : node->m_pRight;
            }
            // The new node's string is first set to the empty string of the default manager so
            // SetStringValue has a valid header to replace.
            node = NewNode();
            node->m_K = key;
            Module1.InitEmptyString((StringRef*)&node->m_V, Module1.GetDefaultStringManager());
            SetText(node, value);
            // New nodes start red with nil children, which keeps every path's black count
            // unchanged before Rebalance runs.
            node->m_pLeft = node->m_pRight = m_pNil;
            node->m_pParent = parent;
            *Color(node) = Red;
            // Parent still nil means the tree was empty, so the node becomes the root.
            if (parent == m_pNil)
            {
                m_pRoot = node;
            }
            else if (key < parent->m_K)
            {
                parent->m_pLeft = node;
            }
            else
            {
                parent->m_pRight = node;
            }
            m_nCount++;
            // Rebalance must follow linking and counting, since it reads the node's parent chain.
            Rebalance(node);
        }

        /// <summary>
        /// The colour has no named field in CNode; it is the int at offset 8, between the text and
        /// the left link.
        /// </summary>
        private static int* Color(CNode* node)
        {
            return (int*)((byte*)node + 8);
        }

        private static void SetText(CNode* node, string value)
        {
            fixed (char* text = value)
            {
                // A null value pins to a null pointer and is passed with length 0.
                Module1.SetStringValue((StringRef*)&node->m_V, text, value == null ? 0 : value.Length);
            }
        }

        /// <summary>One node in a block of its own, chained to the tree's blocks.</summary>
        private CNode* NewNode()
        {
            fixed (CAtlPlex** blocks = &m_pBlocks)
            {
                CAtlPlex* plex = Module1.AllocPlex(blocks, 1u, (uint)sizeof(CNode));
                if (plex == null)
                {
                    Module1.AtlThrow(-2147024882);
                }
                // The node starts 8 bytes into the block AllocPlex returns.
                CNode* node = (CNode*)((byte*)plex + 8);
                *node = default(CNode);
                return node;
            }
        }

        private void Rebalance(CNode* node)
        {
            // Only a red parent breaks the rule that a red node has black children; the sentinel
            // is black, so a nil uncle counts as black. Example: inserting 1, 2, 3 in order leaves
            // 3 red under red 2 with a nil uncle; 2 turns black, 1 red, and a left rotation at 1
            // makes 2 the root.
            while (node != m_pRoot && *Color(node->m_pParent) == Red)
            {
                CNode* parent = node->m_pParent;
                CNode* grand = parent->m_pParent;
                bool left = parent == grand->m_pLeft;
                CNode* uncle = left ? grand->m_pRight : grand->m_pLeft;
                // A red uncle is fixed by recolouring alone, then the check moves up to the
                // grandparent.
                if (*Color(uncle) == Red)
                {
                    *Color(parent) = Black;
                    *Color(uncle) = Black;
                    *Color(grand) = Red;
                    node = grand;
                    continue;
                }
                // An inner child is first rotated outward so that one rotation at the grandparent
                // finishes the fix.
                if (node == (left ? parent->m_pRight : parent->m_pLeft))
                {
                    node = parent;
                    Rotate(node, left);
                    parent = node->m_pParent;
                }
                *Color(parent) = Black;
                *Color(grand) = Red;
                Rotate(grand, !left);
            }
            *Color(m_pRoot) = Black;
        }

        /// <summary>Rotates node's right child (toLeft) or left child up into its place.</summary>
        private void Rotate(CNode* node, bool toLeft)
        {
            CNode* child = toLeft ? node->m_pRight : node->m_pLeft;
            CNode* inner = toLeft ? child->m_pLeft : child->m_pRight;
            if (toLeft)
            {
                node->m_pRight = inner;
            }
            else
            {
                node->m_pLeft = inner;
            }
            // The shared sentinel's parent is left alone.
            if (inner != m_pNil)
            {
                inner->m_pParent = node;
            }
            child->m_pParent = node->m_pParent;
            // A node whose parent is nil was the root, so the child takes its place as root.
            if (node->m_pParent == m_pNil)
            {
                m_pRoot = child;
            }
            else if (node == node->m_pParent->m_pLeft)
            {
                node->m_pParent->m_pLeft = child;
            }
            else
            {
                node->m_pParent->m_pRight = child;
            }
            if (toLeft)
            {
                child->m_pLeft = node;
            }
            else
            {
                child->m_pRight = node;
            }
            node->m_pParent = child;
        }
    }
}
