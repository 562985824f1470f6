using System;
using VELMERIX.Application.Services.Accelerators;
using VELMERIX.Application.Services.ActiveGuardPlugin;
using VELMERIX.Application.Services.Audio;
using VELMERIX.Application.Services.HttpApi;
using VELMERIX.Application.Services.HttpPlugins;
using VELMERIX.Application.Services.LayoutAppearance;
using VELMERIX.Application.Services.Libraries;
using VELMERIX.Application.Services.Notifications;
using VELMERIX.Application.Services.Resources;
using VELMERIX.Application.Services.Watchdog;
using VELMERIX.Application.Services.Windows;

namespace VELMERIX.Application.Domains
{
	public partial class Domain
	{
		/// <summary>
		/// Each identifier keys the service's data in the saved storage: keep it once data is
		/// saved under it. ResourcesService's is {EC2D70FD-E333-4541-BD25-D3479ABFB17A}, the key
		/// ConfigurationDataContractsStorageReader writes its servers under.
		/// </summary>
		partial void CreateServices()
		{
			this.AddService(new ResourcesService(), new Guid("{EC2D70FD-E333-4541-BD25-D3479ABFB17A}"));
			this.AddService(new LayoutAppearanceService(), new Guid("{2A43A034-746F-48A0-8E4E-8F3C31D209D8}"));
			this.AddService(new LibraryService(), new Guid("{F0B9E418-1140-4E08-A89C-D73E868824A7}"));
			this.AddService(new NotificationService(), new Guid("{C6C2BEC4-E56C-4231-9662-1BE52CF15779}"));
			this.AddService(new HttpApiService(), new Guid("{5E653FCF-08DD-4F7B-B415-899C07AA7BC5}"));
			this.AddService(new HttpPluginsService(), new Guid("{159ED3A3-C0D7-490C-82A6-95A51BEA4ADA}"));
			this.AddService(new WindowService(), new Guid("{6F1B3E52-0C4D-4B8E-9A37-2D5E8C71A4F0}"));
			// Until 005's QuanelinInput.Device gives its name, buttons and events, there is no
			// device factory (QuanelinInputDeviceFactory): the service has no devices.
			this.AddService(new AcceleratorService(null), new Guid("{3B8F1D6A-52C4-4E97-A0D3-7C9E2B5F1A84}"));
			this.AddService(new AudioService(), new Guid("{D2E7A941-6B3C-4F85-9E10-48C5B7A3D6F2}"));
			this.AddService(new WatchdogService(), new Guid("{91C4E2B7-3A5D-4C68-B7F9-0E2D6A8C5B13}"));
			this.AddService(new ActiveGuardPluginService(), new Guid("{4E6A9C12-D8B5-47F3-9A21-B3C7E5D80F46}"));
			// After the window service, whose main frame it puts in its startup state.
			this.AddService(new StartupService(), new Guid("{C7B2F5E8-1D9A-4036-8E4B-6F3A0D2C9E75}"));
		}
	}
}
