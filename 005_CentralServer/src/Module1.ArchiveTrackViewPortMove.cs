internal partial class Module1
{
    /// <summary>
    /// Moves count 200-byte archive track view ports from source to destination (the ranges may
    /// overlap), as the array grows into a new block or closes the gap after a removal.
    /// </summary>
    internal static unsafe void CopyArchiveTrackViewPorts(Srv.Export.CArchiveTrackViewPort* pDest, Srv.Export.CArchiveTrackViewPort* pSrc, uint count)
    {
        memmove(pDest, pSrc, count * 200u);
    }
}
