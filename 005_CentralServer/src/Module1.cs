/*
 * Helpers over native-layout records, for wide strings and for the server's configuration data. A
 * string value holds a pointer to its characters, and a 16-byte header sits just before them. The
 * words at header offsets 4, 8 and 12 steer growth, so the helpers that clone, grow or release
 * step back 16 bytes to reach the header, and PrepareStringBuffer hands off to GrowStringBuffer,
 * which reallocates or forks. Record helpers read fixed byte offsets: Collect adds ids to an
 * IdentifierCollector, Get returns one id, and every Match compares a requested id against several
 * words, including those at offsets 8 and 20. Init helpers write defaults in place and return the
 * same pointer, and Free helpers that track a count destruct that many elements before freeing the
 * block.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CentralServer;
using NativeLists;

internal partial class Module1
{
	/// <summary>
	/// Makes self refer to a copy of the source string's data. The source character pointer is
	/// stepped back 16 bytes to its header and passed to CloneStringData, and 16 is added to the
	/// returned header so self again holds a character pointer. Returns self so calls can be
	/// chained.
	/// </summary>
	[SpecialName]
	internal static unsafe ElementHandle* AttachStringData(ElementHandle* self, ElementHandle* strSrc)
	{
		*(int*)self = (int)((nint)CloneStringData(*(int*)strSrc - 16) + 16);
		return self;
	}

	/// <summary>
	/// Returns a pointer into pszValue just past the last backslash (character code 92), so for
	/// "C:\logs\a.txt" the result points at "a.txt". The scan starts at the last character and
	/// walks back while the character before the candidate is not a backslash. When there is no
	/// backslash, the whole of pszValue is returned. A null input gives null and an empty string
	/// gives pszValue itself; no copy is made, so the result lives only as long as the input.
	/// </summary>
	internal static unsafe sbyte* GetFileNamePart(sbyte* pszValue)
	{
		sbyte* result = null;
		if (pszValue != null)
		{
			int length = lstrlenA(pszValue);
			// With length 0 the candidate stays on the first byte, the loop below is skipped and
			// the input pointer is returned unchanged.
			result = (length > 0) ? pszValue + length - 1 : pszValue;
			if (result > pszValue)
			{
				do
				{
					sbyte* ptr = result - 1;
					if (*ptr == 92)
					{
						break;
					}
					result = ptr;
				}
				while (result > pszValue);
			}
		}
		return result;
	}

	/// <summary>
	/// Reports whether szString begins with szPattern. Both lengths are found by scanning to the
	/// zero terminator, so a pattern longer than the string fails at once and an empty pattern
	/// always matches. With bIgnoreCase, each pair of characters is lowered by CharLowerW before
	/// comparison; otherwise the 16-bit values are compared exactly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StartsWithString(char* szString, char* szPattern, [MarshalAs(UnmanagedType.U1)] bool bIgnoreCase)
	{
		char* stringEnd = szString;
		if (*(short*)szString != 0)
		{
			do
			{
				stringEnd = (char*)((nint)stringEnd + 2);
			}
			while (*(short*)stringEnd != 0);
		}
		uint stringLength = (uint)(int)((nint)stringEnd - (nint)szString >> 1);
		char* patternEnd = szPattern;
		if (*(short*)szPattern != 0)
		{
			do
			{
				patternEnd = (char*)((nint)patternEnd + 2);
			}
			while (*(short*)patternEnd != 0);
		}
		uint patternLength = (uint)(int)((nint)patternEnd - (nint)szPattern >> 1);
		if (patternLength > stringLength)
		{
			return false;
		}
		if (bIgnoreCase)
		{
			uint index = 0u;
			if (0u < patternLength)
			{
				char* patternChar = szPattern;
				// offset is the byte distance from the pattern to the string, so patternChar +
				// offset addresses the character at the same index in szString and one pointer
				// drives both walks. Example: at index 3 patternChar is szPattern plus 6 bytes,
				// and adding offset gives szString plus 6.
				int offset = (int)((nint)szString - (nint)szPattern);
				do
				{
					// CharLowerW gets the character value in the low word of its pointer argument,
					// which it treats as a single character and returns lowered the same way, so
					// these casts compare characters, not addresses.
					if ((nint)CharLowerW(*(ushort*)(offset + (nint)patternChar)) != (nint)CharLowerW(*(ushort*)patternChar))
					{
						return false;
					}
					index++;
					patternChar = (char*)((nint)patternChar + 2);
				}
				while (index < patternLength);
			}
		}
		else
		{
			uint index = 0u;
			if (0u < patternLength)
			{
				char* patternChar = szPattern;
				int offset = (int)((nint)szString - (nint)szPattern);
				do
				{
					if (*(ushort*)((nint)patternChar + offset) != *(ushort*)patternChar)
					{
						return false;
					}
					index++;
					patternChar = (char*)((nint)patternChar + 2);
				}
				while (index < patternLength);
			}
		}
		return true;
	}

	/// <summary>
	/// Finds the first character of szString that equals any character in szTokens and returns a
	/// pointer to the character after it; for "name=value" with tokens "=:" the result points at
	/// "value". Returns null when the terminator is reached first, when szString is null, and when
	/// szTokens is null or empty, since then nothing can match. Both strings are advanced with
	/// CharNextW.
	/// </summary>
	internal static unsafe char* SkipPastAnyToken(char* szString, char* szTokens)
	{
		char* ptr = szString;
		if (szString != null)
		{
			do
			{
				// The terminator is tested before the tokens, so a zero character is never matched
				// even though it also ends szTokens.
				if (*(ushort*)ptr == 0)
				{
					return null;
				}
				char* token = szTokens;
				if (szTokens != null)
				{
					do
					{
						ushort tokenChar = *(ushort*)token;
						if (tokenChar == 0)
						{
							break;
						}
						if (*(ushort*)ptr == tokenChar)
						{
							return CharNextW(ptr);
						}
						token = CharNextW(token);
					}
					while (token != null);
				}
				ptr = CharNextW(ptr);
			}
			while (ptr != null);
		}
		return null;
	}

	/// <summary>
	/// Lays out the shared empty string. The header words at 0, 4 and 8 are zero and the word at 12
	/// is 2, followed by two zero characters at 16 and 18 that form the empty character data.
	/// Because the word at 12 is above 1, PrepareStringBuffer always sends this object through
	/// GrowStringBuffer, which then takes the ForkStringBuffer branch rather than reallocating it
	/// in place.
	/// </summary>
	internal static unsafe CNilStringData* InitNilString(CNilStringData* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 12) = 2;
		*(int*)((nint)self + 4) = 0;
		*(int*)((nint)self + 8) = 0;
		*(short*)((nint)self + 16) = 0;
		*(short*)((nint)self + 18) = 0;
		return self;
	}

	/// <summary>
	/// This release hook and ReleaseStringResources below have empty bodies; calling them has no
	/// effect.
	/// </summary>
	internal static unsafe void ReleaseStringManager(CAtlStringMgr* self)
	{
	}

	internal static void ReleaseStringResources()
	{
	}

	/// <summary>
	/// String table resources are stored in blocks of sixteen, so the block name is (id &gt;&gt; 4)
	/// + 1, and 6 is the Win32 string table resource type; id 35 looks up block 3. A missing block
	/// returns null; otherwise the block and id are handed to FindStringResourceImage.
	/// </summary>
	internal static unsafe ATLSTRINGRESOURCEIMAGE* LoadStringResource(HINSTANCE__* hInstance, uint id)
	{
		HRSRC__* val = FindResourceW(hInstance, (ushort)((id >> 4) + 1u), 6);
		if (val == null)
		{
			return null;
		}
		return FindStringResourceImage(hInstance, val, id);
	}

	/// <summary>
	/// Copies nSrcLength wide characters with wmemcpy_s and turns its errno result into an ATL
	/// exception. Passing -1 measures pszSrc up to its terminator and adds one so the terminator is
	/// copied too; a null source then counts as length 1.
	/// </summary>
	internal static unsafe void CopyWideString(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
	{
		if (nSrcLength == -1)
		{
			char* ptr;
			int num;
			if (pszSrc == null)
			{
				num = 0;
			}
			else
			{
				ptr = pszSrc;
				if (*(short*)pszSrc != 0)
				{
					do
					{
						ptr = (char*)((nint)ptr + 2);
					}
					while (*(short*)ptr != 0);
				}
				num = (int)((nint)ptr - (nint)pszSrc >> 1);
			}
			nSrcLength = num + 1;
		}
		// Results 0 and 80 (STRUNCATE) return normally, 12 (ENOMEM) raises E_OUTOFMEMORY, 22
		// (EINVAL) and 34 (ERANGE) raise E_INVALIDARG, and any other value reaches the E_FAIL
		// throw after the switch.
		switch (wmemcpy_s(pszDest, (uint)nDestLength, pszSrc, (uint)nSrcLength))
		{
		case 0:
		case 80:
			return;
		case 12:
			ThrowAtlException(E_OUTOFMEMORY);
			ThrowAtlException(E_INVALIDARG);
			break;
		case 22:
		case 34:
			ThrowAtlException(E_INVALIDARG);
			break;
		}
		ThrowAtlException(E_FAIL);
	}

	/// <summary>
	/// Treats pv as a resource id only when it is non-null and every bit above the low 16 is clear,
	/// the convention for integer resource names. Such a value is cut to 16 bits, the module
	/// holding it is found with FindResourceInstance, and the string is loaded into self. True is
	/// returned for every such id, even when no module was found; any other pointer gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LoadStringFromResourceId(ElementHandle* self, void* pv)
	{
		bool result = false;
		if (pv != null && ((nint)pv & -65536) == 0)
		{
			uint id = (ushort)(nint)pv;
			HINSTANCE__* instance = FindResourceInstance(id, 0u);
			if (instance != null)
			{
				LoadStringFromInstance(self, instance, id);
			}
			result = true;
		}
		return result;
	}

	internal static void ThrowOutOfMemory()
	{
		ThrowAtlException(E_OUTOFMEMORY);
	}

	/// <summary>
	/// Makes room for at least nLength characters, never asking for less than the value in the
	/// header's offset-4 word. When the word at offset 12 is 1 or less, the buffer is reallocated
	/// in place, but only if the capacity at offset 8 is below the request. Otherwise
	/// ForkStringBuffer is called with the length.
	/// </summary>
	internal static unsafe void GrowStringBuffer(StringRef* self, int nLength)
	{
		CStringData* ptr = (CStringData*)(*(int*)self - 16);
		int num = *(int*)((nint)ptr + 4);
		int num2 = nLength;
		int num3;
		if (num <= num2)
		{
			num3 = nLength;
		}
		else
		{
			num3 = num;
		}
		nLength = num3;
		if ((byte)((*(int*)((nint)ptr + 12) <= 1) ? 1 : 0) != 0)
		{
			int num4 = *(int*)((nint)ptr + 8);
			if (num4 < nLength)
			{
				// Capacity grows by half, or by a fixed 1048576 once it passes 1073741824, and
				// never to less than requested. Example: capacity 100 with nLength 120 becomes
				// 150, while nLength 200 gives 200.
				int num5 = num4;
				if (num5 > 1073741824)
				{
					num5 += 1048576;
				}
				else
				{
					num5 = num5 / 2 + num5;
				}
				int num6;
				if (num5 >= nLength)
				{
					num6 = num5;
				}
				else
				{
					num6 = nLength;
				}
				num5 = num6;
				ReallocateStringBuffer(self, num5);
			}
		}
		else
		{
			ForkStringBuffer(self, nLength);
		}
	}

	/// <summary>
	/// Returns a writable character pointer with room for nLength characters, throwing E_INVALIDARG
	/// for a negative length. The pointer is read again after any growth because growing may
	/// replace the buffer, so callers should use the returned value rather than one saved earlier.
	/// </summary>
	internal static unsafe char* PrepareStringBuffer(StringRef* self, int nLength)
	{
		if (nLength < 0)
		{
			ThrowAtlException(E_INVALIDARG);
		}
		CStringData* ptr = (CStringData*)(*(int*)self - 16);
		// One test covers both reasons to grow. 1 minus the offset-12 word is negative when that
		// word exceeds 1, capacity minus nLength is negative when space is short, and OR of two
		// ints is negative if either is. Example: word 1, capacity 10, nLength 12 gives 0 | -2, so
		// GrowStringBuffer runs; with capacity 12 the result is 0 and the buffer is used as is.
		if ((1 - *(int*)((nint)ptr + 12) | *(int*)((nint)ptr + 8) - nLength) < 0)
		{
			GrowStringBuffer(self, nLength);
		}
		return (char*)*(int*)self;
	}

	/// <summary>
	/// A zero source size succeeds before any pointer is checked. A null destination or source sets
	/// errno to 22 (EINVAL), and a destination smaller than the source sets 34 (ERANGE). Each
	/// failure also calls the invalid parameter handler before returning the same code. The copy
	/// uses memmove, so overlapping ranges are allowed.
	/// </summary>
	internal static unsafe int SafeMemoryCopy5(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
	{
		int result;
		if (_SourceSize == 0)
		{
			result = 0;
		}
		else if (_Destination == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (_Source == null)
		{
			*_errno() = 22;
			_invalid_parameter_noinfo();
			result = 22;
		}
		else if (_DestinationSize < _SourceSize)
		{
			*_errno() = 34;
			_invalid_parameter_noinfo();
			result = 34;
		}
		else
		{
			memmove(_Destination, _Source, _SourceSize);
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Stores the HRESULT in the first word and returns the same pointer.
	/// </summary>
	internal static unsafe CAtlException* InitException(CAtlException* self, int hr)
	{
		*(int*)self = hr;
		return self;
	}

	/// <summary>
	/// Measures pszSrc up to its zero terminator, with a null pointer counting as length 0, and
	/// hands pointer and length to SetStringValue. AssignWideStringValue below does the same for an
	/// ElementHandle by viewing it as a StringRef.
	/// </summary>
	internal static unsafe StringRef* AssignWideString(StringRef* self, char* pszSrc)
	{
		char* ptr;
		int nSrcLength;
		if (pszSrc == null)
		{
			nSrcLength = 0;
		}
		else
		{
			ptr = pszSrc;
			if (*(short*)pszSrc != 0)
			{
				do
				{
					ptr = (char*)((nint)ptr + 2);
				}
				while (*(short*)ptr != 0);
			}
			nSrcLength = (int)((nint)ptr - (nint)pszSrc >> 1);
		}
		SetStringValue(self, pszSrc, nSrcLength);
		return self;
	}

	internal static unsafe ElementHandle* AssignWideStringValue(ElementHandle* self, char* pszSrc)
	{
		char* ptr;
		int nSrcLength;
		if (pszSrc == null)
		{
			nSrcLength = 0;
		}
		else
		{
			ptr = pszSrc;
			if (*(short*)pszSrc != 0)
			{
				do
				{
					ptr = (char*)((nint)ptr + 2);
				}
				while (*(short*)ptr != 0);
			}
			nSrcLength = (int)((nint)ptr - (nint)pszSrc >> 1);
		}
		SetStringValue((StringRef*)self, pszSrc, nSrcLength);
		return self;
	}

	/// <summary>
	/// Both free helpers step from the character pointer back to the 16-byte header and pass that
	/// header to ReleaseStringData.
	/// </summary>
	internal static unsafe void FreeStringBuffer(StringRef* self)
	{
		ReleaseStringData(*(int*)self - 16);
	}

	internal static unsafe void FreeStringValue(ElementHandle* self)
	{
		ReleaseStringData(*(int*)self - 16);
	}

	/// <summary>
	/// Returns the stored character pointer directly, without checking capacity;
	/// PrepareStringBuffer is the path that ensures room for a length.
	/// </summary>
	internal static unsafe char* GetStringBuffer(StringRef* self)
	{
		return (char*)*(int*)self;
	}

	/// <summary>
	/// Initializes the critical section with InitializeCriticalSectionEx and returns 0 on success.
	/// On failure the last Win32 error becomes an HRESULT: values that are zero or negative as an
	/// int pass through, and others keep their low 16 bits under 0x80070000 (2147942400). Example:
	/// error 5 becomes 0x80070005.
	/// </summary>
	internal static unsafe int TryLockCriticalSection(CComCriticalSection* self)
	{
		int result = 0;
		if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)self, 0u, 0u) == 0)
		{
			uint error = GetLastError();
			uint hr;
			if ((int)error <= 0)
			{
				hr = error;
			}
			else
			{
				hr = error & 65535u | 2147942400u;
			}
			result = (int)hr;
		}
		return result;
	}

	/// <summary>
	/// Empty body; calling it does nothing.
	/// </summary>
	internal static unsafe void UnlockCriticalSection(CComCriticalSection* self)
	{
	}

	/// <summary>
	/// Forwards the variant to AssignOAuth2Variant for the data held at offset 24 of the record.
	/// The other Set...Variant helpers below repeat this with their own assign function, each at
	/// offset 24 except the source record, which uses offset 40.
	/// </summary>
	internal static unsafe void SetAuthProviderVariant(COAuth2AuthProviderData* self, CComVariant* v)
	{
		AssignOAuth2Variant((OAuth2VariantData*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void SetSecurityItemVariant(ClientSessions.CSecurityItem* self, CComVariant* vData)
	{
		AssignSecurityVariant((NativeSecurityVariantArrayDoor*)((nint)self + 24), (CComVariantArray*)vData);
	}

	/// <summary>
	/// Security items use the word at offset 28 as their own id in the collect, get and match
	/// helpers. Zones, partitions, outputs and door configs are reset through this same layout by
	/// casting them to CSecurityItem.
	/// </summary>
	internal static unsafe void CollectSecurityIdentifiers(ClientSessions.CSecurityItem* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 28));
	}

	internal static unsafe int GetSecurityItemId(ClientSessions.CSecurityItem* self)
	{
		return *(int*)((nint)self + 28);
	}

	/// <summary>
	/// True when nResourceId equals the word at offset 28, 32, 8 or 20, checked in that order; the
	/// first hit returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesSecurityItemId(ClientSessions.CSecurityItem* self, int nResourceId)
	{
		if (*(int*)((nint)self + 28) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 32) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	internal static unsafe void ResetSecurityZone(CSecurityZone* self)
	{
		ResetSecurityItem((ClientSessions.CSecurityItem*)self);
	}

	internal static unsafe void ResetSecurityPartition(CSecurityPartition* self)
	{
		ResetSecurityItem((ClientSessions.CSecurityItem*)self);
	}

	internal static unsafe void ResetSecurityOutput(CSecurityOutput* self)
	{
		ResetSecurityItem((ClientSessions.CSecurityItem*)self);
	}

	internal static unsafe void ResetDoorConfig(CDoorConfigData* self)
	{
		ResetSecurityItem((ClientSessions.CSecurityItem*)self);
	}

	internal static unsafe void CollectConnectionIdentifiers(CConnectionData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 8));
	}

	internal static unsafe int GetConnectionId(CConnectionData* self)
	{
		return *(int*)((nint)self + 8);
	}

	/// <summary>
	/// Checks offset 8, the connection's own id, then 60, then 20.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesConnectionId(CConnectionData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 8) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 60) == nResourceId)
		{
			return true;
		}
		return 0 != ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
	}

	/// <summary>
	/// Writes the watchdog defaults in place, mixing 32-bit ints and doubles at fixed offsets. The
	/// last write is at offset 120, so the target must hold at least 124 bytes.
	/// </summary>
	internal static unsafe CWatchdogData* InitWatchdogDefaults(CWatchdogData* self)
	{
		*(int*)self = 1;
		*(int*)((nint)self + 4) = 30000;
		*(int*)((nint)self + 8) = 300000;
		*(int*)((nint)self + 12) = 3;
		*(int*)((nint)self + 16) = 1;
		*(double*)((nint)self + 24) = 7.0;
		*(int*)((nint)self + 32) = 0;
		*(double*)((nint)self + 40) = 0.16666666666666666;
		*(double*)((nint)self + 48) = 0.25;
		*(int*)((nint)self + 56) = 1;
		*(double*)((nint)self + 64) = 0.95;
		*(int*)((nint)self + 72) = 1;
		*(double*)((nint)self + 80) = 0.45;
		*(int*)((nint)self + 88) = 0;
		*(double*)((nint)self + 96) = 0.0;
		*(int*)((nint)self + 104) = 1;
		*(double*)((nint)self + 112) = 90.0;
		*(int*)((nint)self + 120) = -1;
		return self;
	}

	internal static unsafe void CollectStorageIdentifiers(CServerStorageData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 12));
	}

	internal static unsafe int GetStorageId(CServerStorageData* self)
	{
		return *(int*)((nint)self + 12);
	}

	internal static unsafe void CollectDirectoryKeyIdentifiers(CServerDirectoryKeyData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 12));
	}

	internal static unsafe int GetDirectoryKeyId(CServerDirectoryKeyData* self)
	{
		return *(int*)((nint)self + 12);
	}

	/// <summary>
	/// The password object sits at offset 36. When its word at offset 4 is positive, the text is
	/// erased through EraseString and that word is set to 0, so a second call does nothing.
	/// </summary>
	internal static unsafe void ClearDirectoryKeyPassword(CServerDirectoryKeyData* self)
	{
		CPassword* ptr = (CPassword*)((nint)self + 36);
		if ((byte)((*(int*)((nint)ptr + 4) > 0) ? 1 : 0) != 0)
		{
			EraseString((ElementHandle*)ptr);
			*(int*)((nint)ptr + 4) = 0;
		}
	}

	/// <summary>
	/// Returns true without reading the record.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDirectoryKeyValid(CServerDirectoryKeyData* self)
	{
		return true;
	}

	internal static unsafe void CollectStorageDirectoryIdentifiers(CServerStorageDirectoryData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 12));
	}

	internal static unsafe int GetStorageDirectoryId(CServerStorageDirectoryData* self)
	{
		return *(int*)((nint)self + 12);
	}

	internal static unsafe void ClearStorageDirectoryPassword(CServerStorageDirectoryData* self)
	{
		CPassword* ptr = (CPassword*)((nint)self + 32);
		if ((byte)((*(int*)((nint)ptr + 4) > 0) ? 1 : 0) != 0)
		{
			EraseString((ElementHandle*)ptr);
			*(int*)((nint)ptr + 4) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsStorageDirectoryValid(CServerStorageDirectoryData* self)
	{
		return true;
	}

	/// <summary>
	/// Fills the recording defaults in place: doubles at 0, 16 and 24 and ints at 8, 32 and 36, so
	/// the target needs at least 40 bytes.
	/// </summary>
	internal static unsafe CRecordingProperties* InitRecordingProperties(CRecordingProperties* self)
	{
		*(double*)self = 0.0;
		*(int*)((nint)self + 8) = 0;
		*(double*)((nint)self + 16) = 0.7916666666666666;
		*(double*)((nint)self + 24) = 0.9583333333333334;
		*(int*)((nint)self + 32) = 60000;
		*(int*)((nint)self + 36) = 0;
		return self;
	}

	internal static unsafe void SetServerVariant(CServerData* self, CComVariant* v)
	{
		AssignServerVariant((ServerVariantData*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void ClearServerPassword(CServerData* self)
	{
		CPassword* ptr = (CPassword*)((nint)self + 36);
		if ((byte)((*(int*)((nint)ptr + 4) > 0) ? 1 : 0) != 0)
		{
			EraseString((ElementHandle*)ptr);
			*(int*)((nint)ptr + 4) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsServerValid(CServerData* self)
	{
		return true;
	}

	/// <summary>
	/// Returns the constant 101 without reading the record.
	/// </summary>
	internal static unsafe int GetServerPort(CServerData* self)
	{
		return 101;
	}

	/// <summary>
	/// Checks offset 44, then the shared words at 8 and 20.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesServerId(CServerData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 44) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// The name's character pointer is at offset 4, and stepping back 16 bytes reaches the header
	/// handed to ReleaseStringData. The syslog record below uses the same layout.
	/// </summary>
	internal static unsafe void FreeNtpServerName(CNtpServerData* self)
	{
		ReleaseStringData(*(int*)((nint)self + 4) - 16);
	}

	internal static unsafe void FreeSyslogServerName(CSyslogServerData* self)
	{
		ReleaseStringData(*(int*)((nint)self + 4) - 16);
	}

	/// <summary>
	/// Entries are removed first, then the block whose address is held at offset 20 is freed; a
	/// zero address skips free. FreeIntTreeMap repeats this order for its tree.
	/// </summary>
	internal static unsafe void FreeDataArray(ExternalServiceBuffer* self)
	{
		RemoveAllStringEntries((ExternalServiceItems*)self);
		uint num = (uint)(*(int*)((nint)self + 20));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	/// <summary>
	/// Rebuilds DataArray as one flag per grid cell, the cell count being the product of the words
	/// at 20 and 16. The packed mask at offset 24 is used only when the word at 32 is non-zero;
	/// without it, every cell is appended as true.
	/// </summary>
	internal static unsafe void LoadMotionMaskBits(CMotionDetectorData* self, ByteArray* DataArray)
	{
		// The count is set to 0 first so the array holds only the flags appended below.
		SetByteCount(DataArray, 0u, -1);
		uint num = (uint)(*(int*)((nint)self + 20) * *(int*)((nint)self + 16));
		byte* ptr;
		if ((byte)((*(int*)((nint)self + 32) == 0) ? 1 : 0) != 0)
		{
			ptr = null;
		}
		else
		{
			ptr = (byte*)*(int*)((nint)self + 24);
		}
		uint num2 = 0u;
		if (0 < num)
		{
			do
			{
				bool arg = true;
				if (ptr != null)
				{
					int num3;
					// Bits are packed most significant first: cell i reads byte i >> 3 under mask
					// 128 >> (i & 7). Example: cell 10 tests byte 1 with mask 32.
					if ((128 >> (int)(num2 & 7) & ptr[(int)(num2 >> 3)]) == 0)
					{
						num3 = 0;
					}
					else
					{
						num3 = 1;
					}
					arg = (byte)num3 != 0;
				}
				AppendFlag(DataArray, arg);
				num2++;
			}
			while (num2 < num);
		}
	}

	/// <summary>
	/// Writes overlay defaults: doubles at 0, 8, 16 and 24 and ints at 32, 36 and 40.
	/// </summary>
	internal static unsafe CPosOverlayConfigData* InitPosOverlayDefaults(CPosOverlayConfigData* self)
	{
		*(double*)self = 0.6;
		*(double*)((nint)self + 8) = 0.0;
		*(double*)((nint)self + 16) = 0.3;
		*(double*)((nint)self + 24) = 1.0;
		*(int*)((nint)self + 32) = 20;
		*(int*)((nint)self + 36) = 5;
		*(int*)((nint)self + 40) = -657931;
		return self;
	}

	/// <summary>
	/// Sets the ints at 0, 4 and 8 and sets each of the four doubles from offset 16 to 40 to 0.5.
	/// </summary>
	internal static unsafe CDewarpConfigData* InitDewarpDefaults(CDewarpConfigData* self)
	{
		*(int*)self = 0;
		*(int*)((nint)self + 4) = 1;
		*(int*)((nint)self + 8) = 0;
		*(double*)((nint)self + 16) = 0.5;
		*(double*)((nint)self + 16 + 8) = 0.5;
		*(double*)((nint)self + 16 + 16) = 0.5;
		*(double*)((nint)self + 16 + 24) = 0.5;
		return self;
	}

	/// <summary>
	/// Frees the block addressed by the first word when it is non-zero; no element destruction
	/// happens here, and FreeHandleArray behaves the same way.
	/// </summary>
	internal static unsafe void FreeBufferPointer(DeviceOutputArray* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			free((void*)num);
		}
	}

	internal static unsafe void SetSourceVariant(CSourceData* self, CComVariant* v)
	{
		AssignChannelVariant((ChannelVariantData*)((nint)self + 40), (CComVariantArray*)v);
	}

	internal static unsafe void CollectSourceIdentifiers(CSourceData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 32));
	}

	internal static unsafe int GetSourceId(CSourceData* self)
	{
		return *(int*)((nint)self + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesSourceId(CSourceData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 32) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 60) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 68) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 76) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 84) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 148) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 144) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// The channel input list and the input buffer below are both released by
	/// FreeChannelDigitalInputs through the same DigitalInputItems view.
	/// </summary>
	internal static unsafe void ClearDigitalInputs(CChannelDigitalInputsData* self)
	{
		FreeChannelDigitalInputs((DigitalInputItems*)self);
	}

	internal static unsafe void ClearDigitalInputArray(DigitalInputBuffer* self)
	{
		FreeChannelDigitalInputs((DigitalInputItems*)self);
	}

	internal static unsafe void SetVcaCounterVariant(CVcaCounterData* self, CComVariant* v)
	{
		AssignVcaCounterVariant((VcaCounterNativeStruct*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void CollectVcaCounterIdentifiers(CVcaCounterData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 28));
	}

	internal static unsafe int GetVcaCounterId(CVcaCounterData* self)
	{
		return *(int*)((nint)self + 28);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesVcaCounterId(CVcaCounterData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 28) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	internal static unsafe void SetVariableVariant(CVariableData* self, CComVariant* v)
	{
		AssignVariableVariant((VariableNativeStruct*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void CollectVariableIdentifiers(CVariableData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 28));
	}

	internal static unsafe int GetVariableId(CVariableData* self)
	{
		return *(int*)((nint)self + 28);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesVariableId(CVariableData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 28) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// The first word holds the element block and the second its count. DestructDigitalOutputs runs
	/// over that count before free releases the block, and a zero block skips both steps.
	/// FreeOutputArray, FreeSizedArray and FreeCountedArray follow the same two steps.
	/// </summary>
	internal static unsafe void FreeDigitalOutputs(CDeviceDigitalOutputsData* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			DestructDigitalOutputs((CDeviceDigitalOutputData*)num, (uint)(*(int*)((nint)self + 4)));
			free((void*)*(int*)self);
		}
	}

	internal static unsafe void FreeOutputArray(DigitalOutputBuffer* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			DestructDigitalOutputs((CDeviceDigitalOutputData*)num, (uint)(*(int*)((nint)self + 4)));
			free((void*)*(int*)self);
		}
	}

	internal static unsafe void SetDeviceVariant(CDeviceData* self, CComVariant* v)
	{
		AssignDeviceVariant((DeviceNativeData*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void CollectDeviceIdentifiers(CDeviceData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 32));
	}

	internal static unsafe int GetDeviceId(CDeviceData* self)
	{
		return *(int*)((nint)self + 32);
	}

	/// <summary>
	/// Same erase-and-zero rule as the other password helpers, with the password object at offset
	/// 52.
	/// </summary>
	internal static unsafe void ClearDevicePassword(CDeviceData* self)
	{
		CPassword* ptr = (CPassword*)((nint)self + 52);
		if ((byte)((*(int*)((nint)ptr + 4) > 0) ? 1 : 0) != 0)
		{
			EraseString((ElementHandle*)ptr);
			*(int*)((nint)ptr + 4) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsDeviceValid(CDeviceData* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesDeviceId(CDeviceData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 32) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Copies the words at offsets 4, 8, 12 and 20 and assigns the string at 16 through
	/// AssignWideString. The word at offset 0 is not copied, so self keeps its own value there.
	/// Returns self.
	/// </summary>
	internal static unsafe CResourceData* CopyResourceData(CResourceData* self, CResourceData* source)
	{
		*(int*)((nint)self + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)self + 8) = *(int*)((nint)source + 8);
		*(int*)((nint)self + 12) = *(int*)((nint)source + 12);
		AssignWideString((StringRef*)((nint)self + 16), (StringRef*)((nint)source + 16));
		*(int*)((nint)self + 20) = *(int*)((nint)source + 20);
		return self;
	}

	internal static unsafe void SetUserVariant(CUserData* self, CComVariant* v)
	{
		AssignUserVariant((UserVariantData*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void ClearUserPassword(CUserData* self)
	{
		CPassword* ptr = (CPassword*)((nint)self + 28);
		if ((byte)((*(int*)((nint)ptr + 4) > 0) ? 1 : 0) != 0)
		{
			EraseString((ElementHandle*)ptr);
			*(int*)((nint)ptr + 4) = 0;
		}
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUserValid(CUserData* self)
	{
		return true;
	}

	/// <summary>
	/// A relation adds two ids, at offsets 8 and 12, while GetRelationId returns only the first.
	/// </summary>
	internal static unsafe void CollectRelationIdentifiers(CRelationData* self, IdentifierCollector* Identifiers)
	{
		AddIdentifier(Identifiers, *(int*)((nint)self + 8));
		AddIdentifier(Identifiers, *(int*)((nint)self + 12));
	}

	internal static unsafe int GetRelationId(CRelationData* self)
	{
		return *(int*)((nint)self + 8);
	}

	internal static unsafe void SetRecordingProfileVariant(CRecordingProfileData* self, CComVariant* v)
	{
		AssignProfileVariant((ProfileVariantData*)((nint)self + 24), (CComVariantArray*)v);
	}

	/// <summary>
	/// Adds nothing to the collector, and GetRecordingGroupZero returns 0, so a recording group
	/// exposes no id through these helpers; matching still uses offsets 52, 56, 8 and 20.
	/// </summary>
	internal static unsafe void CollectRecordingGroupIdentifiers(CRecordingGroupData* self, IdentifierCollector* Identifiers)
	{
	}

	internal static unsafe int GetRecordingGroupZero(CRecordingGroupData* self)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MatchesRecordingGroupId(CRecordingGroupData* self, int nResourceId)
	{
		if (*(int*)((nint)self + 52) == nResourceId)
		{
			return true;
		}
		if (*(int*)((nint)self + 56) == nResourceId)
		{
			return true;
		}
		int num;
		if (*(int*)((nint)self + 8) != nResourceId)
		{
			num = ((*(int*)((nint)self + 20) == nResourceId) ? 1 : 0);
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	internal static unsafe void SetRecordingGroupVariant(CRecordingGroupData* self, CComVariant* v)
	{
		AssignConfigVariant((ConfigVariantData2*)((nint)self + 24), (CComVariantArray*)v);
	}

	internal static unsafe void FreeIntTreeMap(IntTreeMap* self)
	{
		RemoveAllIntTreeEntries((IntTree*)self);
		uint num = (uint)(*(int*)((nint)self + 20));
		if (num != 0)
		{
			free((void*)num);
		}
	}

	/// <summary>
	/// Sets the first word and the double at 8 to -1 and the word at 4 to 1, then builds the string
	/// at offset 16 as an empty string bound to the default string manager.
	/// </summary>
	internal static unsafe CStreamNotificationData* InitStreamNotification(CStreamNotificationData* self)
	{
		*(int*)self = -1;
		*(int*)((nint)self + 4) = 1;
		*(double*)((nint)self + 8) = -1.0;
		IAtlStringMgr* strMgr = GetDefaultStringManager();
		InitEmptyString((StringRef*)((nint)self + 16), strMgr);
		return self;
	}

	internal static unsafe void FreeSizedArray(RecordingStreamStatusArray* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			DestructRecordingStatuses((CRecordingStreamStatusData*)num, (uint)(*(int*)((nint)self + 4)));
			free((void*)*(int*)self);
		}
	}

	internal static unsafe void FreeCountedArray(StreamNotificationArray* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			DestructStreamNotifications((CStreamNotificationData*)num, (uint)(*(int*)((nint)self + 4)));
			free((void*)*(int*)self);
		}
	}

	internal static unsafe void ClearStreamRecordingProfileList(StreamRecordingProfileList* self)
	{
		FreeStreamRecordingProfiles((ElementBuffer20*)self);
	}

	/// <summary>
	/// The byte at offset 88 marks whether a status is held, and DestructAnalyticsStatus runs only
	/// when it is non-zero. The flag itself is not cleared here.
	/// </summary>
	internal static unsafe void ClearAnalyticsStatus(std.OptionalAnalyticsStatus* self)
	{
		if (*(byte*)((nint)self + 88) != 0)
		{
			DestructAnalyticsStatus((CAnalyticsStatusData*)self);
		}
	}

	internal static unsafe void FreeHandleArray(uv* self)
	{
		uint num = (uint)(*(int*)self);
		if (num != 0)
		{
			free((void*)num);
		}
	}
}
