using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using ImageRendering;
using Srv;
using VMS.Shared;

namespace ViewPortRendering
{
	/// <summary>
	/// Owns one native view port render handle and releases it only when disposed explicitly.
	/// </summary>
	public partial class ViewPortSource : IDisposable
	{
		private object tag;

		private readonly NativeViewPortHandle m_pViewPortRender;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The finally block releases the native handle even if OnDispose throws.
			if (disposing)
				try
				{
					OnDispose();
				}
				finally
				{
					((IDisposable)m_pViewPortRender).Dispose();
				}
		}

		private void OnDispose()
		{
		}

		/// <summary>
		/// Returns the raw pointer without adding a reference, so it must not be used after
		/// Dispose.
		/// </summary>
		public unsafe IViewPortRender* GetNative()
		{
			return m_pViewPortRender.GetPtr();
		}

		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		/// <summary>
		/// The watermark to draw over the picture, or null for none; the source keeps it, and
		/// nothing here reads it to draw.
		/// </summary>
		public ViewPortWatermarkSettings WatermarkSettings { get; set; }

		public void Dispose()
		{
			Dispose(disposing: true);
			GC.SuppressFinalize(this);
		}
	}
}
