using System;
using System.Windows.Forms;

namespace SELVONOR
{
    public partial class GUIDlgRegistry : System.Windows.Forms.Form
    {
        // WIP (issue 4)
        private void btnCancel_Click(object sender, EventArgs e) { Close(); }
        private void btnReg_Click(object sender, EventArgs e) { }
        private void GUIDlgRegistry_Activated(object sender, EventArgs e) { }
        private void GUIDlgRegistry_FormClosing(object sender, FormClosingEventArgs e) { }
        private void linkHomepage_Click(object sender, EventArgs e) { }
    }
}
