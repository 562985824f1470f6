/*
 * Owns a native POS parser pointer. NativePosParserHandle destructs and deletes the parser it
 * holds on Release, Attach or Dispose, and PosDataParser disposes that handle when it is disposed.
 */
using System;

namespace VMS.Shared
{
    public class NativePosParserHandle : IDisposable
    {
        private unsafe CPosDataParser* m_pValue;

        public unsafe NativePosParserHandle()
        {
            m_pValue = null;
        }

        /// <summary>
        /// Attach releases any parser already held first, so attaching the pointer already held
        /// would destroy it before storing it.
        /// </summary>
        public unsafe void Attach(CPosDataParser* pValue)
        {
            Release();
            m_pValue = pValue;
        }

        public unsafe void Release()
        {
            CPosDataParser* pValue = m_pValue;
            if (pValue != null)
            {
                // The destructor runs before the memory is deleted, and the field is then nulled
                // so a repeated Release does nothing.
                Module1.DestructPosDataParser(pValue);
                Module1.delete((void*)pValue, 32u);
                m_pValue = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace CentralServer
{
    public class PosDataParser : IDisposable
    {
        private readonly VMS.Shared.NativePosParserHandle m_apPosDataParser;

        public void Reset()
        {
        }

        public void Finish()
        {
        }

        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ((IDisposable)m_apPosDataParser).Dispose();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
