using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace VMS.Shared
{
	public partial class ResourceFolderRelationNativeBase : IDisposable
	{
		protected unsafe CentralServer.CResourceFolderRelationData* m_pData;

		~ResourceFolderRelationNativeBase() => Dispose(false);

		#region ProtectedMethods

		/// <summary>
		/// Runs from the finalizer as well, so native relation data is freed even if Dispose is
		/// never called.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			ReleaseData();
		}

		#endregion

		public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }
    }
}
