// Helpers of the native client library that the wrappers call through the Module holder: the ATL
// throw, sized delete, the string release and OLE dates.

internal static partial class Module
{
    internal static void RaiseAtlException(int hr)
    {
        Module1.AtlThrow(hr);
    }

    internal static unsafe void delete(void* p, uint size)
    {
        Module1.delete(p, size);
    }

    internal static unsafe void ReleaseStringData(int data)
    {
        Module1.ReleaseStringData(data);
    }

    /// <summary>A native DATE is already an OLE Automation date.</summary>
    internal static double ToOADate(double date)
    {
        return date;
    }
}
