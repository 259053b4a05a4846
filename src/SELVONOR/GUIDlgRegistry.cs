/*
 * Runs the registration dialog. On first activation it fills every caption with language texts
 * from LSAPI. On Register it passes the typed name and key to XLS_RegisterKey, then either closes
 * with OK or shows the wrong-key text and keeps the dialog open. Cancel closes without
 * registering, and each close calls LSFinalize.
 */
using System;
using System.Windows.Forms;

namespace SELVONOR
{
    public partial class GUIDlgRegistry : System.Windows.Forms.Form
    {
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Später registrieren: nicht registriert
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private unsafe void btnReg_Click(object sender, EventArgs e)
        {
            // Name and key go to the native call as ANSI copies in unmanaged memory, which are
            // freed as soon as XLS_RegisterKey returns.
            sbyte* p_Name = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(edtName.Text);
            sbyte* p_Key = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(edtKey.Text);
            bool bRegOK = LSAPI.XLS_RegisterKey(m_pLSOwner, m_pProductID, p_Name, p_Key);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p_Name);
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p_Key);
            if (bRegOK)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Schlüssel abgelehnt: Dialog bleibt offen
                reText.Text = new string(LSAPI.XLS_REG_KEY_WRONG(m_pLSOwner, null));
                edtKey.Focus();
            }
        }
        private unsafe void GUIDlgRegistry_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the window regains focus, so the empty text box limits the
            // language setup to the first activation. After a rejected key, reText holds the
            // error, so later activations do not overwrite it.
            if (reText.TextLength == 0)
            {
                // Texte der Sprache setzen
                Text = lblTitle.Text = new string(LSAPI.XLS_REG_TITLE(m_pLSOwner, null));
                btnInfo.Text = new string(LSAPI.XLS_REG_INFO(m_pLSOwner, null));
                linkHomepage.Text = new string(LSAPI.XLS_PROGRAM_HOMEPAGE_URL(m_pLSOwner, null));
                reText.Text = new string(LSAPI.XLS_REG_TEXT(m_pLSOwner, null));
                btnOnlineReg.Text = new string(LSAPI.XLS_REG_ONLINE(m_pLSOwner, null));
                lblRegName.Text = new string(LSAPI.XLS_REG_NAME(m_pLSOwner, null));
                lblRegKey.Text = new string(LSAPI.XLS_REG_KEY(m_pLSOwner, null));
                btnCancel.Text = new string(LSAPI.XLS_REG_LATER(m_pLSOwner, null));
                btnSupport.Text = new string(LSAPI.XLS_REG_SUPPORT(m_pLSOwner, null));
                btnShop.Text = new string(LSAPI.XLS_REG_SHOP(m_pLSOwner, null));
                btnReg.Text = new string(LSAPI.XLS_REG_NOW(m_pLSOwner, null));
                // Runs the name field's change handler once after the texts are set, as if the
                // name had been typed.
                edtName_TextChanged(sender, e);
            }
        }
        /// <summary>
        /// Runs for both Cancel and a successful registration, since both end in Close.
        /// </summary>
        private void GUIDlgRegistry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Vom Host übergebene Zeiger freigeben
            LSFinalize();
        }
        private unsafe void linkHomepage_Click(object sender, EventArgs e)
        {
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_PROGRAM_HOMEPAGE_URL(m_pLSOwner, null), false);
        }
    }
}
