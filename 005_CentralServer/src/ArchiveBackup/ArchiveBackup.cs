/*
 * Plain data classes describe backup progress at three levels: a session holds lists of tracks and
 * streams, and each stream holds a list of per-file entries with offset ranges, date ranges and
 * sizes. Each level has a Status enum field for its stage and a total versus processed size where
 * sizes apply. ArchiveBackupSession forwards every request to a wrapped CBackupSession, including
 * statistics, file creation, download, stop and waiting, and disposes that session.
 */
using CentralServer;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace ArchiveBackup
{
    /// <summary>
    /// Progress of one file, kept in StreamProgress.Files, pairing two file names with an offset
    /// range, a date range and total versus processed size.
    /// </summary>
    public class FileProgress
    {
        public int hResult = default;
        public ulong OffsetFrom = default;
        public ulong OffsetTo = default;
        public DateTime DateFrom = default;
        public DateTime DateTo = default;
        public string MdatFileName = default;
        public string MixtFileName = default;
        public ulong TotalSize = default;
        public ulong ProcessedSize = default;
    }

    public class StreamProgress
    {
        public StreamProgressStatus Status = default;
        public bool Enabled = default;
        public string Server = default;
        public string Stream = default;
        public string Id = default;
        public string TrackGuid = default;
        public DateTime DateFrom = default;
        public DateTime DateTo = default;
        /// <summary>
        /// List fields default to null, so readers must check before enumerating.
        /// </summary>
        public List<FileProgress> Files = default;
        public uint FileIndex = default;
        public ulong TotalSize = default;
        public ulong ProcessedSize = default;
        /// <summary>
        /// Unlike its neighbours it has no initializer, but as a field it still starts at the
        /// enum's zero value.
        /// </summary>
        public RecordingStreamTypes Type;
        public int hResult = default;
    }

    public class TrackProgress
    {
        public String Title = default;
        public String Server = default;
        public String Guid = default;
        public DateTime DateFrom = default;
        public DateTime DateTo = default;
        public TrackProgressStatus Status = default;
        public int hResult = default;
    }

    public class SessionProgress
    {
        /// <summary>
        /// Like Streams, this starts null until a list is assigned.
        /// </summary>
        public List<TrackProgress> Tracks = default;
        public List<StreamProgress> Streams = default;
        public SessionProgressStatus Status = default;
        public ulong TotalSize = default;
        public ulong ProcessedSize = default;
        public int hResult = default;
    }

    /// <summary>
    /// Each public request or wait method passes straight through to the wrapped session and adds
    /// no checks or state of its own.
    /// </summary>
    public class ArchiveBackupSession : IDisposable
    {
        private readonly CBackupSession m_pBackupSession = default;

        public unsafe void SetEncryptionCipher(EncryptionCipher cipher)
        {
            // The cast converts by numeric value, so the members of EncryptionCipher and
            // Encryption.Cipher must line up value for value.
            m_pBackupSession.SetEncryptionCipher
            (
                (Encryption.Cipher)cipher
            );
        }

        public unsafe void RequestStatistic()
        {
            m_pBackupSession.RequestStatistic();
        }

        public unsafe void RequestDownload()
        {
            m_pBackupSession.RequestDownload();
        }

        public unsafe void RequestCreateFiles()
        {
            m_pBackupSession.RequestCreateFiles();
        }

        public unsafe void WaitForOperationEnd()
        {
            m_pBackupSession.WaitForOperationEnd();
        }

        public unsafe void RequestStop()
        {
            m_pBackupSession.RequestStop();
        }
        public void Release()
        {

        }
        /// <summary>
        /// Releases the wrapped session only when disposing is true, and a false call does nothing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                m_pBackupSession.Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
