using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


namespace CentralServer
{

   public class RecordingStorageDirectory : VMS.Shared.RecordingStorageDirectoryNativeBase
   {
      public unsafe RecordingStorageDirectory()
      {
         // If the native call throws, succeeded stays false and the finally block calls
         // Dispose(true) on this half-built object before the exception leaves the constructor.
         bool succeeded = false;
         try
         {
            Module1.InitRecordingStorageDirectory(m_pData);
            succeeded = true;
         }
         finally
         {
            if (!succeeded)
               this.Dispose(true);
         }
      }

      /// <summary>
      /// Builds a wrapper that copies one native directory entry into this object's own m_pData, so
      /// it keeps no pointer to the source struct.
      /// </summary>
      internal unsafe RecordingStorageDirectory(CStorageDirectoryData* Data)
      {
         bool succeeded = false;
         try
         {
            Module1.CopyRecordingStorageDirectory(m_pData, Data);
            succeeded = true;
         }
         finally
         {
            if (!succeeded)
               this.Dispose(true);
         }
      }

      public unsafe int QuotaSpace
      {
         get
         {
            // The quota is an int stored 4 bytes into the native struct; reads and writes go
            // straight to that memory.
            return *(int*)((IntPtr)m_pData + 4);
         }
         set
         {
            *(int*)((IntPtr)m_pData + 4) = value;
         }
      }

      public unsafe int StorageId
      {
         get
         {
            return *(int*)((IntPtr)m_pData + 20);
         }
         set
         {
            *(int*)((IntPtr)m_pData + 20) = value;
         }
      }

      public unsafe string Path
      {
         get
         {
            // The path pointer is the struct's first field; new string(char*) reads up to the
            // terminating null and gives an empty string for a null pointer.
            return new string(*(char**)m_pData);
         }
      }

      public unsafe string UserName
      {
         get
         {
            return new string(*(char**)((IntPtr)m_pData + 8));
         }
      }

      public unsafe bool IsPasswordSet
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            // Only a positive value counts as set, so zero and negative values both read as false.
            return *(int*)((IntPtr)m_pData + 16) > 0;
         }
      }

      public unsafe void ResetPassword()
      {
         // Clears the password held at offset 12 in place; IsPasswordSet reads the separate int at
         // offset 16.
         Module1.ClearPassword((CPassword*)((IntPtr)m_pData + 12));
      }
   }

   // Class that expose hard disks recordings configuration on the central server.
   public class RecordingStorageConfig : VMS.Shared.RecordingStorageConfigNativeBase
   {
      /// <summary>
      /// Holds a managed wrapper for each directory copied in the constructor; the list is returned
      /// by reference, so callers can add or remove entries.
      /// </summary>
      private List<RecordingStorageDirectory> _directories;

      public unsafe RecordingStorageConfig(CStorageConfigData* Data)
      {
         bool succeeded = false;
         try
         {
            _directories = new List<RecordingStorageDirectory>();
            Module1.CopyRecordingStorageConfig(m_pData, Data);
            ATL.StorageDirectoryArray* storageData = (ATL.StorageDirectoryArray*)((IntPtr)Data + 32);
            // The loop bound is the count field 4 bytes into the array struct at offset 32;
            // reaching that count in the guard below calls AtlThrow instead of reading past the
            // end.
            for (uint i = 0; i < ((*(uint*)((IntPtr)Data + 36))); i++)
            {
               if ((i >= (*(uint*)((IntPtr)storageData + 4))))
               {
                  Module1.AtlThrow(unchecked((int)0x80070057));
                  break;
               }
               // Elements are 24 bytes apart from the array's data pointer, so i = 2 reads the
               // entry 48 bytes past its start.
               RecordingStorageDirectory directory = new RecordingStorageDirectory((CStorageDirectoryData*)(*(byte**)storageData + i * 24));
               _directories.Add(directory);
            }
            // After the wrappers hold their own copies, the directory array inside this object's
            // native copy is resized to zero entries, leaving _directories as the only holder.
            Module1.ResizeRecordingStorageDirectories((ATL.StorageDirectoryArray*)((IntPtr)m_pData + 32), 0u, -1);
            succeeded = true;
         }
         finally
         {
            if (!succeeded)
               this.Dispose(true);
         }
      }

      public unsafe RecordingStorageConfig()
      {
         bool succeeded = false;
         try
         {
            // Makes no Module1 copy call, so the directory list starts empty.
            _directories = new List<RecordingStorageDirectory>();
            succeeded = true;
         }
         finally
         {
            if (!succeeded)
               this.Dispose(true);
         }
      }

      // Gets directories where recordings can be saved.
      public List<RecordingStorageDirectory> Directories
      {
         get
         {
            return _directories;
         }
      }

      // Gets/Sets maximal duration to keep recordings.
      // Recordings should be eraser if there are older.
      public unsafe TimeSpan MaximalDuration
      {
         get
         {
            // Stored as a double count of days, so 36 hours is written as 1.5 and read back as 1.5
            // days.
            return TimeSpan.FromDays(*(double*)m_pData );
         }
         set
         {
            *(double*)m_pData = value.TotalDays;
         }
      }

      // Enable/disable the eraser:
      // The eraser will delete all recordings available in the given time interval.
      // {IsEraserTimeIntervalAvailable, EraserTimeIntervalFromTime, EraserTimeIntervalToTime}
      public unsafe bool IsEraserTimeIntervalAvailable
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            // Only exactly 1 reads as true; any other stored value, even 2, reads as false, while
            // the setter always writes 1 or 0.
            return *(int*)((IntPtr)m_pData + 8) == 1;
         }
         [param: MarshalAs(UnmanagedType.U1)]
         set
         {
            *(int*)((IntPtr)m_pData + 8) = value ? 1 : 0;
         }
      }

      // Begin daytime to delete recordings
      public unsafe double EraserTimeIntervalFromTime
      {
         get
         {
            return *(double*)((IntPtr)m_pData + 16);
         }
         set
         {
            *(double*)((IntPtr)m_pData + 16) = value;
         }
      }

      // End daytime to delete recordings
      public unsafe double EraserTimeIntervalToTime
      {
         get
         {
            return *(double*)((IntPtr)m_pData + 24);
         }
         set
         {
            *(double*)((IntPtr)m_pData + 24) = value;
         }
      }

      // Timeout to activate the main storage.
      public unsafe int FallbackStorageActivationTimeout
      {
         get
         {
            // Read directly as an int at offset 48; no unit conversion or range check is applied.
            return *(int*)((IntPtr)m_pData + 48);
         }
         set
         {
            *(int*)((IntPtr)m_pData + 48) = value;
         }
      }
   }
}
