/*
 * Holds one viewport as a managed copy: the id of the object it shows and its rectangle. It is
 * read from a native viewport entry or built empty, and Fill writes it back to such an entry.
 */
using System.Windows;

namespace CentralServer;

public class LayoutViewPort
{
    private int _ObjectId;

    private Rect _Rect;

    public int ObjectId
    {
        get
        {
            return _ObjectId;
        }
        set
        {
            _ObjectId = value;
        }
    }

    public Rect Rect
    {
        get
        {
            return _Rect;
        }
        set
        {
            _Rect = value;
        }
    }

    internal unsafe LayoutViewPort(CLayoutViewPortData* Data)
    {
        _ObjectId = *(int*)Data;
        // The four doubles at offsets 8 to 32 are X, Y, Width and Height; WPF's Rect throws
        // ArgumentException on a negative width or height.
        Rect rect = new Rect(*(double*)((byte*)Data + 8), *(double*)((byte*)Data + 16), *(double*)((byte*)Data + 24), *(double*)((byte*)Data + 32));
        _Rect = rect;
    }

    /// <summary>
    /// Writes the object id and the rectangle back at the offsets the constructor reads.
    /// </summary>
    internal unsafe void Fill(CLayoutViewPortData* Data)
    {
        *(int*)Data = _ObjectId;
        *(double*)((byte*)Data + 8) = _Rect.X;
        *(double*)((byte*)Data + 16) = _Rect.Y;
        *(double*)((byte*)Data + 24) = _Rect.Width;
        *(double*)((byte*)Data + 32) = _Rect.Height;
    }

    public LayoutViewPort()
    {
    }
}
