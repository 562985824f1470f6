/*
 * Exposes a native layout record to managed code. The grid size is read and written straight in
 * the record at offsets 24 and 28, and the viewports live in a native array whose pointer is at
 * offset 32 and count at 36. GetScreens copies each entry into a new LayoutViewPort, and
 * SetScreens clears the array and writes the list back through LayoutViewPort.Fill.
 */
using NativeLists;
using System.Collections.Generic;

namespace CentralServer;

public class Layout : LayoutBase
{
    public override ResourceType Type
    {
        get { return ResourceType.Layout; }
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
        CLayoutData* ptr = m_pData;
        // With a zero count the loop never runs and an empty list comes back.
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
                CLayoutViewPortData* data = (CLayoutViewPortData*)((byte*)(*(int*)((byte*)ptr + 32)) + num2);
                list.Add(new LayoutViewPort(data));
                num++;
                // Entries are 72 bytes apart, so the third viewport (num 2) begins at byte 144 of
                // the array.
                num2 += 72;
                ptr = m_pData;
            }
            while (num < (uint)(*(int*)((byte*)ptr + 36)));
        }
        return list;
    }

    public unsafe void SetScreens(List<LayoutViewPort> list)
    {
        NetworkBuffer* Items = (NetworkBuffer*)((byte*)m_pData + 32);
        // Clearing first means the array ends up holding only the given list; an empty list
        // returns right after this and leaves it empty.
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
