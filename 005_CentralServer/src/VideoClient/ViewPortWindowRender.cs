/*
 * Owns a render module handle and disposes it only when Dispose is called explicitly;
 * Dispose(false) does nothing, so the handle is not touched on that path.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace VideoClient
{
	public class ViewPortWindowRender : IDisposable
	{
		private readonly RenderModuleHandle m_apRenderModule;

		public void ResetRender()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
				}
				finally
				{
					((IDisposable)m_apRenderModule).Dispose();
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
