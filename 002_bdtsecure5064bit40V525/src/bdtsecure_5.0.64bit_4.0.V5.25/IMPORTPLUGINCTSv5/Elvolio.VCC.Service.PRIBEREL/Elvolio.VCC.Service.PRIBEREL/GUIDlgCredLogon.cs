using System;
using System.Windows.Forms;

namespace SELVONOR
{
	public partial class GUIDlgCredLogon : Form
	{
		// WIP (issue 7)
		private bool OnMsgApp(Message m) => false;
		private void tmrStartUp_Tick(object sender, EventArgs e) { }
		private void btnSecureID_Click(object sender, EventArgs e) { }
		private void GUIDlgCredLogon_Activated(object sender, EventArgs e) { }
		private void GUIDlgCredLogon_FormClosing(object sender, FormClosingEventArgs e) { }
		private void DoCertificateMgr() { }
		private void ruw() { }
	}
}
