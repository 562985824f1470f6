/*
 * Owns one native motion interval reader and releases it through the standard dispose pattern.
 */
using System;
using VMS.Shared;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;

namespace Quanelin
{
    /// <summary>
    /// Представляет читателя интервалов потоков данных, реагирующих на движения в видеопотоках.
    /// </summary>
	public class MotionIntervalReader : IDisposable
	{
		readonly NativeMotionIntervalReader m_pMotionIntervalReader;

		public void Reset()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only an explicit Dispose releases the native reader; the disposing == false path
			// does nothing here.
			if (disposing)
			{
				m_pMotionIntervalReader.Dispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
