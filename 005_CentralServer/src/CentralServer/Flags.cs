/*
 * Packs up to 64 on/off flags, addressed by the integer value of T, into two ints: value holds
 * positions 0–31 and value2 holds positions 32–63. The unsafe members copy both words to and from
 * a CPermissionSet as two consecutive ints.
 */
using System;
using System.Collections.Generic;

namespace CentralServer
{
    public class Flags<T>
    {
        /// <summary>
        /// Bit n here is flag position n; bit n of value2 is position 32 + n.
        /// </summary>
        private int value;

        private int value2;

        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        public int Value2
        {
            get
            {
                return this.value2;
            }
            set
            {
                this.value2 = value;
            }
        }

        public Flags()
        {
        }

        public Flags(int flags)
        {
            this.value = flags;
        }

        public Flags(int flags, int flags2)
        {
            this.value = flags;
            this.value2 = flags2;
        }

        /// <summary>
        /// Reads the first int at Set into value and the next int into value2, the same order
        /// GetPermissionSet writes them.
        /// </summary>
        internal unsafe Flags(CPermissionSet* Set)
        {
            this.value = *(int*)Set;
            this.value2 = *((int*)Set + 1);
        }

        public void SetFlag(T permission)
        {
            int num;
            // Unboxes T as int, so T must box to an int or an int-based enum, or this cast throws
            // at run time.
            int num1 = (int)(object)permission;
            num = num1 % 32;
            // Example: 40 gives quotient 1 and remainder 8, so bit 8 of value2 is set; 5 gives
            // quotient 0 and sets bit 5 of value.
            if (num1 / 32 != 0)
            {
                this.value2 |= 1 << (num & 31);
            }
            else
            {
                this.value |= 1 << (num & 31);
            }
        }

        public void RemoveFlag(T permission)
        {
            int num;
            int num1 = (int)(object)permission;
            num = num1 % 32;
            if (num1 / 32 != 0)
            {
                this.value2 &= ~(1 << (num & 31));
            }
            else
            {
                this.value &= ~(1 << (num & 31));
            }
        }

        public List<T> GetFlags()
        {
            int num;
            List<T> ts = new List<T>();
            // Scans positions 0 to 63 in order, so the list is sorted, has no duplicates, and is
            // empty when both words are zero.
            for (int i = 0; i < 64; i++)
            {
                int num1 = i & 31;
                if ((i & -32) != 0)
                {
                    num = this.value2;
                }
                else
                {
                    num = this.value;
                }
                if ((1 << (num1 & 31) & num) != 0)
                {
                    ts.Add((T)(object)i);
                }
            }
            return ts;
        }

        public bool IsFlagSet(T permission)
        {
            bool flag;
            int num = (int)(object)permission;
            // Negative values report false instead of being mapped to a bit.
            if (num < 0)
            {
                flag = false;
            }
            else
            {
                int bit = num % 32;
                if (num / 32 != 0)
                {
                    flag = (1 << (bit & 31) & this.value2) != 0;
                }
                else
                {
                    flag = (1 << (bit & 31) & this.value) != 0;
                }
            }
            return flag;
        }

        internal unsafe CPermissionSet* GetPermissionSet(CPermissionSet* b)
        {
            *(int*)b = this.value;
            *((int*)b + 1) = this.value2;
            return b;
        }
    }
}
