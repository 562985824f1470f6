/*
 * Owns the native records behind the external database, client unit, tag and subject classes. Each
 * constructor allocates a record into m_pData, and each Dispose frees it through _FinalRelease.
 * _FinalRelease nulls m_pData before freeing, so a second Dispose does nothing. Derived classes
 * read every property through m_pData, so none of them may be used after Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace VMS.Shared
{
	public partial class ExternalDatabaseNative : System.IDisposable
	{
		protected unsafe CentralServer.CExternalDatabaseData* m_pData;

		protected unsafe ExternalDatabaseNative()
		{
			unsafe
			{
				// Allocates 28 bytes through Module1 and builds the record in place; if the
				// allocation returns null, m_pData is set to null.
				CentralServer.CExternalDatabaseData* pResult = (CentralServer.CExternalDatabaseData*)Module1.@new(28u);
				if (pResult != null)
					m_pData = Module1.ConstructExternalDatabaseData(pResult);
				else
					m_pData = null;
			}
		}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			_FinalRelease();
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private unsafe void _FinalRelease()
		{
			CentralServer.CExternalDatabaseData* p = m_pData;
			if (p != null)
			{
				m_pData = null;
				// Frees the record through NativeRecord.Free with its size and further arguments.
				NativeRecord.Free(p, sizeof(CentralServer.CExternalDatabaseData), 32, 20, 24);
			}
		}
	}
	public partial class ClientUnitNative : System.IDisposable
	{
		protected unsafe CentralServer.CClientUnitData* m_pData;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			_FinalRelease();
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected unsafe ClientUnitNative()
		{
			// Allocates through NativeRecord with the same arguments that _FinalRelease later
			// passes to Free.
			m_pData = (CentralServer.CClientUnitData*)NativeRecord.Allocate(sizeof(CentralServer.CClientUnitData), 40, 16, 32);
		}

		private unsafe void _FinalRelease()
		{
			CentralServer.CClientUnitData* p = m_pData;
			if (p != null)
			{
				m_pData = null;
				// Same size and arguments as the Allocate call in the constructor.
				NativeRecord.Free(p, sizeof(CentralServer.CClientUnitData), 40, 16, 32);
			}
		}
	}
	public partial class TagNative : System.IDisposable
	{
		protected unsafe CentralServer.CTagData* m_pData;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			_FinalRelease();
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected unsafe TagNative()
		{
			// Allocates with the same arguments that _FinalRelease passes to Free.
			m_pData = (CentralServer.CTagData*)NativeRecord.Allocate(sizeof(CentralServer.CTagData), 44, 16, 32);
		}

		private unsafe void _FinalRelease()
		{
			CentralServer.CTagData* p = m_pData;
			if (p != null)
			{
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CTagData), 44, 16, 32);
			}
		}
	}
	public partial class SubjectLprNative : System.IDisposable
	{
		protected unsafe CentralServer.CSubjectLprData* m_pData;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			_FinalRelease();
		}
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected unsafe SubjectLprNative()
		{
			// Allocates with the same arguments that _FinalRelease passes to Free.
			m_pData = (CentralServer.CSubjectLprData*)NativeRecord.Allocate(sizeof(CentralServer.CSubjectLprData), 52, 16);
		}

		private unsafe void _FinalRelease()
		{
			CentralServer.CSubjectLprData* p = m_pData;
			if (p != null)
			{
				m_pData = null;
				NativeRecord.Free(p, sizeof(CentralServer.CSubjectLprData), 52, 16);
			}
		}
	}
}
