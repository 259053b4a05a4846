using System;
using System.Windows.Forms;

namespace SELVONOR
{
	public partial class GUIDlgCredLogon : Form
	{
		// the core's application messages: none come here without the core
		private bool OnMsgApp(Message m)
		{
			return false;
		}

		// starts the update thread, then watches the logon: when it ends the thread stops and the screen closes
		private void tmrStartUp_Tick(object sender, EventArgs e)
		{
			bool flag = !this.backgroundWorker.IsBusy && !this.m_bNotifyCloseThread;
			if (flag)
			{
				this.backgroundWorker.RunWorkerAsync();
			}
			bool flag2 = this.m_bESCPress || this.m_bShutdown || this.m_bSecureID || this.m_bCloseWindow;
			if (flag2)
			{
				this.m_bNotifyCloseThread = true;
			}
			bool flag3 = this.m_bNotifyCloseThread && !this.backgroundWorker.IsBusy;
			if (flag3)
			{
				this.tmrStartUp.Enabled = false;
				base.Close();
			}
		}

		private void btnSecureID_Click(object sender, EventArgs e)
		{
			this.btnSecureID.Enabled = false;
			this.m_bSecureID = true;
			LSAPI.Sleep(50u);
		}

		// the keys (F10, ESC) go to the form, not to a button
		private void GUIDlgCredLogon_Activated(object sender, EventArgs e)
		{
			base.ActiveControl = null;
		}

		private void GUIDlgCredLogon_FormClosing(object sender, FormClosingEventArgs e)
		{
			// the user closing the window (Alt+F4) is the ESC key: it cancels the logon, where ESC may
			if (e.CloseReason == CloseReason.UserClosing && !this.m_bNotifyCloseThread)
			{
				e.Cancel = !this.m_bAllowESCKey;
				this.m_bESCPress = this.m_bAllowESCKey;
				if (e.Cancel)
					return;
			}
			this.tmrStartUp.Enabled = false;
			this.tmrScrSaver.Enabled = false;
			this.m_bNotifyCloseThread = true;
			while (this.backgroundWorker.IsBusy)
			{
				Application.DoEvents();
				LSAPI.Sleep(10u);
			}
		}

		private unsafe void DoCertificateMgr()
		{
			this.m_bOnCertMgr = true;
			LSAPI.ShellExecute(this.m_pLSOwner, LSAPI.Text("certmgr.msc"), false);
		}

		private unsafe void ReleaseMembers()
		{
			bool flag = this.m_plblInfo != null;
			if (flag)
			{
				LSAPI.FreeMem(this.m_plblInfo);
			}
			this.m_plblInfo = null;
			bool flag2 = this.m_plblStart != null;
			if (flag2)
			{
				LSAPI.FreeMem(this.m_plblStart);
			}
			this.m_plblStart = null;
			bool flag3 = this.m_pCurReader != null;
			if (flag3)
			{
				LSAPI.FreeMem(this.m_pCurReader);
			}
			this.m_pCurReader = null;
			bool flag4 = this.m_pLSScard != null;
			if (flag4)
			{
				LSAPI.FreeMem(this.m_pLSScard);
			}
			this.m_pLSScard = null;
			bool flag5 = this.m_pProductID != null;
			if (flag5)
			{
				LSAPI.FreeMem(this.m_pProductID);
			}
			this.m_pProductID = null;
			bool flag6 = this.m_pUsrNam != null;
			if (flag6)
			{
				LSAPI.FreeMem(this.m_pUsrNam);
			}
			this.m_pUsrNam = null;
			bool flag7 = this.m_pLSOwner != null;
			if (flag7)
			{
				LSAPI.LSOwner_Release(this.m_pLSOwner);
			}
			this.m_pLSOwner = null;
			bool flag8 = this.m_pLSUserConfig != null;
			if (flag8)
			{
				LSAPI.delete(this.m_pLSUserConfig, 728);
			}
			this.m_pLSUserConfig = null;
			bool flag9 = this.m_pLSSkin != null;
			if (flag9)
			{
				LSAPI.delete(this.m_pLSSkin, 200);
			}
			this.m_pLSSkin = null;
			bool flag10 = this.components != null;
			if (flag10)
			{
				this.components.Dispose();
			}
		}
	}
}
