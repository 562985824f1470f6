/*
 * Exposes the storage directory's own settings, password and encryption state, each at a fixed
 * offset from the pointer that GetNativeData returns. EnableEncryption links the directory to a
 * new DirectoryKey. It fills the key first and then copies the key's identifier and time into the
 * directory, so both hold the same values; the password goes only into the key.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using VMS.Shared;
using NativeLists;

namespace CentralServer
{
	public partial class StorageDirectory : StorageDirectoryBase
	{
		public StorageDirectory()
			: base((OBJECT_TYPE)CSObjectTypes.StorageDirectory)
		{
		}

		/// <summary>
		/// Offsets used below: server 12, storage 16, path 20, priority 24, user 28, password
		/// record 32 with its status at 36, quota 40, key identifier 44 to 59, hint 60, key date
		/// 64, cipher 72 and writing mode 76.
		/// </summary>
		public int QuotaSpace
		{ 
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return *(int*)((byte*)pData + 40);
				}
			}
			set
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					*(int*)((byte*)pData + 40) = value;
				}
			}
		}
		public int StorageId
		{ 
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return *(int*)((byte*)pData + 16);
				}
			}
			set
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					*(int*)((byte*)pData + 16) = value;
				}
			}
		}
		public int ServerId
		{ 
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return *(int*)((byte*)pData + 12);
				}
			}
			set
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					*(int*)((byte*)pData + 12) = value;
				}
			}
		}
		/// <summary>
		/// Read-only copy of the string at byte 20.
		/// </summary>
		public string Path
		{ 
			get 
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return new string(*(char**)((byte*)pData + 20));
				}
			}
		}
		public int PriorityIndex
		{ 
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return *(int*)((byte*)pData + 24);
				}
			}
			set
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					*(int*)((byte*)pData + 24) = value;
				}
			}
		}
		public string UserName
		{
			get 
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return new string(*(char**)((byte*)pData + 28));
				}
			}
		}
		/// <summary>
		/// Any positive status at byte 36 counts as set.
		/// </summary>
		public bool IsPasswordSet
		{
			 get 
			 {
				 unsafe
				 {
					CServerStorageDirectoryData* pData = GetNativeData();
					CPassword* pPassword = (CPassword*)((byte*)pData + 32);
					if (*(int*)((byte*)pPassword + 4) > 0)
						return true;
					else
						return false;
				 }
			 }
		}
		/// <summary>
		/// Returns the string of the password record as it is stored, without checking its status.
		/// </summary>
		public string Password
		{ 
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return new string(*(char**)((byte*)pData + 32));
				}
			}
		}
		/// <summary>
		/// Does nothing unless a password is set; otherwise it clears the string through Module1
		/// and sets the status to 0.
		/// </summary>
		public void ResetPassword()
		{
			unsafe
			{
				CServerStorageDirectoryData* pData = GetNativeData();
				CPassword* pPassword = (CPassword*)((byte*)pData + 32);
				if (*(int*)((byte*)pPassword + 4) > 0)
				{
					Module1.ResetPasswordString((ElementHandle*)pPassword);
					*(int*)((byte*)pPassword + 4) = 0;
				}
			}
		}
		/// <summary>
		/// A 16-byte GUID at byte 44, converted by Conversion.FromGUID; after EnableEncryption it
		/// equals the new key's identifier.
		/// </summary>
		public Guid EncryptionKey
		{
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return Conversion.FromGUID((_GUID*)((byte*)pData + 44));
				}
			}
		}
		public EncryptionCipher EncryptionCipher
		{ 
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return (EncryptionCipher)(*(int*)((byte*)pData + 72));
				}
			}
		}
		public string EncryptionHint
		{ 
			get 
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return new string(*(char**)((byte*)pData + 60));
				}
			}
		}
		/// <summary>
		/// The double is an OLE Automation date, counted as whole days plus a fraction of a day, so
		/// a fraction of .5 reads back as noon.
		/// </summary>
		public DateTime EncryptionKeyDate
		{
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return DateTime.FromOADate(*(double*)((byte*)pData + 64));
				}
			}
		}		
		public StorageDirectoryWritingMode WritingMode
		{
			get
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					return (StorageDirectoryWritingMode)(*(int*)((byte*)pData + 76));
				}
			}
			set
			{
				unsafe
				{
					CServerStorageDirectoryData* pData = GetNativeData();
					*(int*)((byte*)pData + 76) = (int)(value);
				}
			}
		}
		/// <summary>
		/// Uses EncryptionCipher.Aes128Cbc as the cipher.
		/// </summary>
		public DirectoryKey EnableEncryption(string password, string hint)
		{
			return EnableEncryption(CentralServer.EncryptionCipher.Aes128Cbc, password, hint);
		}
		/// <summary>
		/// Gives the directory a new key for its server: a new identifier, the password and the time
		/// now. The directory's record keeps the key's identifier and date, the hint and the cipher.
		/// </summary>
		public DirectoryKey EnableEncryption(EncryptionCipher cipher, string password, string hint)
		{
			// The key takes this directory's ServerId and Id at this moment, so both must be set
			// before the call.
			DirectoryKey key = new DirectoryKey();
			key.ServerId = ServerId;
			key.DirectoryId = Id;
			unsafe
			{
				CServerDirectoryKeyData* pKey = key.GetNativeData();
				*(Guid*)&pKey->Key = Guid.NewGuid();
				// The password is stored only in the key; the directory record never receives it.
				CommonData.SetSecureString(&pKey->Password, password);
				pKey->Time = DateTime.Now.ToOADate();

				// The key is filled first, so the identifier and time copied below are exactly the
				// ones the returned key holds.
				CServerStorageDirectoryData* pData = GetNativeData();
				*(Guid*)((byte*)pData + 44) = *(Guid*)&pKey->Key;
				// The hint is written at byte 60 through CSObjectRecord.SetString; the date and
				// cipher follow at 64 and 72.
				CSObjectRecord.SetString((byte*)pData + 60, hint);
				*(double*)((byte*)pData + 64) = pKey->Time;
				*(int*)((byte*)pData + 72) = (int)cipher;
			}
			return key;
		}
	}
}
