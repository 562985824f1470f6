namespace Quanelin
{
    /// <summary>
    /// Bits combine; OpenMediaFilesRecursively is its own bit, separate from OpenMediaFiles.
    /// </summary>
    [System.Flags]
    public enum DomainConnectionFlags : int
    {
        None = 0,
        OpenMediaFiles = 0x1,
        OpenNativeArchive = 0x2,
        OpenMediaFilesRecursively = 0x4
    }
}
