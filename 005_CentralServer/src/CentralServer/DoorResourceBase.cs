/*
 * Adds resource fields over the door record. Title is the string pointer at offset 16 and changes
 * only through CSObjectRecord.SetTitle, FolderId is the int at 20, and ResourceVersion at 4 is
 * read-only.
 */
namespace CentralServer
{
    public abstract class DoorResourceBase : DoorObjectBase, IResource
    {
        protected DoorResourceBase(OBJECT_TYPE ObjectType)
            : base(ObjectType)
        {
        }

        public virtual unsafe string Title
        {
            get => new string(*(char**)((nint)m_pData + 16));
            set => global::CentralServer.CSObjectRecord.SetTitle(m_pData, value);
        }
        public virtual unsafe int FolderId
        {
            get => *(int*)((nint)m_pData + 20);
            set => *(int*)((nint)m_pData + 20) = value;
        }
        public virtual unsafe int ResourceVersion => *(int*)((nint)m_pData + 4);
        /// <summary>
        /// This is get-only, so it stays at its default unless overridden, as DoorConfig does.
        /// </summary>
        public virtual ResourceType Type { get; }
        public virtual unsafe void AccessToData(IResourceDataAccessor DataAccessor) => DataAccessor.SetDataPtr((CResourceData*)m_pData);
    }
}
