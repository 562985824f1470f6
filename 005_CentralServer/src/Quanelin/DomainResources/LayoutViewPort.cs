/*
 * Holds one viewport of a layout: the object shown, its rectangle, a lock flag, and integer-keyed
 * string parameters read from a native node list.
 */
using System.Collections.Generic;
using System.Windows;

namespace Quanelin.DomainResources
{
    public unsafe partial class LayoutViewPort
    {
        int _objectId;
        Rect _rect;
        bool _isLocked;
        Dictionary<int, string> _parameters;

        internal LayoutViewPort(CentralServer.CLayoutViewPortData* Data)
        {
            _objectId = Data->m_ObjectId;
            _isLocked = Data->m_IsLocked != 0;
            // System.Windows.Rect throws ArgumentException if the width or height is negative.
            Rect rect = new Rect(Data->m_dbX, Data->m_dbY, Data->m_dbWidth, Data->m_dbHeigth);
            _rect = rect;
            _parameters = new Dictionary<int, string>();
            NativeLists.NodeList* pParams = &(Data->_DomainParams);
            // Walks the node list from Begin until Next returns null; Dictionary.Add throws if a
            // key appears twice.
            for (__POSITION* pPos = pParams->Begin();
                 pPos != null; pPos = pParams->Next((NativeLists.NodeList.CNode*)pPos))
            {
                NativeLists.NodeList.CNode* p = (NativeLists.NodeList.CNode*)pPos;
                string value = new string(p->m_V);
                _parameters.Add(p->m_K, value);
            }
        }

        /// <summary>
        /// A viewport made here has an empty parameter map, object id 0 and a zero rectangle.
        /// </summary>
        public LayoutViewPort()
        {
            _parameters = new Dictionary<int, string>();
        }

        public int ObjectId { get => _objectId; set => _objectId = value; }
        public Rect Rect { get => _rect; set => _rect = value; }
        public bool IsLocked { get => _isLocked; set => _isLocked = value; }

        public override string ToString()
        {
            return string.Format("{{ ObjectId {0}, Rect {1}, IsLocked {2} }}", ObjectId, Rect, IsLocked);
        }
    }
}
