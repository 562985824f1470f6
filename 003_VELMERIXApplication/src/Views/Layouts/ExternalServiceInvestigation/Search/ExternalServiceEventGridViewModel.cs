/*
 * Archive event grid specialised for external-service events. It wires the shared data accessor
 * into the base grid, then hands over the event collection.
 */
using VELMERIX.Application.Views.Foregrounds;
using VELMERIX.Application.Views.Generic.ArchiveEventGrid;
using VELMERIX.Common;
using System.Windows;
using System.Windows.Threading;
namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceEventGridViewModel : ArchiveEventGridViewModel<ExternalServiceEventViewModel>
	{
		/// <summary>
		/// Static, so every grid instance shares one accessor, and the appearance service is
		/// resolved once when this class is first used.
		/// </summary>
		static readonly ExternalServiceEventDataAccessor ExternalServiceEventDataAccessor = new ExternalServiceEventDataAccessor();

		public ExternalServiceEventGridViewModel(ForegroundsViewModel foregrounds, BindingCollection<ExternalServiceEventViewModel> events)
			: base(foregrounds, ExternalServiceEventDataAccessor)
		{
			Initialize(events);
		}
	}
}
