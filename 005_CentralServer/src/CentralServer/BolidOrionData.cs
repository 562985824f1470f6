/*
 * Copies a native Orion parameter pair into managed fields and can write it back in the same
 * layout.
 */
namespace CentralServer
{
    public class BolidOrionData
    {
        private int _Code;
        private int _ParameterId;
        public int Code
        {
            get => _Code;
            set => _Code = value;
        }
        public int ParameterId
        {
            get => _ParameterId;
            set => _ParameterId = value;
        }
        internal unsafe BolidOrionData(COrionParameters* Data)
        {
            _ParameterId = *(int*)((nint)Data + 4);
            _Code = *(int*)Data;
        }
        public BolidOrionData()
        { }
        /// <summary>
        /// Writes Code at offset 0 and ParameterId at offset 4 of the caller's buffer, the same
        /// layout the constructor reads, and returns that same pointer.
        /// </summary>
        internal unsafe COrionParameters* GetData(COrionParameters* pdwData)
        {
            *(int*)pdwData = _Code;
            *(int*)((nint)pdwData + 4) = _ParameterId;
            return pdwData;
        }
    }
}
