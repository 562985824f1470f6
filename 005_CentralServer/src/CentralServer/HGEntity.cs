namespace CentralServer
{
    /// <summary>
    /// Base of the entities that read their values from a native record (Verb).
    /// </summary>
    public abstract class HGEntity
    {
        protected unsafe void* m_pData;
    }
}
