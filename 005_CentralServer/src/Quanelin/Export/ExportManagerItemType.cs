namespace Quanelin.Export
{
    /// <summary>
    /// Undefined is 0; the other members count up from 1.
    /// </summary>
    public enum ExportManagerItemType
    {
        Undefined = 0,
        FileSnapshot,
        FileVideo,
        FileDirectory,
        TaskCopy,
        FileDocument,
        FileCsv,
        FileAudio,

        /// <summary>
        /// Names the application's library uses: a snapshot picture, and any other single file.
        /// </summary>
        Image = FileSnapshot,
        File = FileDocument,
    }
}
