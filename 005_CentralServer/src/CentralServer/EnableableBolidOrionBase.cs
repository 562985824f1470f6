/*
 * Adds an enabled flag kept in the int at offset 28 of the Bolid Orion record.
 */
using System.Runtime.InteropServices;

namespace CentralServer
{
    public abstract class EnableableBolidOrionBase : BolidOrionResourceEntityBase, IEnableable
    {
        public virtual unsafe bool IsEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => *(int*)((nint)m_pData + 28) == 1;
            [param: MarshalAs(UnmanagedType.U1)]
            set => *(int*)((nint)m_pData + 28) = !value ? 0 : 1;
        }
    }
}
