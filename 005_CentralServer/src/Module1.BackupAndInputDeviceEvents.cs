/*
 * Native-memory helpers that link unmanaged structures to managed handler objects, reading and
 * writing every field at a fixed byte offset through 32-bit pointer casts, so the layouts assume
 * 32-bit pointers. CopySlots and CopyVariants move element arrays with SafeMemoryCopy4 and turn
 * its error codes into HRESULT exceptions. AppendVariant grows the VARIANT list through
 * EnsureVariantCapacity, then deep-copies the element into the next slot. Native backup, restore
 * and input wrappers keep a GCHandle at offset 36, and each Raise method forwards its event to the
 * managed handler stored there. The two ordered maps are binary trees with a sentinel node at
 * offset 20, a free list at offset 8 and a block chain at offset 12, and the hash table shrinks
 * and frees its node blocks as nodes are recycled.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using NativeLists;

internal partial class Module1
{
    /// <summary>
    /// Copies nElements 4-byte slots with equal source and destination sizes, so SafeMemoryCopy4
    /// can only fail on a null pointer with a nonzero count, which returns 22 and leads to
    /// E_INVALIDARG. A result of 0 returns normally. Any code not matched by a case falls through
    /// to ThrowHResult(E_FAIL). A zero count copies nothing and returns, even when both pointers
    /// are null.
    /// </summary>
    internal static unsafe void CopySlots(BufferStorage* pDest, BufferStorage* pSrc, uint nElements)
    {
        // Byte size of the copy, for example 5 slots give 20 bytes.
        var byteCount = nElements * 4;
        switch (SafeMemoryCopy4((void*)pDest, byteCount, (void*)pSrc, byteCount))
        {
            case 0:
            case 80:
                return;
            case 12:
                {
                    ThrowHResult(E_OUTOFMEMORY);
                    ThrowHResult(E_INVALIDARG);
                    break;
                }
            case 22:
            case 34:
                {
                    ThrowHResult(E_INVALIDARG);
                    break;
                }
        }

        ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Probes whether COM can be initialized on the calling thread with flag value 2. Any
    /// non-negative HRESULT is at once balanced by CoUninitialize, leaving the thread's COM state
    /// as it was, and the method returns 1. A negative HRESULT returns 0 with nothing to undo.
    /// </summary>
    internal static unsafe int TryInitializeCom()
    {
        int result;
        var hr = CoInitializeEx(null, 2u);
        if (hr >= 0)
        {
            // Every CoInitializeEx that succeeds, including a success code meaning COM was already
            // initialized, needs exactly one CoUninitialize to keep the thread's initialization
            // count balanced.
            CoUninitialize();
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Treats the entry's first 32-bit field as a BSTR and frees it. The field is left holding the
    /// freed pointer, so the entry's string must not be read or freed again.
    /// </summary>
    internal static unsafe void FreeDispIdString(CComTypeInfoHolder.stringdispid* self)
    {
        SysFreeString((char*)(*(int*)self));
    }

    /// <summary>
    /// Writes the OpenMutexW result into the CMutex's first field, replacing any handle stored
    /// there without closing it. Returns 1 when a handle was obtained. Returns 0 when OpenMutexW
    /// returned null, and the stored null is then what CloseMutex sees as nothing to close.
    /// </summary>
    internal static unsafe int OpenNamedMutex(CMutex* self, uint dwAccess, int bInheritHandle, char* pszName)
    {
        void* handle = OpenMutexW(dwAccess, bInheritHandle, pszName);
        *(int*)self = (int)handle;
        int result;
        if (handle == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Closes only a nonzero handle and zeroes the field afterwards, so a second call does nothing.
    /// </summary>
    internal static unsafe void CloseMutex(CMutex* self)
    {
        var handle = (uint)(*(int*)self);
        if (handle != 0)
        {
            CloseHandle((void*)handle);
            *(int*)self = 0;
        }
    }

    /// <summary>
    /// Same as CopySlots but for 16-byte VARIANT elements. The bytes are moved as they are, without
    /// VariantCopy, so strings or interfaces inside the VARIANTs are moved, not duplicated, and
    /// only one of the two copies may later be cleared.
    /// </summary>
    internal static unsafe void CopyVariants(CComVariantArray* pDest, CComVariantArray* pSrc, uint nElements)
    {
        // For example, 3 variants give 48 bytes.
        var byteCount = nElements * 16;
        switch (SafeMemoryCopy4((void*)pDest, byteCount, (void*)pSrc, byteCount))
        {
            case 0:
            case 80:
                {
                    return;
                }
            case 12:
                {
                    ThrowHResult(E_OUTOFMEMORY);
                    ThrowHResult(E_INVALIDARG);
                    break;
                }
            case 22:
            case 34:
                {
                    ThrowHResult(E_INVALIDARG);
                    break;
                }
        }

        ThrowHResult(E_FAIL);
    }

    /// <summary>
    /// Grows the list so that it holds at least nNewSize elements. Layout is data pointer at 0,
    /// count at 4, capacity at 8 and grow-by at 12. If nNewSize is within capacity, it returns true
    /// with no change. An empty list allocates max(growBy, nNewSize) elements. Otherwise a grow-by
    /// of 0 means max(capacity/2, missing), and the new size is max(nNewSize, capacity+growBy).
    /// Example: capacity 8, grow-by 0, nNewSize 9 gives half 4 and missing 1, so step 4 and a new
    /// size of 12.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnsureVariantCapacity(VariantList* self, uint nNewSize)
    {
        var capacity = (uint)(*(int*)((nint)self + 8));
        if (nNewSize > capacity)
        {
            // A data field of 0 means nothing is allocated yet, so there is nothing to copy or
            // free.
            if (*(int*)self == 0)
            {
                var growBy = (uint)(*(int*)((nint)self + 12));
                uint newSize;
                if (growBy <= nNewSize)
                {
                    newSize = nNewSize;
                }
                else
                {
                    newSize = growBy;
                }

                // calloc zero-fills, so unused slots start with type tag 0, an empty VARIANT. The
                // pointer is stored before the null check, but the field was already 0, so a
                // failed allocation leaves the list empty and its capacity unchanged.
                void* data = calloc(newSize, 16u);
                *(int*)self = (int)data;
                if (data == null)
                {
                    return false;
                }

                *(int*)((nint)self + 8) = (int)newSize;
            }
            else
            {
                var growBy = (uint)(*(int*)((nint)self + 12));
                if (growBy == 0)
                {
                    growBy = capacity >> 1;
                    var missing = nNewSize - capacity;
                    uint step;
                    if (missing <= growBy)
                    {
                        step = growBy;
                    }
                    else
                    {
                        step = missing;
                    }

                    growBy = step;
                }

                var grownSize = growBy + capacity;
                uint newSize;
                if (nNewSize >= grownSize)
                {
                    newSize = nNewSize;
                }
                else
                {
                    newSize = grownSize;
                }

                // If this allocation fails, the old buffer, count and capacity all stay intact and
                // false is returned.
                var data = (CComVariantArray*)calloc(newSize, 16u);
                if (data == null)
                {
                    return false;
                }

                // Only the used elements (count at offset 4) are moved, not the whole old
                // capacity. Because the bytes are moved, the old block is released with free
                // rather than by clearing each VARIANT, and the new block becomes the only owner.
                CopyVariants(data, (CComVariantArray*)(*(int*)self), (uint)(*(int*)((nint)self + 4)));
                free((void*)(*(int*)self));
                *(int*)self = (int)data;
                *(int*)((nint)self + 8) = (int)newSize;
            }
        }

        return true;
    }

    /// <summary>
    /// Deep-copies element into the slot at index count and returns that index. Capacity is
    /// requested only when the list is full, and the growth rule in EnsureVariantCapacity usually
    /// adds more than one slot.
    /// </summary>
    internal static unsafe uint AppendVariant(VariantList* self, CComVariantArray* element)
    {
        var index = (uint)(*(int*)((nint)self + 4));
        int hr;
        if (index >= (uint)(*(int*)((nint)self + 8)))
        {
            var grown = EnsureVariantCapacity(self, index + 1);
            if (!grown)
            {
                ThrowHResult(E_OUTOFMEMORY);
            }
        }

        // Slot address is the data base plus index times 16, so index 3 sits 48 bytes past the
        // start.
        var slot = (CComVariantArray*)((int)(index * 16u) + *(int*)self);
        *(short*)slot = 0;
        // The slot's type tag was zeroed first because VariantCopy clears its destination before
        // copying, and calloc'd or reused slot memory must read as a valid empty VARIANT for that.
        hr = VariantCopy((tagVARIANT*)slot, (tagVARIANT*)element);
        // On failure the slot is given type tag 10 with the failing HRESULT in its value field.
        // ThrowHResult is reached before the count increment, so the failed slot is not counted.
        if (hr < 0)
        {
            *(short*)slot = 10;
            *(int*)((nint)slot + 8) = hr;
            ThrowHResult(hr);
        }

        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
        return index;
    }

    /// <summary>
    /// Advances *ppszSource past tab (9) and space (32) characters only, writes the moved pointer
    /// back and returns how many were skipped. For example, a tab, two spaces and then 'x' return 3
    /// and leave the pointer on 'x'. Newlines and the terminating null both stop the scan, so an
    /// all-blank string stops at its terminator.
    /// </summary>
    internal static unsafe int SkipWhitespace(char** ppszSource)
    {
        var cursor = (char*)(*(int*)ppszSource);
        var count = 0;
        while (true)
        {
            int character = *(ushort*)cursor;
            if (character != 9 && character != 32)
            {
                break;
            }

            cursor = (char*)((nint)cursor + 2);
            count++;
        }

        *(int*)ppszSource = (int)cursor;
        return count;
    }

    /// <summary>
    /// Handles pv that is not a pointer but a resource ID held in its low 16 bits, meaning nonzero
    /// with all upper bits clear. For example, pv 0x65 gives ID 101. Such a value returns true even
    /// when no module holding the string is found, and self is then left untouched. Any other pv,
    /// including null, returns false and does nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryLoadStringResource(BufferStorage* self, void* pv)
    {
        HINSTANCE__* instance;
        uint id;
        var loaded = false;
        if (pv != null && ((nint)pv & -65536) == 0)
        {
            id = (ushort)(nint)pv;
            instance = FindStringResourceInstance(id, 0);
            if (instance != null)
            {
                LoadStringFromModule(self, instance, id);
            }

            loaded = true;
        }

        return loaded;
    }

    /// <summary>
    /// Bounds-checked copy built on memmove, so overlapping ranges are allowed. Checks run in
    /// order: a zero source size returns 0 before the pointers are looked at, so empty copies
    /// accept null. A null destination or source next sets errno to 22 and returns 22. A
    /// destination smaller than the source sets errno to 34 and returns 34. Each error also calls
    /// _invalid_parameter_noinfo. This function returns only 0, 22 or 34.
    /// </summary>
    internal static unsafe int SafeMemoryCopy4(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize)
    {
        if (_SourceSize == 0)
        {
            return 0;
        }

        if (_Destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        if (_Source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }

        if (_DestinationSize < _SourceSize)
        {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }

        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }

    /// <summary>
    /// Assignment-style copy of a 64-byte backup result record, the stride DestroyBackupResults
    /// uses. Plain values at 0, 16 (a double), 48 and 52 are copied directly. The five StringRef
    /// fields at 4, 8, 40, 44 and 56 go through AssignStringRef. The array at 24 is emptied first
    /// and then refilled from the source, so the copy replaces the destination's list rather than
    /// extending it. Returns self.
    /// </summary>
    internal static unsafe CentralServer.CBackupResultData* CopyBackupResult(CentralServer.CBackupResultData* self, CentralServer.CBackupResultData* Copy)
    {
        // Skipping self-assignment matters here, because emptying the array at 24 would otherwise
        // clear the very list about to be appended.
        if ((nint)self != (nint)Copy)
        {
            *(int*)self = *(int*)Copy;
            AssignStringRef((StringRef*)((nint)self + 4), (StringRef*)((nint)Copy + 4));
            AssignStringRef((StringRef*)((nint)self + 8), (StringRef*)((nint)Copy + 8));
            *(double*)((nint)self + 16) = *(double*)((nint)Copy + 16);
            AssignStringRef((StringRef*)((nint)self + 40), (StringRef*)((nint)Copy + 40));
            AssignStringRef((StringRef*)((nint)self + 44), (StringRef*)((nint)Copy + 44));
            *(int*)((nint)self + 48) = *(int*)((nint)Copy + 48);
            *(int*)((nint)self + 52) = *(int*)((nint)Copy + 52);
            AssignStringRef((StringRef*)((nint)self + 56), (StringRef*)((nint)Copy + 56));
            var header = (ArrayHeader*)((nint)self + 24);
            SetBackupFileCount(header, 0u, -1);
            AppendBackupFiles(header, (ArrayHeader*)((nint)Copy + 24));
        }

        return self;
    }

    /// <summary>
    /// Forwards the event to the managed handler in the GCHandle at offset 36. With no handler set,
    /// the event is dropped and 0 is still returned. An exception thrown by the handler propagates
    /// out of this method.
    /// </summary>
    internal static unsafe int RaiseBackupStarted(CentralServer.CBackupEventHandlerWrapper* self)
    {
        var publicEventHandler = GetBackupHandler((BackupHandle*)((nint)self + 36));
        if (null != publicEventHandler)
        {
            publicEventHandler.OnBackupStarted();
        }

        return 0;
    }

    /// <summary>
    /// A handler returning false from OnBackupProgress is passed back to the native caller as a
    /// negative HRESULT. With no handler, 0 is returned, so progress is never refused.
    /// </summary>
    internal static unsafe int RaiseBackupProgress(CentralServer.CBackupEventHandlerWrapper* self, int nProgress)
    {
        var publicEventHandler = GetBackupHandler((BackupHandle*)((nint)self + 36));
        if (null != publicEventHandler && !publicEventHandler.OnBackupProgress(nProgress))
        {
            return -2147467260;
        }

        return 0;
    }

    /// <summary>
    /// Same forwarding as RaiseBackupStarted, for the finish event.
    /// </summary>
    internal static unsafe int RaiseBackupFinished(CentralServer.CBackupEventHandlerWrapper* self)
    {
        var publicEventHandler = GetBackupHandler((BackupHandle*)((nint)self + 36));
        if (null != publicEventHandler)
        {
            publicEventHandler.OnBackupFinished();
        }

        return 0;
    }

    /// <summary>
    /// Restore events use the same pattern as backup events, through a restore handler stored at
    /// offset 36.
    /// </summary>
    internal static unsafe int RaiseRestoreStarted(CentralServer.CRestoreEventHandlerWrapper* self)
    {
        var publicEventHandler = GetRestoreHandler((RestoreHandle*)((nint)self + 36));
        if (null != publicEventHandler)
        {
            publicEventHandler.OnRestoreStarted();
        }

        return 0;
    }

    /// <summary>
    /// A false return from OnRestoreProgress becomes a negative HRESULT. A missing handler returns
    /// 0.
    /// </summary>
    internal static unsafe int RaiseRestoreProgress(CentralServer.CRestoreEventHandlerWrapper* self, int nProgress)
    {
        var publicEventHandler = GetRestoreHandler((RestoreHandle*)((nint)self + 36));
        if (null != publicEventHandler && !publicEventHandler.OnRestoreProgress(nProgress))
        {
            return -2147467260;
        }

        return 0;
    }

    internal static unsafe int RaiseRestoreFinished(CentralServer.CRestoreEventHandlerWrapper* self)
    {
        var publicEventHandler = GetRestoreHandler((RestoreHandle*)((nint)self + 36));
        if (null != publicEventHandler)
        {
            publicEventHandler.OnRestoreFinished();
        }

        return 0;
    }

    /// <summary>
    /// Buffer holds an element pointer at 0 and a count at 4. Each 64-byte record is destructed
    /// before the block is freed. Both fields keep their old values afterwards.
    /// </summary>
    internal static unsafe void FreeBackupResultBuffer(BackupResultBuffer* self)
    {
        var data = (uint)(*(int*)self);
        if (data != 0)
        {
            DestroyBackupResults((CentralServer.CBackupResultData*)data, (uint)(*(int*)((nint)self + 4)));
            free((void*)(*(int*)self));
        }
    }

    /// <summary>
    /// Rebuilds the GCHandle from the 32-bit value in the slot and casts its Target to the restore
    /// interface. The slot must hold a handle from AllocRestoreHandle that has not been freed.
    /// After FreeRestoreHandle the slot is 0, and converting 0 to a GCHandle throws. A null Target
    /// returns null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CentralServer.IRestoreEventHandler GetRestoreHandler(RestoreHandle* self)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        return (CentralServer.IRestoreEventHandler)handle.Target;
    }

    /// <summary>
    /// Replaces the Target of the existing handle in place, so the wrapper's next event reaches the
    /// new handler without the slot changing. Passing null detaches the handler, and events are
    /// then dropped.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe RestoreHandle* SetRestoreHandler(RestoreHandle* self, CentralServer.IRestoreEventHandler t)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the handle, which lets the handler be collected, and zeroes the slot so a stale handle
    /// value is not reused.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeRestoreHandle(RestoreHandle* self)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Must run before the get and set helpers. GCHandle.Alloc with no type creates a strong
    /// handle, so any handler set later stays alive until it is replaced or the handle is freed.
    /// The handle value is truncated to 32 bits.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe RestoreHandle* AllocRestoreHandle(RestoreHandle* self)
    {
        var handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// GetTypeInfoCount-style answer that reports one type information block. A null out pointer
    /// returns a negative HRESULT without writing anything.
    /// </summary>
    internal static unsafe int GetBackupTypeInfoCount(BackupDispatchHost* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    /// <summary>
    /// Backup counterpart of GetRestoreHandler, with the same rules on a freed or zero slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CentralServer.IBackupEventHandler GetBackupHandler(BackupHandle* self)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        return (CentralServer.IBackupEventHandler)handle.Target;
    }

    /// <summary>
    /// Swaps the backup handler in place, and null detaches it.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe BackupHandle* SetBackupHandler(BackupHandle* self, CentralServer.IBackupEventHandler t)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    /// <summary>
    /// Frees the backup handle and zeroes its slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeBackupHandle(BackupHandle* self)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe BackupHandle* AllocBackupHandle(BackupHandle* self)
    {
        var handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Runs the destructor on each record in place, stepping 64 bytes at a time. A count of 0 does
    /// nothing. The memory itself is not freed here.
    /// </summary>
    internal static unsafe void DestroyBackupResults(CentralServer.CBackupResultData* pElements, uint nElements)
    {
        if (0 < nElements)
        {
            var current = pElements;
            var remaining = nElements;
            do
            {
                DestructBackupResult(current);
                current = (CentralServer.CBackupResultData*)((nint)current + 64);
                remaining--;
            } while (remaining > 0);
        }
    }

    /// <summary>
    /// Layout is capacity at 4 and used at 8. Adds nBufferSize to used, or passes a failure HRESULT
    /// to ThrowHResult when the new total would exceed capacity, leaving used unchanged. For
    /// example, capacity 100 and used 90 accept 10 (giving 100) but reject 11.
    /// </summary>
    internal static unsafe void AdvanceBufferUsed(DataHelpers.CDataBuffer* self, uint nBufferSize)
    {
        var used = (uint)(*(int*)((nint)self + 8)) + nBufferSize;
        if (used > (uint)(*(int*)((nint)self + 4)))
        {
            ThrowHResult(-2147024785);
        }

        *(int*)((nint)self + 8) = (int)used;
    }

    /// <summary>
    /// Copying onto itself is skipped. The two string fields are copied through AssignStringRef and the other
    /// fields are copied as plain values.
    /// </summary>
    internal static unsafe QuanelinInput.CInputDeviceButton* CopyInputDeviceButton(QuanelinInput.CInputDeviceButton* self, QuanelinInput.CInputDeviceButton* Copy)
    {
        // A button record is 28 bytes, matching the stride in DestroyInputButtons. The string
        // fields sit at 16 and 24.
        if ((nint)self != (nint)Copy)
        {
            *(int*)self = *(int*)Copy;
            *(int*)((nint)self + 4) = *(int*)((nint)Copy + 4);
            *(int*)((nint)self + 8) = *(int*)((nint)Copy + 8);
            *(int*)((nint)self + 12) = *(int*)((nint)Copy + 12);
            AssignStringRef((StringRef*)((nint)self + 16), (StringRef*)((nint)Copy + 16));
            *(int*)((nint)self + 20) = *(int*)((nint)Copy + 20);
            AssignStringRef((StringRef*)((nint)self + 24), (StringRef*)((nint)Copy + 24));
        }

        return self;
    }

    /// <summary>
    /// Input events follow the same pattern as backup events: the handler at offset 36 is called
    /// when set, and 0 is returned either way, so a handler can only fail an event by throwing.
    /// </summary>
    internal static unsafe int RaiseAxisChanged(QuanelinInput.CDeviceEventWrapper* self, double fPan, double fTilt, double fZoom)
    {
        var publicEventHandler = GetInputHandler((InputHandle*)((nint)self + 36));
        if (publicEventHandler != null)
        {
            publicEventHandler.OnAxisChanged(fPan, fTilt, fZoom);
        }

        return 0;
    }

    internal static unsafe int RaiseJogDialChanged(QuanelinInput.CDeviceEventWrapper* self, int nDirection)
    {
        var publicEventHandler = GetInputHandler((InputHandle*)((nint)self + 36));
        if (publicEventHandler != null)
        {
            // The native int is cast straight to the enum without a range check, so an unknown
            // direction reaches the handler as an unnamed enum value.
            publicEventHandler.OnJogDialChanged((QuanelinInput.JogDialDirection)nDirection);
        }

        return 0;
    }

    internal static unsafe int RaiseShuttleChanged(QuanelinInput.CDeviceEventWrapper* self, double fPrevious, double fCurrent)
    {
        var publicEventHandler = GetInputHandler((InputHandle*)((nint)self + 36));
        if (publicEventHandler != null)
        {
            publicEventHandler.OnShuttleChanged(fPrevious, fCurrent);
        }

        return 0;
    }

    internal static unsafe int RaiseButtonStateChanged(QuanelinInput.CDeviceEventWrapper* self, int nButton, int nStatePrevious, int nStateCurrent)
    {
        var publicEventHandler = GetInputHandler((InputHandle*)((nint)self + 36));
        if (publicEventHandler != null)
        {
            // Both state ints are cast to the enum without validation, just like the jog dial
            // direction.
            publicEventHandler.OnButtonStateChanged(nButton, (QuanelinInput.ButtonState)nStatePrevious, (QuanelinInput.ButtonState)nStateCurrent);
        }

        return 0;
    }

    /// <summary>
    /// Pointer at 0 and count at 4. Each 28-byte button is destructed, then the block is freed, and
    /// the fields keep their values.
    /// </summary>
    internal static unsafe void FreeInputButtonBuffer(InputButtonBuffer* self)
    {
        var data = (uint)(*(int*)self);
        if (data != 0)
        {
            DestroyInputButtons((QuanelinInput.CInputDeviceButton*)data, (uint)(*(int*)((nint)self + 4)));
            free((void*)(*(int*)self));
        }
    }

    /// <summary>
    /// Input counterpart of GetBackupHandler, with the same requirement for a live, nonzero handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe QuanelinInput.IEventHandler GetInputHandler(InputHandle* self)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        return (QuanelinInput.IEventHandler)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe InputHandle* SetInputHandler(InputHandle* self, QuanelinInput.IEventHandler t)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeInputHandle(InputHandle* self)
    {
        var handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe InputHandle* AllocInputHandle(InputHandle* self)
    {
        var handle = (IntPtr)GCHandle.Alloc(null);
        *(int*)self = (int)handle.ToPointer();
        return self;
    }

    /// <summary>
    /// Reports one type information block, or returns a negative HRESULT for a null out pointer.
    /// </summary>
    internal static unsafe int GetDeviceTypeInfoCount(DispatchHost* self, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return -2147467261;
        }

        *(int*)pctinfo = 1;
        return 0;
    }

    /// <summary>
    /// Same shape as FreeInputButtonBuffer, but the elements are destructed through
    /// DestructInputDeviceButtons.
    /// </summary>
    internal static unsafe void FreeButtonStorage(DeviceButtonBuffer* self)
    {
        var data = (uint)(*(int*)self);
        if (data != 0)
        {
            DestructInputDeviceButtons((QuanelinInput.CInputDeviceButton*)data, (uint)(*(int*)((nint)self + 4)));
            free((void*)(*(int*)self));
        }
    }

    /// <summary>
    /// Destructs each 28-byte button in place. A count of 0 does nothing.
    /// </summary>
    internal static unsafe void DestroyInputButtons(QuanelinInput.CInputDeviceButton* pElements, uint nElements)
    {
        if (0 < nElements)
        {
            var current = pElements;
            var remaining = nElements;
            do
            {
                DestructInputDeviceButton(current);
                current = (QuanelinInput.CInputDeviceButton*)((nint)current + 28);
                remaining--;
            } while (remaining > 0);
        }
    }

    /// <summary>
    /// Empties the map first, which also points the root back at the sentinel, and only then frees
    /// the block at offset 20, which is that sentinel node. Freeing it earlier would leave
    /// RemoveAllNodes comparing against freed memory.
    /// </summary>
    internal static unsafe void FreeViewPortMapHolder(ViewPortMapHolder* self)
    {
        RemoveAllNodes((ViewPortMap*)self);
        var blocks = (uint)(*(int*)((nint)self + 20));
        if (blocks != 0)
        {
            free((void*)blocks);
        }
    }

    /// <summary>
    /// Same order as FreeViewPortMapHolder, applied to the entry map and its sentinel at 20.
    /// </summary>
    internal static unsafe void FreeEntryMapHolder(EntryMapHolder* self)
    {
        RemoveAllEntries((EntryMap*)self);
        var blocks = (uint)(*(int*)((nint)self + 20));
        if (blocks != 0)
        {
            free((void*)blocks);
        }
    }

    /// <summary>
    /// Tree descent with the key at 0, left child at 28, right child at 32, and the map's sentinel
    /// at offset 20 ending each path. It stops at the first node with an equal key. Because
    /// InsertNode sends equal keys left, other nodes with the same key can come before the one
    /// found in sort order. Returns null when the key is absent.
    /// </summary>
    internal static unsafe ViewPortMap.CNode* FindFirstNodeByKey(ViewPortMap* self, uint key)
    {
        ViewPortMap.CNode* found = null;
        var current = (ViewPortMap.CNode*)(*(int*)self);
        var nil = (uint)(*(int*)((nint)self + 20));
        while ((int)current != (int)nil)
        {
            if (found != null)
            {
                break;
            }

            var nodeKey = *(uint*)current;
            if (key >= nodeKey)
            {
                if (key != nodeKey)
                {
                    current = (ViewPortMap.CNode*)(*(int*)((nint)current + 32));
                }
                else
                {
                    found = current;
                }
            }
            else
            {
                current = (ViewPortMap.CNode*)(*(int*)((nint)current + 28));
            }
        }

        if (found == null)
        {
            return null;
        }

        // PreviousViewPortMapNode is treated as returning the preceding node, or null at the first node. The loop
        // stops at the first key that differs.
        var previous = PreviousViewPortMapNode(self, found);
        // Walks backward while keys still match. For example, with keys 3, 5, 5, 5 where the
        // search hit the last 5, it steps back twice and stops at 3, returning the first 5.
        if (previous != null)
        {
            while (key == *(uint*)previous)
            {
                found = previous;
                previous = PreviousViewPortMapNode(self, previous);
                if (previous == null)
                {
                    break;
                }
            }
        }

        return found;
    }

    /// <summary>
    /// Same search as FindFirstNodeByKey over the entry node layout: key at 0, left child at 12 and
    /// right child at 16.
    /// </summary>
    internal static unsafe EntryMap.CNode* FindFirstEntryByKey(EntryMap* self, uint key)
    {
        EntryMap.CNode* found = null;
        var current = (EntryMap.CNode*)(*(int*)self);
        var nil = (uint)(*(int*)((nint)self + 20));
        while ((int)current != (int)nil)
        {
            if (found != null)
            {
                break;
            }

            var nodeKey = *(uint*)current;
            if (key >= nodeKey)
            {
                if (key != nodeKey)
                {
                    current = (EntryMap.CNode*)(*(int*)((nint)current + 16));
                }
                else
                {
                    found = current;
                }
            }
            else
            {
                current = (EntryMap.CNode*)(*(int*)((nint)current + 12));
            }
        }

        if (found == null)
        {
            return null;
        }

        // Steps to earlier nodes while the key still matches, so the first equal entry in order is
        // returned.
        var previous = PreviousEntryMapNode(self, found);
        if (previous != null)
        {
            while (key == *(uint*)previous)
            {
                found = previous;
                previous = PreviousEntryMapNode(self, previous);
                if (previous == null)
                {
                    break;
                }
            }
        }

        return found;
    }

    /// <summary>
    /// Gets a node from NewViewPortMapNode, then descends from the root until it reaches the
    /// sentinel. It goes left when the key is less than or equal to the node's key, so duplicates
    /// are kept and placed left. The new node's parent link at 36 is set, and the node becomes the
    /// root when the tree is empty. No rebalancing happens here, so ascending inserts 1, 2, 3 form
    /// a right-leaning chain.
    /// </summary>
    internal static unsafe ViewPortMap.CNode* InsertNode(ViewPortMap* self, uint key, VideoClient.CViewPort* value)
    {
        var node = NewViewPortMapNode(self, key, value);
        ViewPortMap.CNode* parent = null;
        var current = (ViewPortMap.CNode*)(*(int*)self);
        var nil = (uint)(*(int*)((nint)self + 20));
        while ((int)current != (int)nil)
        {
            parent = current;
            var nodeKey = *(uint*)current;
            if (key < nodeKey || key == nodeKey)
            {
                current = (ViewPortMap.CNode*)(*(int*)((nint)current + 28));
            }
            else
            {
                current = (ViewPortMap.CNode*)(*(int*)((nint)current + 32));
            }
        }

        *(int*)((nint)node + 36) = (int)parent;
        if (parent == null)
        {
            *(int*)self = (int)node;
        }
        else
        {
            // The parent's key is compared again with the same less-or-equal rule as the descent,
            // so the node is hung on the side the walk ended on.
            var parentKey = (uint)(*(int*)parent);
            if (key < parentKey || key == parentKey)
            {
                *(int*)((nint)parent + 28) = (int)node;
            }
            else
            {
                *(int*)((nint)parent + 32) = (int)node;
            }
        }

        return node;
    }

    /// <summary>
    /// Recycles every node onto the free list, sets the count at 4 to 0, then frees each block in
    /// the chain at offset 12, whose first field links to the next block. The free-list head at 8
    /// is cleared so it no longer points at recycled nodes, and the root is reset to the sentinel.
    /// The sentinel itself is kept.
    /// </summary>
    internal static unsafe void RemoveAllNodes(ViewPortMap* self)
    {
        var root = (uint)(*(int*)self);
        // An empty tree has its root equal to the sentinel, so there is nothing to destroy.
        if ((int)root != *(int*)((nint)self + 20))
        {
            DestroyNodeTree(self, (ViewPortMap.CNode*)root);
        }

        *(int*)((nint)self + 4) = 0;
        var block = (CAtlPlex*)(*(int*)((nint)self + 12));
        if (block != null)
        {
            CAtlPlex* next;
            do
            {
                next = (CAtlPlex*)(*(int*)block);
                free(block);
                block = next;
            } while (next != null);
        }

        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)self = *(int*)((nint)self + 20);
    }

    /// <summary>
    /// Same insertion rule as InsertNode, with the entry layout: children at 12 and 16, parent at
    /// 20.
    /// </summary>
    internal static unsafe EntryMap.CNode* InsertEntry(EntryMap* self, uint key, EntryValue* value)
    {
        var node = NewEntryMapNode(self, key, value);
        EntryMap.CNode* parent = null;
        var current = (EntryMap.CNode*)(*(int*)self);
        var nil = (uint)(*(int*)((nint)self + 20));
        while ((int)current != (int)nil)
        {
            parent = current;
            var nodeKey = *(uint*)current;
            if (key < nodeKey || key == nodeKey)
            {
                current = (EntryMap.CNode*)(*(int*)((nint)current + 12));
            }
            else
            {
                current = (EntryMap.CNode*)(*(int*)((nint)current + 16));
            }
        }

        *(int*)((nint)node + 20) = (int)parent;
        if (parent == null)
        {
            *(int*)self = (int)node;
        }
        else
        {
            var parentKey = (uint)(*(int*)parent);
            if (key < parentKey || key == parentKey)
            {
                *(int*)((nint)parent + 12) = (int)node;
            }
            else
            {
                *(int*)((nint)parent + 16) = (int)node;
            }
        }

        return node;
    }

    /// <summary>
    /// Same teardown as RemoveAllNodes for the entry map: recycle the nodes, zero the count, free
    /// the block chain, clear the free list and reset the root to the sentinel.
    /// </summary>
    internal static unsafe void RemoveAllEntries(EntryMap* self)
    {
        var root = (uint)(*(int*)self);
        if ((int)root != *(int*)((nint)self + 20))
        {
            DestroyEntryTree(self, (EntryMap.CNode*)root);
        }

        *(int*)((nint)self + 4) = 0;
        var block = (CAtlPlex*)(*(int*)((nint)self + 12));
        if (block != null)
        {
            CAtlPlex* next;
            do
            {
                next = (CAtlPlex*)(*(int*)block);
                free(block);
                block = next;
            } while (next != null);
        }

        *(int*)((nint)self + 12) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)self = *(int*)((nint)self + 20);
    }

    /// <summary>
    /// Post-order recursion. Both child links are read before RecycleNode overwrites offset 28 with
    /// the free-list link, so visiting the node first would lose its left subtree. Recursion depth
    /// equals tree height, which for an unbalanced chain is the node count.
    /// </summary>
    internal static unsafe void DestroyNodeTree(ViewPortMap* self, ViewPortMap.CNode* pNode)
    {
        if ((int)pNode != *(int*)((nint)self + 20))
        {
            DestroyNodeTree(self, (ViewPortMap.CNode*)(*(int*)((nint)pNode + 28)));
            DestroyNodeTree(self, (ViewPortMap.CNode*)(*(int*)((nint)pNode + 32)));
            RecycleNode(self, pNode);
        }
    }

    /// <summary>
    /// Follows right links from pNode to the node whose right child is the sentinel, which is the
    /// largest node in pNode's subtree. It returns pNode itself when it has no right child, and
    /// null for null or sentinel input.
    /// </summary>
    internal static unsafe ViewPortMap.CNode* GetNextNode(ViewPortMap* self, ViewPortMap.CNode* pNode)
    {
        if (pNode != null)
        {
            var nil = (uint)(*(int*)((nint)self + 20));
            if ((int)pNode != (int)nil)
            {
                var current = pNode;
                while (true)
                {
                    var right = (uint)(*(int*)((nint)current + 32));
                    if (right == nil)
                    {
                        break;
                    }

                    current = (ViewPortMap.CNode*)right;
                }

                return current;
            }
        }

        return null;
    }

    /// <summary>
    /// Post-order teardown of an entry subtree, children first and then the node, stopping at the
    /// sentinel.
    /// </summary>
    internal static unsafe void DestroyEntryTree(EntryMap* self, EntryMap.CNode* pNode)
    {
        if ((int)pNode != *(int*)((nint)self + 20))
        {
            DestroyEntryTree(self, (EntryMap.CNode*)(*(int*)((nint)pNode + 12)));
            DestroyEntryTree(self, (EntryMap.CNode*)(*(int*)((nint)pNode + 16)));
            RecycleEntryMapNode(self, pNode);
        }
    }

    /// <summary>
    /// Returns the rightmost node of pNode's subtree via the right link at 16, or null for null or
    /// sentinel input.
    /// </summary>
    internal static unsafe EntryMap.CNode* GetNextEntry(EntryMap* self, EntryMap.CNode* pNode)
    {
        if (pNode != null)
        {
            var nil = (uint)(*(int*)((nint)self + 20));
            if ((int)pNode != (int)nil)
            {
                var current = pNode;
                while (true)
                {
                    var right = (uint)(*(int*)((nint)current + 16));
                    if (right == nil)
                    {
                        break;
                    }

                    current = (EntryMap.CNode*)right;
                }

                return current;
            }
        }

        return null;
    }

    internal static unsafe void ReleasePair(ViewPortMap.CPair* self)
    {
    }

    /// <summary>
    /// Pushes the node onto the free list: its left-child field at 28 becomes the next link, the
    /// head at offset 8 becomes this node, and the count at 4 drops by one. A null node goes to
    /// ThrowHResult(E_FAIL) before any field is touched.
    /// </summary>
    internal static unsafe void RecycleNode(ViewPortMap* self, ViewPortMap.CNode* pNode)
    {
        if (pNode == null)
        {
            ThrowHResult(E_FAIL);
        }

        *(int*)((nint)pNode + 28) = *(int*)((nint)self + 8);
        *(int*)((nint)self + 8) = (int)pNode;
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + -1;
    }

    /// <summary>
    /// Registers AtExitCleanup to run at exit through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m(&AtExitCleanup);
    }

    /// <summary>
    /// Pushes the node onto the free list at offset 44, using the node's field at 12 as the link,
    /// and decrements the count at 4. If the count falls below the threshold at 28 and the field at
    /// 32 is zero, the table is resized to PickBinCount's choice. Because that threshold is forced
    /// to 0 when under 17, small tables never shrink here.
    /// </summary>
    internal static unsafe void RecycleHashNode(HashTable3* self, HashTable3.CNode* pNode)
    {
        if (pNode == null)
        {
            ThrowHResult(E_FAIL);
        }

        *(int*)((nint)pNode + 12) = *(int*)((nint)self + 44);
        *(int*)((nint)self + 44) = (int)pNode;
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + -1;
        var count = (uint)(*(int*)((nint)self + 4));
        if (count < (uint)(*(int*)((nint)self + 28)))
        {
            if (*(int*)((nint)self + 32) == 0)
            {
                SetHashTable3Size(self, PickBinCount(self, count));
            }
        }

        // Once the last node is recycled, every node block is released and the free list is reset,
        // including the node pushed just above.
        if (*(int*)((nint)self + 4) == 0)
        {
            FreeHashNodeBlocks(self);
        }
    }

    /// <summary>
    /// The free-list head at 44 is cleared first, because the nodes it links become invalid once
    /// the block chain at 40 is freed. Each block's first field points to the next block.
    /// </summary>
    internal static unsafe void FreeHashNodeBlocks(HashTable3* self)
    {
        *(int*)((nint)self + 44) = 0;
        var blocks = (uint)(*(int*)((nint)self + 40));
        if (blocks != 0)
        {
            var block = (CAtlPlex*)blocks;
            CAtlPlex* next;
            do
            {
                next = (CAtlPlex*)(*(int*)block);
                free(block);
                block = next;
            } while (next != null);

            *(int*)((nint)self + 40) = 0;
        }
    }

    /// <summary>
    /// Derives two thresholds from the bin count at 8. The float at 20 times the bins is stored at
    /// 24. The float at 16 times the bins is stored at 28, but set to 0 when it is under 17. For
    /// example, 64 bins with factors 0.75 and 0.25 give 48 and 16, then 0. With 256 bins they give
    /// 192 and 64.
    /// </summary>
    internal static unsafe void ComputeHashBucketCount(HashTable3* self)
    {
        var bins = (float)(uint)(*(int*)((nint)self + 8));
        *(uint*)((nint)self + 24) = (uint)((double)(*(float*)((nint)self + 20)) * (double)bins);
        var lowThreshold = (uint)((double)(*(float*)((nint)self + 16)) * (double)bins);
        *(int*)((nint)self + 28) = (int)lowThreshold;
        var target = (nint)self + 28;
        int value;
        // A value of 17 or more is kept, and anything smaller is replaced by 0, which turns off
        // shrinking in RecycleHashNode.
        if (lowThreshold >= 17u)
        {
            value = *(int*)((nint)self + 28);
        }
        else
        {
            value = 0;
        }

        *(int*)target = value;
    }
}
