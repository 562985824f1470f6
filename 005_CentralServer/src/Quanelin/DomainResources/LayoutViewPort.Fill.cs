namespace Quanelin.DomainResources
{
    public unsafe partial class LayoutViewPort
    {
        /// <summary>
        /// Reverse of the native constructor: object, lock state, rectangle (origin plus width and
        /// height) and the domain parameters into the record's int-to-text tree.
        /// </summary>
        internal void Fill(CentralServer.CLayoutViewPortData* Data)
        {
            Data->m_ObjectId = _objectId;
            Data->m_IsLocked = _isLocked ? 1 : 0;
            Data->m_dbX = _rect.X;
            Data->m_dbY = _rect.Y;
            Data->m_dbWidth = _rect.Width;
            Data->m_dbHeigth = _rect.Height;
            foreach (var parameter in _parameters)
            {
                Data->_DomainParams.SetAt(parameter.Key, parameter.Value);
            }
        }
    }
}
