using System;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using VELMERIX.Controls.MVVM;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
    /// <summary>
    /// View model class for an external service event.
    /// </summary>
    public class ExternalServiceEventViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Get or sets whether the event is in the list to be shown.
        /// </summary>
        private bool _isShown;

        /// <summary>
        /// Creates a new <see cref="ExternalServiceEventViewModel"/> object.
        /// </summary>
        /// <exception cref="ArgumentNullException">e is null.</exception>
        public ExternalServiceEventViewModel(ExternalServiceEvent e)
        {
            if (e == null)
            {
                // The null check runs before Event is set, so every constructed view model has a
                // non-null Event that the data accessor can dereference.
                throw new ArgumentNullException();
            }

            Event = e;
        }

        /// <summary>
        /// Gets or sets the underlying external service event for the event.
        /// </summary>
        public ExternalServiceEvent Event { get; private set; }

        /// <summary>
        /// Gets or sets whether the event is in the list to be shown.
        /// </summary>
        public bool IsShown
        {
            get { return _isShown; }
            // SetProperty raises a change notification, which lets grid bindings follow the
            // accessor's SetShown calls.
            set { SetProperty(ref _isShown, value); }
        }
    }
}
