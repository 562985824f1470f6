/*
 * Disposal for a wrapper around a DataReceiverHandle: Cleanup runs first, and the handle is
 * disposed in a finally block, so it is released even when Cleanup throws.
 */
using System;
using System.Runtime.ExceptionServices;

namespace CentralServer
{
	public partial class DataSourceDataReceiver : IDisposable
	{
		private readonly VMS.Shared.DataReceiverHandle m_pDataSourceDataReceiver;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.Cleanup();
				}
				finally
				{
					((IDisposable)this.m_pDataSourceDataReceiver).Dispose();
				}
			}
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
