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
			// The completed handler sets m_bNotifyCloseThread, so a worker that has ended is never
			// started again.
			if (!this.backgroundWorker.IsBusy && !this.m_bNotifyCloseThread)
			{
				this.backgroundWorker.RunWorkerAsync();
			}
			if (this.m_bESCPress || this.m_bShutdown || this.m_bSecureID || this.m_bCloseWindow)
			{
				this.m_bNotifyCloseThread = true;
			}
			// Close only once the worker has stopped, so no progress report reaches a closed form.
			if (this.m_bNotifyCloseThread && !this.backgroundWorker.IsBusy)
			{
				this.tmrStartUp.Enabled = false;
				base.Close();
			}
		}

		private void btnSecureID_Click(object sender, EventArgs e)
		{
			this.btnSecureID.Enabled = false;
			// IsCardInsert then reports a card, and the startup timer closes the screen.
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
			// IsBusy clears only when the completion callback runs on this thread, so the wait
			// must pump messages or it never ends.
			while (this.backgroundWorker.IsBusy)
			{
				Application.DoEvents();
				LSAPI.Sleep(10u);
			}
		}

		private unsafe void DoCertificateMgr()
		{
			this.m_bOnCertMgr = true;
			// Later F10 presses skip the launch while this flag stays set.
			LSAPI.ShellExecute(this.m_pLSOwner, LSAPI.Text("certmgr.msc"), false);
		}

		private unsafe void ReleaseMembers()
		{
			if (this.m_plblInfo != null)
			{
				LSAPI.FreeMem(this.m_plblInfo);
			}
			this.m_plblInfo = null;
			if (this.m_plblStart != null)
			{
				LSAPI.FreeMem(this.m_plblStart);
			}
			this.m_plblStart = null;
			if (this.m_pCurReader != null)
			{
				LSAPI.FreeMem(this.m_pCurReader);
			}
			this.m_pCurReader = null;
			if (this.m_pLSScard != null)
			{
				LSAPI.FreeMem(this.m_pLSScard);
			}
			this.m_pLSScard = null;
			if (this.m_pProductID != null)
			{
				LSAPI.FreeMem(this.m_pProductID);
			}
			this.m_pProductID = null;
			if (this.m_pUsrNam != null)
			{
				LSAPI.FreeMem(this.m_pUsrNam);
			}
			this.m_pUsrNam = null;
			if (this.m_pLSOwner != null)
			{
				LSAPI.LSOwner_Release(this.m_pLSOwner);
			}
			this.m_pLSOwner = null;
			if (this.m_pLSUserConfig != null)
			{
				LSAPI.delete(this.m_pLSUserConfig, (ulong)sizeof(TLSUserConfig));
			}
			this.m_pLSUserConfig = null;
			if (this.m_pLSSkin != null)
			{
				LSAPI.delete(this.m_pLSSkin, (ulong)sizeof(TLSSkin));
			}
			this.m_pLSSkin = null;
			// Also disposes the two timers and the tool tip created in it.
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
	}
}
