/*
 * Gives a layout template the same grid and viewport access as Layout, over its own native record
 * with the same offsets: rows at 24, columns at 28, the viewport array pointer at 32 and its count
 * at 36. Reading builds fresh LayoutViewPort copies, so edits to them change nothing in the record
 * until SetScreens writes a list back.
 */
using NativeLists;
using System.Collections.Generic;

namespace CentralServer;

public class LayoutTemplate : LayoutTemplateBase
{
    public override ResourceType Type
    {
        get { return ResourceType.LayoutTemplate; }
    }

    public unsafe int RowCount
    {
        get
        {
            return *(int*)((byte*)m_pData + 24);
        }
        set
        {
            *(int*)((byte*)m_pData + 24) = value;
        }
    }

    public unsafe int ColumnCount
    {
        get
        {
            return *(int*)((byte*)m_pData + 28);
        }
        set
        {
            *(int*)((byte*)m_pData + 28) = value;
        }
    }

    public unsafe List<LayoutViewPort> GetScreens()
    {
        List<LayoutViewPort> list = new List<LayoutViewPort>();
        uint num = 0u;
        CLayoutTemplateData* ptr = m_pData;
        if (num < (uint)(*(int*)((byte*)ptr + 36)))
        {
            int num2 = 0;
            do
            {
                if (num >= (uint)(*(int*)((byte*)ptr + 32 + 4)))
                {
                    Module1.AtlThrow(-2147024809);
                    break;
                }
                // Entry num sits num × 72 bytes into the array, so entry 1 begins at byte 72.
                CLayoutViewPortData* data = (CLayoutViewPortData*)((byte*)(*(int*)((byte*)ptr + 32)) + num2);
                list.Add(new LayoutViewPort(data));
                num++;
                num2 += 72;
                // The record pointer is taken again before each test, so the loop checks against
                // the count stored in the record at that moment.
                ptr = m_pData;
            }
            while (num < (uint)(*(int*)((byte*)ptr + 36)));
        }
        return list;
    }

    public unsafe void SetScreens(List<LayoutViewPort> list)
    {
        NetworkBuffer* Items = (NetworkBuffer*)((byte*)m_pData + 32);
        // The old entries are dropped before writing; each list item is then filled, in list
        // order, into a slot from Module1.GetLayoutViewPortAt, and an empty list returns right
        // after the clear.
        Module1.ClearNetworkBuffer(Items, false);
        List<LayoutViewPort>.Enumerator enumerator = list.GetEnumerator();
        if (!enumerator.MoveNext())
        {
            return;
        }
        do
        {
            LayoutViewPort current = enumerator.Current;
            CLayoutViewPortData* ptr = Module1.GetLayoutViewPortAt((LayoutViewPortArray*)((byte*)m_pData + 32));
            current.Fill(ptr);
        }
        while (enumerator.MoveNext());
    }
}
