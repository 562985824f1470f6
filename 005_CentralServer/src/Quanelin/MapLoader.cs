/*
 * Wraps a native map handle and a map status handler wrapper; managed status handlers are added to
 * or removed from a list found 12 bytes past the wrapper pointer, and geo position updates are
 * dispatched through the wrapper. Dispose() runs Destroy, then disposes the wrapper, then the map
 * handle, each later step in a finally block.
 */
using System;
using System.Runtime.CompilerServices;
using VMS.Shared;

namespace Quanelin
{
	public partial class MapLoader : IDisposable
	{
		private readonly MapHandle m_pMap;

		private readonly MapStatusHandlerWrapper m_pManagedHandlerWrapper;

		internal unsafe Srv.IMap* GetNative() => this.m_pMap.GetPtr();

		public unsafe void AddStatusHandler(IManagedMapStatusHandler p) => Module1.AddMapStatusHandler((Srv.MapStatusHandlerList*)((byte*)this.m_pManagedHandlerWrapper.op_MemberSelection() + 12), p);

		public unsafe void RemoveStatusHandler(IManagedMapStatusHandler p) => Module1.RemoveMapStatusHandler((Srv.MapStatusHandlerList*)((byte*)this.m_pManagedHandlerWrapper.op_MemberSelection() + 12), p);

		/// <summary>
		/// The wrapper pointer is passed itself, without the 12-byte offset used for the handler
		/// list.
		/// </summary>
		public unsafe void UpdateGeoPosition(GeoPositionUpdatingEventArgs args) => Module1.DispatchGeoPositionUpdated(this.m_pManagedHandlerWrapper.op_MemberSelection(), args);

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
					try
					{
						((IDisposable)this.m_pManagedHandlerWrapper).Dispose();
					}
					finally
					{
						((IDisposable)this.m_pMap).Dispose();
					}
				}
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize((object)this);
		}
	}
}
