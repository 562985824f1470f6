using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Generic.ArchiveEventGrid;
using VELMERIX.Common;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation
{
    /// <summary>
    /// View model class for the external service event grid.
    /// </summary>
    public class ExternalServiceEventGridViewModel : ArchiveEventGridViewModel<ExternalServiceEventViewModel>
    {
        /// <summary>
        /// <see cref="ExternalServiceEventDataAccessor"/> instance for the <see cref="ExternalServiceEventGridViewModel"/>.
        /// </summary>
        private static readonly ExternalServiceEventDataAccessor EventDataAccessor = new ExternalServiceEventDataAccessor();

        /// <summary>
        /// Creates a new <see cref="ExternalServiceEventGridViewModel"/> object.
        /// </summary>
        public ExternalServiceEventGridViewModel(ForegroundsViewModel foregrounds, 
            BindingCollection<ExternalServiceEventViewModel> events)
            : base(foregrounds, events, EventDataAccessor)
        {
        }
    }
}
