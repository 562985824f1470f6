/*
 * A view model that exposes a subject image and raises property change notifications.
 */
using System.ComponentModel;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search {
    public interface ISubjectImageViewModel : INotifyPropertyChanged {
        object Image { get; }
    }
}
