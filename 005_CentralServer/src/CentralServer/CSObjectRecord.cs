using System;

namespace CentralServer
{
    /// <summary>
    /// What every configuration object shares over the native record it wraps: the record of a
    /// resource starts with the resource part, whose title is the string at offset 16.
    /// </summary>
    internal static class CSObjectRecord
    {
        /// <summary>
        /// The parent of a resource in the tree is its folder; other objects have none (0).
        /// </summary>
        internal static int GetParentResourceId(ICSObject obj)
        {
            IResource resource = obj as IResource;
            return resource != null ? resource.FolderId : 0;
        }

        /// <summary>
        /// The byte form of a record is written by the server's native serializer, which this
        /// library does not hold.
        /// </summary>
        internal static byte[] SerializeToByteArray(ICSObject obj)
        {
            throw new NotSupportedException("The native serializer of " + obj.ObjectType + " records is not part of this library.");
        }

        /// <summary>
        /// Replaces the title string of the resource part at the start of pData.
        /// </summary>
        internal static unsafe void SetTitle(void* pData, string title)
        {
            SetString((byte*)pData + 16, title);
        }

        /// <summary>
        /// Replaces the text of the native string that pString points to.
        /// </summary>
        internal static unsafe void SetString(void* pString, string value)
        {
            fixed (char* psz = value)
            {
                Module1.SetStringValue((NativeLists.StringRef*)pString, psz, value == null ? 0 : value.Length);
            }
        }
    }
}
