/*
 * Wraps a smart-card token behind IARMToken, holding native pointers to a token object and a
 * sender alongside cached PIN, reader, keyset name and public key strings. Selecting a sign key
 * pair records only the keyset name, and the other shown members act as no-ops or return a
 * constant. Disposal follows the standard pattern and releases both native objects.
 */
using System;
using System.Runtime.InteropServices;
using ARM_BL;
using CAPIToken.SCardAPI;
using libapdu;

namespace CAPIToken
{
    public partial class CCAPIToken : IARMToken, IDisposable
    {
        /// <summary>
        /// Raw native pointers owned by this instance; they are released and set back to null only
        /// in DeleteNativeObjects.
        /// </summary>
        private unsafe IToken* m_pSCard;
        private unsafe CSCardSender* m_pSender;
        private UInt16 m_selectedApplet;
        private string m_strPin;
        private string m_strReader;
        private string m_strKeysetName;
        private string m_strPublicKey;

        // *****************************************************************************

        public virtual void Logout()
        {
        }

        // *****************************************************************************

        public virtual void SelectSignKeyPair(TokenCertInfo keysetInfo)
        {
            // Only the keyset name is kept from keysetInfo.
            m_strKeysetName = keysetInfo.KeysetName;
        }

        // *****************************************************************************

        public virtual void DeleteRequestData(string strKeysetName)
        {
        }

        // *****************************************************************************

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool KeysetIsPresent(string strKeysetName)
        {
            // Reports false for any name, including null.
            return false;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Passing false frees nothing here, so the native objects are released only through
            // the public Dispose.
            if (disposing)
            {
                DeleteNativeObjects();
            }
        }

        /// <summary>
        /// Deletes the native token and sender, as C++ delete does, and clears both, so a second
        /// call frees nothing twice.
        /// </summary>
        private unsafe void DeleteNativeObjects()
        {
            if (m_pSCard != null)
            {
                Module1.delete(m_pSCard);
                m_pSCard = null;
            }
            if (m_pSender != null)
            {
                Module1.delete(m_pSender);
                m_pSender = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Cleanup has already run, so finalization is suppressed to keep it from running
            // again.
            GC.SuppressFinalize(this);
        }
    }
}
