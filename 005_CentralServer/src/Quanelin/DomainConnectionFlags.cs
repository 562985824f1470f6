namespace Quanelin
{
    /// <summary>
    /// Bits combine; OpenMediaFilesRecursively is its own bit, separate from OpenMediaFiles.
    /// HasArchives marks the connections to local files and archives (not to a server), which the
    /// portable player lists.
    /// </summary>
    [System.Flags]
    public enum DomainConnectionFlags : int
    {
        None = 0,
        OpenMediaFiles = 0x1,
        OpenNativeArchive = 0x2,
        OpenMediaFilesRecursively = 0x4,
        HasArchives = 0x8,
        Portable = OpenMediaFiles | HasArchives,
        LocalArchive = OpenNativeArchive | HasArchives
    }
}
