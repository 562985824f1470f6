using Quanelin.Serialization;
using VELMERIX.Application.Services.Resources;

namespace VELMERIX.Application.Views.Layouts.ViewPorts
{
	/// <summary>
	/// The view model of a tile whose resource was removed: it keeps the tile's settings and
	/// shows the resource again once its server reports it back.
	/// </summary>
	public class PendingViewModel : ViewPortViewModel
	{
		private readonly ResourcesService _resourcesService;
		private readonly ViewPortData _data;
		private bool _disposed;

		public PendingViewModel(ResourcesService resourcesService, ViewPortContainerViewModel container, ViewPortData data)
			: base(container)
		{
			_resourcesService = resourcesService;
			_data = data;
			_resourcesService.ResourcesUpdated += OnResourcesUpdated;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && !_disposed)
				_resourcesService.ResourcesUpdated -= OnResourcesUpdated;
			base.Dispose(disposing);
			_disposed = true;
		}

		private void OnResourcesUpdated(object sender, ServerResourceUpdatedEventArgs e)
		{
			var resource = _resourcesService.FindResource(_data);
			if (resource == null)
				return;

			var storage = new DataContractsStorage();
			GetPersistentData(storage);
			Container.SetResource(resource, storage);
		}
	}
}
