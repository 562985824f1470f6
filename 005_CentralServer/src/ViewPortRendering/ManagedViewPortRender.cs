/*
 * Implements IManagedViewPortRender around a render handler wrapper handle, which it disposes only
 * when Dispose is called explicitly; Dispose(false) does nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using VMS.Shared;

namespace ViewPortRendering
{
	public class ManagedViewPortRender : IManagedViewPortRender, IDisposable
	{
		private readonly RenderHandlerWrapperHandle m_pWrapper;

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
					((IDisposable)m_pWrapper).Dispose();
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
