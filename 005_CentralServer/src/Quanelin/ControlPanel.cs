/*
 * Owns a native control panel handle; Dispose(true) runs ReleaseNative and then disposes the
 * handle, while the finalizer calls only ReleaseNative.
 */
using System;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace Quanelin
{
	public partial class ControlPanel : IDisposable
	{
		private readonly ControlPanelHandle _ControlPanel;

		private void Destroy() => this.ReleaseNative();

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.Destroy();
				}
				finally
				{
					((IDisposable)this._ControlPanel).Dispose();
				}
			}
			else
			{
				// The handle object is left to its own finalizer on this path.
				this.ReleaseNative();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize((object)this);
		}

		~ControlPanel()
		{
			Dispose(false);
		}
	}
}
