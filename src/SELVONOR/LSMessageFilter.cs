/*
 * Keeps a counted reference to a native owner for as long as it lives, and, installed as a Windows
 * Forms message filter, consumes message 2035 and has the dialog show itself normally.
 */
using System;
using System.Windows.Forms;

namespace SELVONOR {
    public class LSMessageFilter : IMessageFilter, IDisposable {
        private GUIDlgCryptProp FOwner;
        private unsafe TLSOwner* m_pLSOwner;

        /// <summary>
        /// Adds a reference only for a non-null owner, so the later release stays balanced.
        /// </summary>
        public unsafe LSMessageFilter(TLSOwner* pLSOwner, GUIDlgCryptProp aOwner) {
            this.m_pLSOwner = pLSOwner;
            if (this.m_pLSOwner != null) {
                LSAPI.LSOwner_AddRef(this.m_pLSOwner);
            }
            this.FOwner = aOwner;
        }

        private unsafe void ReleaseOwner() {
            if (this.m_pLSOwner != null) {
                LSAPI.LSOwner_Release(this.m_pLSOwner);
            }
            // Clearing the pointer makes a repeated Dispose skip the release.
            this.m_pLSOwner = null;
        }

        public virtual bool PreFilterMessage(ref Message m) {
            bool bHandled = false;
            if (m.Msg == 2035) {
                // Returning true stops the message from being dispatched further.
                bHandled = true;
                this.FOwner.DoShowNormal();
            }
            return bHandled;
        }

        protected virtual void Dispose(bool disposing) {
            // Only an explicit Dispose releases the native reference.
            if (disposing) {
                this.ReleaseOwner();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
