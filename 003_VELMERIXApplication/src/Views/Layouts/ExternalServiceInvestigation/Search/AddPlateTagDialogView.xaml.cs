/*
 * Lets the user attach a tag to the license plate read from an external service event and sends
 * that tag to the event's server. ShowDialog pairs the view with a view model built from the
 * event. The constructor prefills the plate from the event data and hands every service in the
 * event's service group to the tag criteria. Add is enabled only when both a plate and a tag are
 * present. Running it sends one request per service whose selection resolves to a single tag, then
 * sets a true dialog result.
 */
using VELMERIX.Application.Services.Resources;
using Quanelin.Serialization.ExternalServices.LicensePlateRecognition;
using VELMERIX.Controls;
using Microsoft.TeamFoundation.MVVM;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
    /// <summary>
    /// Interaction logic for AddPlateTagDialogView.xaml
    /// </summary>
    public partial class AddPlateTagDialogView : UserControl
    {
        public AddPlateTagDialogView()
        {
            InitializeComponent();
        }
    }
    public class AddPlateTagDialogViewModel : DialogViewModel
    {
        private readonly ExternalServiceEvent _event;
        private string _plate;
        public static void ShowDialog(object owner, ExternalServiceEvent e)
        {
            Dialog dialog = new Dialog(owner, new AddPlateTagDialogView(), new AddPlateTagDialogViewModel(e));
            dialog.ShowDialog();
        }
        public AddPlateTagDialogViewModel(ExternalServiceEvent e)
        {
            Title = VELMERIX.Application.Properties.Resources.STR_AddPlateTagDialogViewModel_Title;

            _event = e;

            var group = _event.ServiceGroup;
            // The tag choices come from this group's services, so an event without a group fails
            // here, before any dialog state is built.
            if (group == null) throw new InvalidOperationException();

            // If the stored plate is empty or null, CanAdd keeps Add disabled until a plate is
            // entered.
            _plate = e.DataDictionary.TryGetValue(KnownExternalServiceEventDataKeys.LicensePlateRecognition.Plate);

            TagCriteria = new ValueListCriteriaViewModel("Tag", false) { Title = VELMERIX.Application.Properties.Resources.STR_AddPlateTagDialogViewModel_Tag };
            TagCriteria.SetSelectedServices(group.Services.ToList());

            AddCommand = new RelayCommand(OnAdd, CanAdd);
        }
        public string Plate
        {
            get { return _plate; }
            set { SetProperty(ref _plate, value, nameof(Plate)); }
        }
        public ValueListCriteriaViewModel TagCriteria
        {
            get;
            private set;
        }
        public ICommand AddCommand
        {
            get;
            private set;
        }
        private bool CanAdd(object args)
        {
            return !string.IsNullOrEmpty(Plate) && TagCriteria.SelectedValue != null;
        }
        private void OnAdd(object args)
        {
            // The description is formatted once and shared by every request sent below.
            var description = string.Format(VELMERIX.Application.Properties.Resources.STR_AddPlateTagDialogViewModel_CommandDescription, TagCriteria.SelectedValue.Title, Plate);

            var server = _event.Server;
            if (server == null) throw new InvalidOperationException();

            var group = _event.ServiceGroup;
            if (group == null) throw new InvalidOperationException();

            foreach (var service in group.Services)
            {
                bool all;
                var identifiers = TagCriteria.GetSelectedIdentifiers(service, out all);

                // A selection of all tags, or a null identifier list, means no specific tag for
                // this service, so the service is skipped.
                if (all == false && identifiers != null)
                {
                    // Each request carries exactly one tag, so any other count throws instead of
                    // sending.
                    if (identifiers.Count != 1) throw new InvalidOperationException();

                    var request = new AddPlateTagRequest()
                    {
                        Plate = Plate,
                        Tag = identifiers[0]
                    };

                    // The send is not awaited, so the dialog result below is set without waiting
                    // for the server.
                    server.SendExternalServiceCommandAsync(service, AddPlateTagRequest.Action, request.Serialize(), description);
                }
            }
            DialogResult = true;
        }
    }
}
