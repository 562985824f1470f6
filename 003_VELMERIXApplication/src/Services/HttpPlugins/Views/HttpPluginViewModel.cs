/*
 * Holds a URI in a ViewModel; it is set once in the constructor and is read-only afterwards.
 */
using VELMERIX.Controls.MVVM;
using System;

namespace VELMERIX.Application.Services.HttpPlugins.Views
{
	public class HttpPluginViewModel : ViewModel
	{
		public HttpPluginViewModel( Uri uri )
		{
			Uri = uri;
		}



		public Uri Uri { get; }
	}
}
