// The operations of the ordered int map (an ATL red-black tree of int keys and int values) that
// the wrappers call on record members: walking it in key order, looking a key up, emptying it and
// setting a key. Equal keys go to the left as InsertIntValue places them; red is 0, black 1.
namespace NativeLists
{
    public unsafe partial struct AuditPolicyBlock
    {
        /// <summary>The node of the lowest key (its key at 0 is the data), or null when empty.</summary>
        internal void* GetHeadData()
        {
            fixed (AuditPolicyBlock* self = &this)
            {
                return Module1.FindLowestMapNode(self, self->m_pRoot);
            }
        }

        /// <summary>The node after lp in key order, or null after the last.</summary>
        internal void* GetNextData(void* lp)
        {
            fixed (AuditPolicyBlock* self = &this)
            {
                CNode* node = (CNode*)lp;
                CNode* nil = self->m_pNil;
                if (node->m_pRight != nil)
                {
                    return Module1.FindLowestMapNode(self, node->m_pRight);
                }
                CNode* parent = node->m_pParent;
                while (parent != null && parent != nil && node == parent->m_pRight)
                {
                    node = parent;
                    parent = parent->m_pParent;
                }
                return parent == nil ? null : parent;
            }
        }

        internal CNode* FindNode(int key)
        {
            fixed (AuditPolicyBlock* self = &this)
            {
                return Module1.FindFirstNodeForKey(self, key);
            }
        }

        internal void RemoveAll()
        {
            fixed (AuditPolicyBlock* self = &this)
            {
                Module1.ReleaseAuditPolicyBlock(self);
            }
        }

        /// <summary>Sets the value of key, adding the key when the map does not hold it.</summary>
        internal CNode* SetAt(int key, int value)
        {
            CNode* node = FindNode(key);
            if (node == null)
            {
                return Insert(key, value);
            }
            node->dwValue = value;
            return node;
        }

        /// <summary>Adds a node for key and value and restores the red-black balance.</summary>
        internal CNode* Insert(int key, int value)
        {
            fixed (AuditPolicyBlock* self = &this)
            {
                return Module1.InsertIntPair(self, key, value);
            }
        }
    }
}
