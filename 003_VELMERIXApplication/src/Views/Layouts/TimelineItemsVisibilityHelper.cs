/*
 * Turns the layout appearance service's player timeline presentation mode into three bindable
 * visibility flags. The constructor resolves the service, subscribes to its property changes
 * through a weak handler and computes the flags once. After that, each change of the mode property
 * recomputes them. In design mode nothing is resolved or subscribed, and all flags stay false.
 */
using System.ComponentModel;

using VELMERIX.Application.Domains;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Common;

using Ralsavel.Diagnostics;


namespace VELMERIX.Application.Views.Layouts
{
    public class TimelineItemsVisibilityHelper : NotifyPropertyChanged
    {
        private readonly LayoutAppearanceService _service;
        private readonly string _playerTimelinePresentationModePropertyName;

        public TimelineItemsVisibilityHelper()
        {
            // Returns before the service lookup, which the designer cannot do; the handler and
            // Update are never wired in that case.
            if (DesignerHelper.IsDesignMode)
                return;

            _service = CurrentDomain.Domain.ResolveService<LayoutAppearanceService>();

            // The name comes from an expression rather than a literal, so renaming the service
            // property keeps the handler's comparison valid.
            _playerTimelinePresentationModePropertyName = ReflectionHelpers.GetPropertyName(() => _service.PlayerTimelinePresentationMode);

            // Subscribes before the first Update so later mode changes are not missed.
            AddPropertyChangedWeakHandler(_service, OnLayoutAppearanceServicePropertyChanged);
            Update();
        }

        #region IsSummaryVisible property

        private bool _isSummaryVisible;
        public bool IsSummaryVisible
        {
            get { return _isSummaryVisible; }
            set { SetProperty(ref _isSummaryVisible, value); }
        }

        #endregion
        #region IsSelectedVisible property

        private bool _isSelectedVisible;
        public bool IsSelectedVisible
        {
            get { return _isSelectedVisible; }
            set { SetProperty(ref _isSelectedVisible, value); }
        }

        #endregion
        #region IsSeparatedItemsVisible

        private bool _isSeparatedItemsVisible;
        public bool IsSeparatedItemsVisible
        {
            get { return _isSeparatedItemsVisible; }
            set { SetProperty(ref _isSeparatedItemsVisible, value); }
        }

        #endregion

        private void Update()
        {
            var mode = _service.PlayerTimelinePresentationMode;

            // Example: SelectedAndSummary shows summary and selected, SelectedOnly shows only
            // selected, Separately shows only separated items, and any other mode hides all three.
            IsSummaryVisible = mode == PlayerTimelinePresentationMode.SelectedAndSummary;
            IsSelectedVisible = mode == PlayerTimelinePresentationMode.SelectedAndSummary || mode == PlayerTimelinePresentationMode.SelectedOnly;
            IsSeparatedItemsVisible = mode == PlayerTimelinePresentationMode.Separately;
        }


        private void OnLayoutAppearanceServicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The handler is meant only for the service it was registered on.
            Trace.Assert(sender == _service);

            // Other property changes of the service are ignored.
            if (e.PropertyName == _playerTimelinePresentationModePropertyName)
                Update();
        }
    }
}
