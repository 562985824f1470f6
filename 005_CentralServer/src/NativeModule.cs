// Helpers of the native client library that the wrappers call through the NativeModule holder.
// The ConnectionImpl* functions and DestroyConnectionImpl, the server connection's, are in
// NativeModule.Connection.cs.
using NativeLists;

internal static partial class NativeModule
{
    internal static unsafe void Delete(void* p, uint size)
    {
        Module1.delete(p, size);
    }

    /// <summary>
    /// Runs the dispose callbacks a client manager keeps: nothing creates a manager or
    /// registers a callback with one, so there are none to run.
    /// </summary>
    internal static unsafe void CallOnDisposeList(NativeManager* manager)
    {
    }

    /// <summary>Empties a password text; the caller zeroes its length word.</summary>
    internal static unsafe void ReleaseElement(ElementHandle* password)
    {
        Module1.ReleaseElement(password);
    }

    /// <summary>
    /// Copies a resource-folder relation: the numbers after the first word (id, version and the
    /// ids the relation joins); the record holds no text.
    /// </summary>
    internal static unsafe void CopyResourceFolderRelationData(CentralServer.CResourceFolderRelationData* target, CentralServer.CResourceFolderRelationData* source)
    {
        if (target != source)
        {
            for (int offset = 4; offset < 24; offset += 4)
            {
                *(int*)((byte*)target + offset) = *(int*)((byte*)source + offset);
            }
        }
    }
}

internal static class CommonData
{
    /// <summary>Empties a password's text; the caller zeroes its length.</summary>
    internal static unsafe void ResetSecureString(CentralServer.CPassword* password)
    {
        Module1.ResetPasswordString((ElementHandle*)password);
    }

    /// <summary>
    /// Sets a password's text; its state word becomes 1, the plain-text form (2 marks a password
    /// the server has encrypted, as User.IsPlainTextPassword and IsEncryptedPassword read it).
    /// </summary>
    internal static unsafe void SetSecureString(CentralServer.CPassword* password, string value)
    {
        CentralServer.CSObjectRecord.SetString(password, value);
        password->m_nPasswordFlag = 1;
    }
}
