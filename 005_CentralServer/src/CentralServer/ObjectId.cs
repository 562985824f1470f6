using System;

namespace CentralServer
{
    /// <summary>
    /// Pairs an object type with its numeric id; a default instance has id 0 and the zero type
    /// value.
    /// </summary>
    public struct ObjectId
    {
        private CSObjectTypes _Type;
        private Int32 _Id;

        public CSObjectTypes Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Initializes object id struct with type and identifier.
        /// </summary>
        /// <param name="type">Object type.</param>
        /// <param name="id">Object id.</param>
        public ObjectId(CSObjectTypes type, Int32 id)
        {
            _Type = type;
            _Id = id;
        }
    }
}
