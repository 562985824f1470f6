using System;
using VMS.Shared;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace Quanelin
{
    /// <summary>
    /// Читает данные потока таким образом, чтобы их интервал попадал в указанные границы.
    /// </summary>
    /// <remarks>
    /// Если данные потока в указанном интервале не найдены, то выполняет попытку
    /// найти ближайшие.
    /// </remarks>
    public partial class IntervalStreamReader : IDisposable
    {
        readonly NativeIntervalStreamReaderHandle _nativeHandler;
        readonly NativeStreamIntervalReader _nativeReader;

		void DisposeSelfManagedObjects()
		{
			DisposeUnmanagedObjects();
		}

		/// <summary>
		/// On dispose the native reader goes before the handler, and the nested finally blocks make
		/// sure the handler is still disposed when the reader throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeUnmanagedObjects();
				}
				finally
				{
					try
					{
						_nativeReader.Dispose();
					}
					finally
					{
						_nativeHandler.Dispose();
					}
				}
				return;
			}
			// The finalizer path only releases unmanaged state; the managed wrappers are left to
			// their own finalizers.
			DisposeUnmanagedObjects();
		}


		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
