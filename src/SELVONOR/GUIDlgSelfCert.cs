/*
 * Builds a subject name from the dialog's fields, asks for a .cer target path and passes
 * everything to LSCreateSelfCert. When the dialog is shown, the country and key-size lists are
 * filled and defaults are chosen. The Create button is enabled only while the holder field has
 * text. Each activation decides which toolbar items are visible from the admin-access flag and the
 * owner state.
 */
namespace SELVONOR
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public unsafe partial class GUIDlgSelfCert : Form
    {
        // a value in the subject: the characters that separate names are escaped, and a leading '#' or space and a trailing space
        private static string DoEscape(string sValue)
        {
            // Each match gets a backslash before it, so "Smith, John" becomes "Smith\, John" and
            // "#1" becomes "\#1".
            return Regex.Replace(sValue, "^[ #]|[\\\\,+\"=;<>]| $", "\\$0");
        }

        private void DoErstellen()
        {
            // Parts are added in a fixed order and empty fields are skipped: holder "Max", town
            // "Bonn" and country "DE" give "CN=Max, L=Bonn, C=DE".
            string sSubject = "CN=" + DoEscape(this.edtZertifikatsinhaber.Text);
            if (this.edtDepartment.TextLength > 0)
            {
                sSubject += ", OU=" + DoEscape(this.edtDepartment.Text);
            }
            if (this.edtOrganisation.TextLength > 0)
            {
                sSubject += ", O=" + DoEscape(this.edtOrganisation.Text);
            }
            if (this.edtTown.TextLength > 0)
            {
                sSubject += ", L=" + DoEscape(this.edtTown.Text);
            }
            if (this.edtState.TextLength > 0)
            {
                sSubject += ", ST=" + DoEscape(this.edtState.Text);
            }
            if (this.cmbCountry.SelectedIndex >= 0)
            {
                // The country is not escaped because it can only be one of the two-letter codes
                // added to the drop-down list when the dialog is shown.
                sSubject += ", C=" + this.cmbCountry.Text;
            }
            if (this.edtEMailadresse.TextLength > 0)
            {
                sSubject += ", E=" + DoEscape(this.edtEMailadresse.Text);
            }
            global::LSAPI.StrSet(this.m_pSubject, sSubject);
            global::LSAPI.StrSet(this.m_pEmail, this.edtEMailadresse.Text);
            global::LSAPI.StrSet(this.m_pAlias, this.edtAlias.Text);
            // When parsing fails, TryParse writes 0, so an empty field, "abc" or a value above
            // 4294967295 is passed on as 0.
            uint.TryParse(this.edtSerialNumber.Text, out this.m_dwSerialNumber);
            uint.TryParse(this.edtValidDays.Text, out this.m_dwValidTime);
            // Indexes 0, 1 and 2 match 1024, 2048 and 4096 bits, the order in which the items are
            // added when the dialog is shown.
            this.m_dwRSAKeyIndex = (uint)this.cmbKeyStrong.SelectedIndex;

            this.saveFileDialog.DefaultExt = "cer";
            this.saveFileDialog.Filter = "*.cer|*.cer";
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The native copy of the path lives only for this call and is freed right after
                // it; if the dialog is cancelled, nothing is created.
                sbyte* pFileName = global::LSAPI.NewStr(this.saveFileDialog.FileName);
                global::LSAPI.LSCreateSelfCert(this.m_pLSOwner, this.m_pSubject, this.m_pEmail, this.m_pAlias, this.m_dwSerialNumber, this.m_dwRSAKeyIndex, this.m_dwValidTime, pFileName);
                global::LSAPI.FreeMem(pFileName);
            }
        }

        private void GUIDlgSelfCert_Shown(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Switching TopMost on and off briefly brings the dialog in front of other
                // windows.
                this.TopMost = true;
                global::LSAPI.Sleep(50u);
                this.TopMost = false;
            }
            // Several cultures can share one region, for example en-US and es-US, so Contains
            // keeps each code only once.
            foreach (CultureInfo culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
            {
                string sCountry = new RegionInfo(culture.Name).TwoLetterISORegionName;
                if (!this.cmbCountry.Items.Contains(sCountry))
                {
                    this.cmbCountry.Items.Add(sCountry);
                }
            }
            this.cmbCountry.SelectedItem = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            this.cmbKeyStrong.Items.AddRange(new object[] { "1024 Bit", "2048 Bit", "4096 Bit" });
            this.cmbKeyStrong.SelectedIndex = 1;
            // Runs the handler once so the Create button starts disabled while the holder field is
            // empty.
            this.edtZertifikatsinhaber_TextChanged(sender, e);
            this.edtZertifikatsinhaber.Focus();
            this.m_ClassInitReady = true;
        }

        private void GUIDlgSelfCert_Activated(object sender, EventArgs e)
        {
            // The update item needs a non-null owner, bEvaMode 0 and admin access, and its
            // separator follows its visibility.
            this.tbbtnRunAsAdmin.Visible = !this.m_bRegAccessAdm && global::LSAPI.LSCanRunAsAdmin(this.m_pLSOwner);
            this.tbbtnChkUpdate.Visible = this.m_pLSOwner != null && this.m_pLSOwner->bEvaMode == 0 && this.m_bRegAccessAdm;
            this.tbsepChkUpdate.Visible = this.tbbtnChkUpdate.Visible;
        }

        private void btnAdminCall_Click(object sender, EventArgs e)
        {
            // The dialog closes only when LSRunAsAdmin reports success.
            if (global::LSAPI.LSRunAsAdmin(this.m_pLSOwner, this.m_pProductID))
            {
                this.Close();
            }
        }

        private void edtZertifikatsinhaber_TextChanged(object sender, EventArgs e)
        {
            this.m_bZertifikatsinhaber = this.edtZertifikatsinhaber.TextLength > 0;
            this.btnCreate.Enabled = this.m_bZertifikatsinhaber;
        }

        private void linkAndroidShop_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_TXT_ANDROIDSHOPLINK(this.m_pLSOwner), false);
        }

        private void linkHomepage_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_PROGRAM_HOMEPAGE_URL(this.m_pLSOwner, null), false);
        }

        private void tbbtnChkUpdate_Click(object sender, EventArgs e)
        {
            // The item stays disabled while the check runs.
            this.tbbtnChkUpdate.Enabled = false;
            global::LSAPI.LSCheckForUpdate(this.m_pLSOwner, this.m_pProductID);
            this.tbbtnChkUpdate.Enabled = true;
        }
    }
}
