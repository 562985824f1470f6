using System;

namespace CentralServer
{
    /// <summary>
    /// Status of one recording stream, copied from native data; there is no public constructor.
    /// </summary>
    public class RecordingStreamStatus
    {
        private int _recordingError;
        private string _recordingErrorText;
        private int _recordingStatus;
        private int _recordingStorageId;
        private string _recordingStorageDir;
        private double _lastRecordingTime;
        private int _prerecordingTimeMs;

        /// <summary>
        /// Last recording error (<see cref="CSException"/> code).
        /// </summary>
        public int RecordingError { get => _recordingError; set => _recordingError = value; }
        /// <summary>
        /// Textual equivalent of <see cref="RecordingError"/>.
        /// </summary>
        public string RecordingErrorText { get => _recordingErrorText; set => _recordingErrorText = value; }
        /// <summary>
        /// Current recording status.
        /// </summary>
        public int RecordingStatus { get => _recordingStatus; set => _recordingStatus = value; }
        /// <summary>
        /// ID of recording storage that is used.
        /// </summary>
        public int RecordingStorageId { get => _recordingStorageId; set => _recordingStorageId = value; }
        /// <summary>
        /// Selected storage directory, that is used.
        /// Use Recorder::GetStorageLocationDirectory to get resolved physical storage QPath.
        /// </summary>
        public string RecordingDirectory { get => _recordingStorageDir; set => _recordingStorageDir = value; }
        /// <summary>
        /// Time of last recorded data (DateTime.Now.ToOADate(), converted to UTC).
        /// </summary>
        public double LastRecordingTime { get => _lastRecordingTime; set => _lastRecordingTime = value; }
        /// <summary>
        /// Prerecording time in milliseconds, copied unchanged from the native structure.
        /// </summary>
        public int PrerecordingTimeMs { get => _prerecordingTimeMs; set => _prerecordingTimeMs = value; }

        /// <summary>
        /// Data must be a valid native pointer during the call.
        /// </summary>
        internal unsafe RecordingStreamStatus(CRecordingStreamStatusData* Data)
        {
            _recordingError = Data->RecordingError;
            // Error code 1 is treated here as having no message, so the text stays null; any other
            // code, including 0, is looked up through CSException.GetErrorMessage.
            _recordingErrorText = (_recordingError != 1) ? CSException.GetErrorMessage(_recordingError) : null;
            // Set through the property rather than the field; the property only stores the value.
            RecordingStatus = Data->RecordingStatus;
            _recordingStorageId = Data->nRecordingStorageId;
            // The storage directory must be null-terminated in the native buffer.
            _recordingStorageDir = new string(Data->szRecordingStorageDir);
            _lastRecordingTime = Data->LastRecordingTime;
            _prerecordingTimeMs = Data->nPrerecordingTimeMs;
        }
    }
}
