using System;
using System.Collections.Generic;
using System.Linq;
using CentralServer;
using Quanelin.Localization;
using VELMERIX.Application.Properties;
using VELMERIX.Controls.MVVM;
using VELMERIX.Application.Views.Generic.SearchCriterias;

namespace VELMERIX.Application.Views.Layouts
{
    /// <summary>
    /// Criteria for which user bookmarks should be displayed in a timeline based on the bookmark severity.
    /// </summary>
    public class UserBookmarkSeveritySearchCriteria : SearchCriteria
    {
        /// <summary>
        /// ViewModel for a severity criteria.
        /// </summary>
        public class SeverityViewModel : ViewModel
        {
            /// <summary>
            /// Event raised when the <see cref="IsSelected"/> property changes.
            /// </summary>
            public EventHandler IsSelectedChanged;

            /// <summary>
            /// Gets or sets whether the severity is selected.
            /// </summary>
            private bool _isSelected = true;

            /// <summary>
            /// Creates a new <see cref="SeverityViewModel"/> object.
            /// </summary>
            public SeverityViewModel(Severity severity)
            {
                Severity = severity;
                // The title is taken once at construction and does not follow later changes to the
                // display name.
                Title = Severity.GetDisplayName();
            }

            /// <summary>
            /// Gets the severity this object represents.
            /// </summary>
            public Severity Severity { get; private set; }

            /// <summary>
            /// Gets or sets whether the severity is selected.
            /// </summary>
            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    // The handler runs only when SetProperty reports a change, so assigning the
                    // current value raises nothing.
                    if (SetProperty(ref _isSelected, value))
                    {
                        OnIsSelectedChanged();
                    }
                }
            }

            /// <summary>
            /// Called when the <see cref="IsSelected"/> property changes.
            /// </summary>
            private void OnIsSelectedChanged()
            {
                if (IsSelectedChanged != null)
                {
                    IsSelectedChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Creates a new <see cref="UserBookmarkSeveritySearchCriteria"/> object.
        /// </summary>
        public UserBookmarkSeveritySearchCriteria()
        {
            Title = Resources.STR_UserBookmarkSeveritySearchCriteria_Title;
            Description = Resources.STR_UserBookmarkSeveritySearchCriteria_Description;
            // Every severity starts selected, which GetSelectedSeverities reports as an empty set.
            Severites = new List<SeverityViewModel>
            {
                new SeverityViewModel(Severity.Info),
                new SeverityViewModel(Severity.Warning),
                new SeverityViewModel(Severity.Alarm),
                new SeverityViewModel(Severity.Critical),
                new SeverityViewModel(Severity.Debug),
            };
            foreach (var viewModel in Severites)
            {
                // Subscribing here keeps IsValid in step with each checkbox, since the view models
                // raise IsSelectedChanged on every real change.
                viewModel.IsSelectedChanged += OnSevertyIsSelectedChanged;
            }
        }

        /// <summary>
        /// Gets the criteria usable in the UI.
        /// </summary>
        public List<SeverityViewModel> Severites { get; private set; }

        /// <summary>
        /// Gets the currently selected severities.  Returns an empty hashset if no severities are 
        /// selected.
        /// </summary>
        public HashSet<Severity> GetSelectedSeverities()
        {
            var result = new HashSet<Severity>();
            foreach (var severityModel in Severites)
            {
                if (severityModel.IsSelected)
                {
                    result.Add(severityModel.Severity);
                }
            }

            // Having every severity selected is reported as an empty set, the same result as
            // having none selected. With all five ticked, the result is empty, and with Info and
            // Alarm ticked it is exactly those two. Callers must check IsValid to tell the two
            // cases apart.
            return result.Count == Severites.Count ? new HashSet<Severity>() : result;
        }

        /// <summary>
        /// Called when a severity <see cref="SeverityViewModel.IsSelected"/> property changes.
        /// </summary>
        private void OnSevertyIsSelectedChanged(object sender, EventArgs e)
        {
            // The criteria are valid while at least one severity is selected. Clearing the last
            // checkbox makes IsValid false instead of producing an empty filter. IsValid is only
            // recalculated on a change, so the starting state, with all severities selected, is
            // never evaluated here.
            IsValid = Severites.Any(x => x.IsSelected);
        }
    }
}
