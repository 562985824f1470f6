/*
 * Edits the on/off switch for generic sounds and one sound file per server notification slot,
 * reading both from the audio service on construction and writing them back only when
 * AcceptChanges runs. Each Notification row offers a list of Sound entries: a shared "none" entry,
 * an optional file entry and a shared "browse" entry. Picking browse opens a file dialog through
 * the owner. All rows preview through one MediaPlayer owned by the view model, so starting one
 * preview replaces any other. End, failure, browsing or Dispose stop playback and clear every
 * row's playing flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Input;
using System.Windows.Media;
using VELMERIX.Application.Domains;
using VELMERIX.Application.Properties;
using VELMERIX.Application.Services.Audio;
using VELMERIX.Application.Services.Windows;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;
using Microsoft.TeamFoundation.MVVM;
using System.Windows.Forms;
using OpenFileDialog = System.Windows.Forms.OpenFileDialog;

namespace VELMERIX.Application.Views.Settings.Audio
{
    public class AudioSettingsViewModel : ViewModel, IChangeTracking, IDisposable
    {
        #region Private fields

        private readonly AudioService _audioService;
        private bool _isSoundsEnabled;
        /// <summary>
        /// Single player shared by all rows; its ended and failed handlers reset the playing flags.
        /// </summary>
        private readonly MediaPlayer _player = new MediaPlayer();

        #endregion

        #region Ctors

        public AudioSettingsViewModel()
        {
            Title = Resources.STR_Sounds;

            _audioService = CurrentDomain.ResolveService<AudioService>();

            _player.MediaEnded += OnPlayerMediaEnded;
            _player.MediaFailed += OnPlayerMediaFailed;

            // Must exist before LoadSettings runs, because LoadSettings resets its contents.
            Notifications = new BindingCollection<Notification>();

            LoadSettings();
        }

        #endregion

        #region Public properties

        public bool IsSoundsEnabled
        {
            get => _isSoundsEnabled;
            set => SetProperty(ref _isSoundsEnabled, value);
        }

        public BindingCollection<Notification> Notifications { get; private set; }

        #endregion

        #region IChangeTracking

        public void AcceptChanges()
        {
            ApplySettings();
        }

        /// <summary>
        /// Always false; AcceptChanges writes the settings regardless.
        /// </summary>
        public bool IsChanged => false;

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Stops any preview still running when the view model is disposed.
            PauseNotificationSound();
        }

        #endregion

        #region Private methods

        private string BrowseSoundFile()
        {
            // Stops a running preview before the modal dialog opens, which also clears every row's
            // playing flag.
            PauseNotificationSound();

            using (var dialog = new OpenFileDialog())
            {
                dialog.CheckFileExists = true;
                dialog.Title = Resources.STR_AudioSettingsViewModel_SelectSound;
                dialog.Filter = DialogFileFilterHelper.CreateFilter(Resources.STR_Sounds, "*.wav;*.mp3");

                var service = CurrentDomain.ResolveService<WindowService>();
                var owner = new Win32WindowWrapper(service.MainFrame);

                // Returns an empty string on cancel, which callers treat as no file chosen.
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }

        private void PlayNotificationSound(Notification notification)
        {
            var path = notification.GetSoundFile();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            // Paths from the service and paths picked in the dialog both pass through the decoder
            // before being opened.
            path = AudioService.DecodeGenericSoundPath(path);

            foreach (var item in Notifications)
            {
                // Only the row being previewed shows as playing and every other row is cleared,
                // since the single player holds one source at a time.
                item.IsPlaying = item == notification;
            }

            _player.Open(new Uri(path));
            _player.Play();
        }

        private void PauseNotificationSound()
        {
            _player.Stop();
            foreach (var item in Notifications)
            {
                item.IsPlaying = false;
            }
        }
        
        private void LoadSettings()
        {
            IsSoundsEnabled = _audioService.IsGenericSoundsEnabled;

            var items = new List<Notification>();
            // Each enum value between the two bounds, inclusive, becomes a row bound to this view
            // model.
            for (var i = GenericSound.ServerNotification1; i <= GenericSound.ServerNotification10; i++)
            {
                items.Add(new Notification(this, i));
            }

            foreach (var item in items)
            {
                // Slot numbers are 1-based: ServerNotification1 gives 1, the next value gives 2,
                // and so on.
                item.Title = string.Format(Resources.STR_AudioSettingsViewModel_ServerNotificationFormat, item.Identifier - GenericSound.ServerNotification1 + 1);

                var path = _audioService.GetGenericSoundFile(item.Identifier);
                // Rows with no stored file keep the NoSound entry that the Notification
                // constructor selected.
                if (!string.IsNullOrEmpty(path))
                {
                    item.SetSoundFile(path);
                }
            }

            // The whole list is swapped in with one Reset, after titles and files are set.
            Notifications.Reset(items);
        }

        private void ApplySettings()
        {
            _audioService.IsGenericSoundsEnabled = IsSoundsEnabled;

            foreach (var item in Notifications)
            {
                // Every row is written, including an empty path when NoSound is selected.
                _audioService.SetGenericSoundFile(item.Identifier, item.GetSoundFile());
            }
        }

        private void OnPlayerMediaEnded(object sender, EventArgs e)
        {
            PauseNotificationSound();
        }

        private void OnPlayerMediaFailed(object sender, ExceptionEventArgs e)
        {
            PauseNotificationSound();
        }

        #endregion

        #region Classes

        /// <summary>
        /// Entry in a notification's sound list; Title is the text shown in the list, and Path
        /// stays empty for the none and browse entries.
        /// </summary>
        public class Sound : ViewModel
        {
            private string _path = string.Empty;

            public string Path
            {
                get
                {
                    return _path;
                }
                set
                {
                    if (!SetProperty(ref _path, value))
                        return;

                    // An empty path leaves the existing Title unchanged, so the shared entries
                    // keep their resource titles.
                    if (string.IsNullOrEmpty(_path))
                        return;

                    Title = System.IO.Path.GetFileName(_path);
            }
            }
        }

        /// <summary>
        /// One row per notification slot, with its own Sounds list and play and pause commands that
        /// call back into the owner.
        /// </summary>
        public class Notification : ViewModel
        {
            #region Private fields

            /// <summary>
            /// Static, so the same none and browse instances appear in every row's list;
            /// GetSoundFile returns empty for both because their Path stays empty.
            /// </summary>
            private static readonly Sound NoSound = new Sound { Title = Resources.STR_None };
            private static readonly Sound Browse = new Sound { Title = Resources.STR_Browse };

            private readonly AudioSettingsViewModel _owner;
            private Sound _selectedSound;
            /// <summary>
            /// Created on the first SetSoundFile and reused afterwards, so a row holds at most one
            /// file entry.
            /// </summary>
            private Sound _fileSound;
            private bool _isPlaying;

            #endregion

            #region Ctors

            public Notification(AudioSettingsViewModel owner, GenericSound identifier)
            {
                _owner = owner;

                Identifier = identifier;
                // Starts with none, then browse; a file entry is inserted between them later.
                Sounds = new BindingCollection<Sound> { NoSound, Browse };
                // The setter accepts NoSound here because _selectedSound is still null.
                SelectedSound = Sounds[0];

                PlayCommand = new RelayCommand(OnPlay, CanPlay);
                PauseCommand = new RelayCommand(OnPause);
            }

            #endregion

            #region Public properties

            public GenericSound Identifier { get; private set; }

            public BindingCollection<Sound> Sounds { get; private set; }

            public Sound SelectedSound
            {
                get { return _selectedSound; }
                set
                {
                    if (_selectedSound == value)
                    {
                        return;
                    }

                    // Browse is never stored as the selection. The dialog opens instead, and on
                    // cancel the previous selection stays and no change is raised.
                    if (value == Browse)
                    {
                        var path = _owner.BrowseSoundFile();
                        if (!string.IsNullOrEmpty(path))
                        {
                            SetSoundFile(path);
                        }

                        return;
                    }
                    _selectedSound = value;
                    RaiseCurrentPropertyChanged();
                }
            }

            public bool IsPlaying
            {
                get { return _isPlaying; }
                set { SetProperty(ref _isPlaying, value); }
            }

            public ICommand PlayCommand { get; private set; }

            public ICommand PauseCommand { get; private set; }

            #endregion

            #region Public methods

            public void SetSoundFile(string path)
            {
                if (_fileSound == null)
                {
                    _fileSound = new Sound();
                    // Inserted just before Browse; for example, [None, Browse] becomes [None,
                    // file, Browse].
                    Sounds.Insert(Sounds.IndexOf(Browse), _fileSound);
                }

                _fileSound.Path = path;
                // If the file entry is already selected, the setter returns early; the new path
                // still shows through the Sound's own Path and Title changes.
                SelectedSound = _fileSound;
            }

            public string GetSoundFile()
            {
                return _selectedSound.Path;
            }

            #endregion

            #region Commands

            private bool CanPlay(object obj)
            {
                // Play is available only while the selected entry has a path, so never for
                // NoSound.
                return !string.IsNullOrEmpty(GetSoundFile());
            }

            private void OnPlay(object obj)
            {
                _owner.PlayNotificationSound(this);
            }

            private void OnPause()
            {
                _owner.PauseNotificationSound();
            }

            #endregion
        }

        #endregion
    }
}
