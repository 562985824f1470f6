/*
 * These are the stage values for the progress classes. Session status spans statistics, file
 * creation, download and stopping. Stream status covers only file creation and download, and track
 * status covers only statistics.
 */
namespace ArchiveBackup
{
    public enum SessionProgressStatus
    {
        None = 0,
        GetStatistics = 1,
        HasStatistics = 2,
        CreatingFiles = 3,
        CreateFilesDone = 4,
        Downloading = 5,
        DownloadDone = 6,
        Stopping = 7,
        Stopped = 8,
        Done = 9,
    }

    public enum StreamProgressStatus
    {
        None = 0,
        CreatingFiles = 1,
        CreateFilesDone = 2,
        Downloading = 3,
        DownloadDone = 4,
        Done = 5,
    }

    public enum TrackProgressStatus
    {
        None = 0,
        GetStatistics = 1,
        Done = 2,
    }
}
