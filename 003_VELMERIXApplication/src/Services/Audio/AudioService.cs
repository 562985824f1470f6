using System;
using System.IO;
using System.Windows.Media;
using Quanelin.Serialization;
using VELMERIX.Application.Domains.Services;
using VELMERIX.Application.Services.Audio.DataContracts;

namespace VELMERIX.Application.Services.Audio
{
    /// <summary>
    /// The sounds the user chose for the servers' notifications (GenericSound) and whether they
    /// play, kept in the Settings group.
    /// </summary>
    public class AudioService : PersistentDomainService
    {
        private AudioServiceDataContract _data = new AudioServiceDataContract();

        /// <summary>
        /// The player of the sound playing (a MediaPlayer), kept while it plays.
        /// </summary>
        private object _player;

        public bool IsGenericSoundsEnabled
        {
            get => _data.IsGenericSoundsEnabled;
            set
            {
                if (_data.IsGenericSoundsEnabled == value)
                {
                    return;
                }
                _data.IsGenericSoundsEnabled = value;
                OnPersistentDataChanged();
            }
        }

        /// <summary>
        /// The stored path; empty when none is chosen.
        /// </summary>
        public string GetGenericSoundFile(GenericSound sound)
        {
            return _data.GenericSoundFiles.TryGetValue((int)sound, out string path) ? path : string.Empty;
        }

        public void SetGenericSoundFile(GenericSound sound, string path)
        {
            if (GetGenericSoundFile(sound) == (path ?? string.Empty))
            {
                return;
            }
            _data.GenericSoundFiles[(int)sound] = path ?? string.Empty;
            OnPersistentDataChanged();
        }

        /// <summary>
        /// Plays the sound chosen for sound, while the sounds are on; nothing when none is chosen.
        /// </summary>
        public void PlayGenericSound(GenericSound sound)
        {
            string path = GetGenericSoundFile(sound);
            if (!IsGenericSoundsEnabled || string.IsNullOrEmpty(path))
            {
                return;
            }
            MediaPlayer player = new MediaPlayer();
            player.Open(new Uri(DecodeGenericSoundPath(path)));
            player.Play();
            _player = player;
        }

        /// <summary>
        /// A stored path may name environment variables (%PUBLIC%\...) and may be relative to
        /// the application's folder; this gives the full path.
        /// </summary>
        public static string DecodeGenericSoundPath(string path)
        {
            string expanded = Environment.ExpandEnvironmentVariables(path);
            return Path.IsPathRooted(expanded) ? expanded : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, expanded);
        }

        protected override DataContractsStorage OnGetPersistentData(PersistentDataGroup groups)
        {
            DataContractsStorage storage = new DataContractsStorage();
            if (groups.HasFlag(PersistentDataGroup.Settings))
            {
                storage.Add(_data);
            }
            return storage;
        }

        protected override void OnSetPersistentData(DataContractsStorage storage, PersistentDataSource source, PersistentDataGroup groups)
        {
            AudioServiceDataContract data = storage.Get<AudioServiceDataContract>();
            if (data != null && groups.HasFlag(PersistentDataGroup.Settings))
            {
                _data = data;
            }
        }
    }
}
