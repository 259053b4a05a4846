namespace SELVONOR
{
    using System;
    using System.Windows.Forms;

    public unsafe partial class GUIDlgSelfCert : Form
    {
        // WIP (issue 5)
        private void DoErstellen() { }
        private void GUIDlgSelfCert_Shown(object sender, EventArgs e) { }
        private void GUIDlgSelfCert_Activated(object sender, EventArgs e) { }
        private void btnAdminCall_Click(object sender, EventArgs e) { }
        private void edtZertifikatsinhaber_TextChanged(object sender, EventArgs e) { }
        private void linkAndroidShop_Click(object sender, EventArgs e) { }
        private void linkHomepage_Click(object sender, EventArgs e) { }
        private void tbbtnChkUpdate_Click(object sender, EventArgs e) { }
    }
}
