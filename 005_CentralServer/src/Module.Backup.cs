// The backup records through the Module holder: a backup file is 48 bytes with its texts at 0 and
// 4; a backup result holds its files as an array at 24.
using CentralServer;
using NativeLists;

internal static partial class Module
{
    private const int E_OUTOFMEMORY = -2147024882;

    internal static unsafe CAutoBackupConfigurationData* CopyAutoBackupConfiguration(CAutoBackupConfigurationData* target, CAutoBackupConfigurationData* source)
    {
        return Module1.CopyAutoBackupConfiguration(target, source);
    }

    internal static unsafe void DestroyBackupFileData(CBackupFileData* file)
    {
        Module1.DestructBackupFile(file);
    }

    internal static unsafe void DestroyBackupResultData(CBackupResultData* result)
    {
        Module1.DestructBackupResult(result);
    }

    /// <summary>Assigns one backup file record to another: texts shared, values copied.</summary>
    internal static unsafe CBackupFileData* CopyBackupFileData(CBackupFileData* target, CBackupFileData* source)
    {
        if (target != source)
        {
            Module1.AssignStringRef((StringRef*)&target->Path, (StringRef*)&source->Path);
            Module1.AssignStringRef((StringRef*)&target->NameInArchive, (StringRef*)&source->NameInArchive);
            target->Group = source->Group;
            target->Type = source->Type;
            target->Size = source->Size;
            target->Error = source->Error;
            target->Crc32 = source->Crc32;
            target->WriteTime = source->WriteTime;
            target->Version = source->Version;
        }
        return target;
    }

    internal static unsafe void RemoveBackupFiles(CBackupResultData.CFiles* files, uint iElement, int nCount)
    {
        Module1.SetBackupFileCount((ArrayHeader*)files, iElement, nCount);
    }

    /// <summary>Appends a copy of the file record at the end of the array.</summary>
    internal static unsafe void AddBackupFile(CBackupResultData.CFiles* files, CBackupFileData* file)
    {
        uint index = (uint)files->Size;
        if (!Module1.SetBackupFileCount((ArrayHeader*)files, index + 1u, -1))
        {
            Module1.AtlThrow(E_OUTOFMEMORY);
        }
        CopyBackupFileData((CBackupFileData*)((byte*)files->First + index * 48u), file);
    }
}
