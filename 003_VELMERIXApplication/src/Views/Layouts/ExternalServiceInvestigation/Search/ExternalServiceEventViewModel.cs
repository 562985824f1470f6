/*
 * Wraps a non-null ExternalServiceEvent for the grid. It adds an IsShown flag that raises change
 * notifications and that the data accessor sets.
 */
using VELMERIX.Application.Services.Resources;
using VELMERIX.Common;
using System;

namespace VELMERIX.Application.Views.Layouts.ExternalServiceInvestigation.Search
{
	public class ExternalServiceEventViewModel : NotifyPropertyChanged
	{
		#region fields
		bool _isShown;
		#endregion

		#region constructor
		public ExternalServiceEventViewModel(ExternalServiceEvent e)
		{
			if (e == null)
			{
				throw new ArgumentNullException();
			}

			Event = e;
		}
		#endregion

		#region properties

		public ExternalServiceEvent Event { get; private set; }
		public bool IsShown
		{
			get => _isShown;
			set => SetProperty(ref _isShown, value);
		}

		#endregion
	}
}
