using System;
using System.Security.Permissions;
using VMS.Shared;

namespace ViewPortRendering
{
    /// <summary>Encapsulates a snapshot object.</summary>
    public class ViewPortSnapshot : IDisposable
    {
        #region Public Methods
        /// <summary>
        /// Gets or sets a custom user data attached to the object (cell tag)
        /// </summary>
        public object Tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        private object m_tag;

        /// <summary>
        /// Does nothing.
        /// </summary>
        public void Prepare()
        {
        }

        #endregion

        #region Public Implementations (System.IDisposable)

        /// <summary>See System.IDisposable.Disposable().</summary>
        /// <seealso cref="IDisposable.Dispose"/>
        public void Dispose()
        {
            try
            {
                // GC.SuppressFinalize runs only if Dispose(true) returns without throwing.
                Dispose(true);
                GC.SuppressFinalize(this);
            }
            finally
            {
            }
        }

        /// <summary>Destroyes the unmanaged objects pointed by the internal references.</summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // This is inside finally, so it is reached even if the try block throws. The
                    // handle field is never assigned, so this call throws a
                    // NullReferenceException.
                    m_pShapshotRender.Dispose();
                }
            }
        }

        #endregion

        #region Constructors

        private readonly SnapshotRenderHandle m_pShapshotRender;

        #endregion
    }
}
