// The operations of the ordered int map (an ATL red-black tree of int keys and int values) that
// the wrappers call on record members: walking it in key order, looking a key up, emptying it and
// setting a key. Equal keys go to the left as InsertIntValue places them; red is 0, black 1.
namespace NativeLists
{
    public unsafe partial struct AuditPolicyBlock
    {
        private const int Red = 0;
        private const int Black = 1;
        private const int E_OUTOFMEMORY = -2147024882;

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
                CNode* added = NewNode(self, key, value);
                CNode* nil = self->m_pNil;
                CNode* parent = null;
                CNode* current = self->m_pRoot;
                while (current != nil && current != null)
                {
                    parent = current;
                    current = key <= current->m_key ? current->m_pLeft : current->m_pRight;
                }
                added->m_pParent = parent;
                if (parent == null)
                {
                    self->m_pRoot = added;
                }
                else if (key <= parent->m_key)
                {
                    parent->m_pLeft = added;
                }
                else
                {
                    parent->m_pRight = added;
                }

                CNode* x = added;
                x->m_eColor = Red;
                while (x != self->m_pRoot && x->m_pParent->m_eColor == Red)
                {
                    CNode* p = x->m_pParent;
                    CNode* g = p->m_pParent;
                    if (p == g->m_pLeft)
                    {
                        CNode* uncle = g->m_pRight;
                        if (uncle->m_eColor == Red)
                        {
                            p->m_eColor = Black;
                            uncle->m_eColor = Black;
                            g->m_eColor = Red;
                            x = g;
                        }
                        else
                        {
                            if (x == p->m_pRight)
                            {
                                x = p;
                                RotateLeft(self, x);
                                p = x->m_pParent;
                            }
                            p->m_eColor = Black;
                            g->m_eColor = Red;
                            RotateRight(self, g);
                        }
                    }
                    else
                    {
                        CNode* uncle = g->m_pLeft;
                        if (uncle->m_eColor == Red)
                        {
                            p->m_eColor = Black;
                            uncle->m_eColor = Black;
                            g->m_eColor = Red;
                            x = g;
                        }
                        else
                        {
                            if (x == p->m_pLeft)
                            {
                                x = p;
                                RotateRight(self, x);
                                p = x->m_pParent;
                            }
                            p->m_eColor = Black;
                            g->m_eColor = Red;
                            RotateLeft(self, g);
                        }
                    }
                }
                self->m_pRoot->m_eColor = Black;
                self->m_pRoot->m_pParent = nil;
                return added;
            }
        }

        /// <summary>
        /// Takes a node from the free list, which is refilled a block of m_nBlockSize nodes at a
        /// time (linked through their left links); the first call also makes the nil sentinel.
        /// </summary>
        private static CNode* NewNode(AuditPolicyBlock* self, int key, int value)
        {
            if (self->m_pFree == null)
            {
                if (self->m_pNil == null)
                {
                    CNode* sentinel = (CNode*)Module1.malloc((uint)sizeof(CNode));
                    if (sentinel == null)
                    {
                        Module1.AtlThrow(E_OUTOFMEMORY);
                    }
                    *sentinel = default(CNode);
                    sentinel->m_eColor = Black;
                    sentinel->m_pLeft = sentinel;
                    sentinel->m_pRight = sentinel;
                    sentinel->m_pParent = sentinel;
                    self->m_pNil = sentinel;
                    self->m_pRoot = sentinel;
                }
                CAtlPlex* plex = Module1.AllocPlex(&self->m_pBlocks, self->m_nBlockSize, (uint)sizeof(CNode));
                if (plex == null)
                {
                    Module1.AtlThrow(E_OUTOFMEMORY);
                }
                CNode* free = (CNode*)((byte*)plex + 8) + (self->m_nBlockSize - 1u);
                for (int i = (int)self->m_nBlockSize - 1; i >= 0; i--)
                {
                    free->m_pLeft = self->m_pFree;
                    self->m_pFree = free;
                    free--;
                }
            }
            CNode* node = self->m_pFree;
            self->m_pFree = node->m_pLeft;
            node->m_key = key;
            node->dwValue = value;
            node->m_eColor = Red;
            node->m_pLeft = self->m_pNil;
            node->m_pRight = self->m_pNil;
            node->m_pParent = self->m_pNil;
            self->m_nCount++;
            return node;
        }

        private static void RotateLeft(AuditPolicyBlock* self, CNode* node)
        {
            CNode* nil = self->m_pNil;
            CNode* right = node->m_pRight;
            node->m_pRight = right->m_pLeft;
            if (right->m_pLeft != nil)
            {
                right->m_pLeft->m_pParent = node;
            }
            right->m_pParent = node->m_pParent;
            if (node->m_pParent == nil || node->m_pParent == null)
            {
                self->m_pRoot = right;
            }
            else if (node == node->m_pParent->m_pLeft)
            {
                node->m_pParent->m_pLeft = right;
            }
            else
            {
                node->m_pParent->m_pRight = right;
            }
            right->m_pLeft = node;
            node->m_pParent = right;
        }

        private static void RotateRight(AuditPolicyBlock* self, CNode* node)
        {
            CNode* nil = self->m_pNil;
            CNode* left = node->m_pLeft;
            node->m_pLeft = left->m_pRight;
            if (left->m_pRight != nil)
            {
                left->m_pRight->m_pParent = node;
            }
            left->m_pParent = node->m_pParent;
            if (node->m_pParent == nil || node->m_pParent == null)
            {
                self->m_pRoot = left;
            }
            else if (node == node->m_pParent->m_pRight)
            {
                node->m_pParent->m_pRight = left;
            }
            else
            {
                node->m_pParent->m_pLeft = left;
            }
            left->m_pRight = node;
            node->m_pParent = left;
        }
    }
}
