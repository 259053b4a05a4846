/*
 * Event handlers for the property dialog's logon-account and single sign-on pages, plus its
 * closing step. Selecting a node in tvLogonAccounts clears the account editors, then refills them
 * from the native TAPMLogonAccounts record that the node's Tag item points to. The password button
 * and the two remove buttons act on that same selected record. Edit rights are gated by
 * m_bRegAccessAdm together with LSAPI.FLS_IS_CREATEOBJECT. The SSO handlers write checkbox state
 * and edited application names straight into the native TLSSingleSignOnINI record of the list
 * item.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SELVONOR
{
	public unsafe partial class GUIDlgCryptProp : Form
	{
		private void GUIDlgCryptProp_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The tab of the selected tree node, whose Tag holds that TabPage, is saved before the
			// window rectangle and the reboot prompt.
			if ((tvProp != null) && (tvProp.SelectedNode != null))
			{
				DoSaveTabToReg((TabPage)(tvProp.SelectedNode.Tag));
			}

			APMSaveWindowRect();

			LSAPI.pjk(m_pLSOwner, false);

			// The parent window handle is stored in the owner record before AskSystemReboot is
			// called, and a null owner skips the store.
			if (m_pLSOwner != null)
				m_pLSOwner->dwReserved3 = m_hWndParent;

			// The pending-reboot flag in the shared m_pGUIProp block is turned into a bool for the
			// prompt.
			LSAPI.AskSystemReboot(m_pLSOwner, 0, 
				(m_pGUIProp->bRebootPending != 0), LSAPI.XLS_PROGRAM_NAME(m_pLSOwner, 0), 
				LSAPI.XLS_ASK_SYSTEMREBOOT(m_pLSOwner));

		}

		private void tvLogonAccounts_AfterSelect(object sender, TreeViewEventArgs e)
		{
			string						sText=null;
			TAPMLogonAccounts*	aAccount;
			bool					bAccount = false;
			TreeNode				node = null;

			sText = null;
			TABYLogonAccountsItem aItem = null;
			bAccount = false;

			node = null;
			sText = null;
			node = tvLogonAccounts.SelectedNode;
			if (node != null)
				bAccount = true;
			else
				bAccount = false;

			// Every control starts disabled and empty, so a missing node, an invalid item or a
			// null record leaves the page cleared, and later steps enable only what the record
			// allows.
			tbLogonRmvAccount.Enabled = false;
			tbLogonRmvCard.Enabled = false;
			pnlLogonAccountProp.Enabled = ((bAccount==true) && (m_bRegAccessAdm == true) && (LSAPI.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;

			btnLogonAccountPass.Enabled = false;
			edtLogonAccountUser.Enabled = false;
			edtLogonAccountAlias.Enabled = false;
			edtLogonAccountPass.Enabled = false;
			edtLogonAccountDomain.Enabled = false;
			edtLogonAccountEncAlg.Enabled = false;
			edtLogonAccountEncFile.Enabled = false;

			edtLogonAccountUser.Text = "";
			edtLogonAccountAlias.Text = "";
			edtLogonAccountPass.Text = "";
			edtLogonAccountDomain.Text = "";
			edtLogonAccountEncAlg.Text = "";
			edtLogonAccountEncFile.Text = "";

			// Masking is reset on each selection, and the tooltip offers plain display, which
			// matches the '*' branch of btnLogonAccountPass_Click.
			edtLogonAccountPass.PasswordChar = '*';
			
			sText = new string(LSAPI.XLS_TXT_PW_IN_PLAIN(m_pLSOwner));
			toolTip.SetToolTip(btnLogonAccountPass, sText);
			sText = null;

			aItem = null;
			if (node != null)
				aItem = (TABYLogonAccountsItem)(node.Tag);
			if ((node != null) && (aItem != null) && (aItem.bValid == true))
			{
				aAccount = aItem.pAPMLogonAccounts;
				if (aAccount != null)
				{

					sText = new string(aAccount->aTmplAccount.aCertRecCryptFile);
					edtLogonAccountEncFile.Text = sText;
					sText = null;

					// Flag bit 1 makes only the card removable, bit 4 makes neither removable, and
					// any other record allows account removal. For example, dwFlags 5 takes the
					// bit-1 branch because that bit is tested first.
					if ((aAccount->dwFlags & 1) != 0)
					{
						tbLogonRmvAccount.Enabled = false;
						tbLogonRmvCard.Enabled = ((bAccount==true) && (m_bRegAccessAdm == true) && (LSAPI.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
					}
					else if ((aAccount->dwFlags & 4) != 0)
					{
						tbLogonRmvAccount.Enabled = false;
						tbLogonRmvCard.Enabled = false;
					}
					else
					{
						tbLogonRmvAccount.Enabled = ((bAccount==true) && (m_bRegAccessAdm == true) && (LSAPI.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
						tbLogonRmvCard.Enabled = false;
					}

					// Only records with bit 2 or bit 4 load details, and the template's algorithm,
					// certificate and alias are first copied into the property block that
					// ReadLogonAccountProp then fills.
					if (((aAccount->dwFlags & 2) != 0) || ((aAccount->dwFlags & 4) != 0))
					{
						LSAPI.strcpy(aAccount->aLSLogonAccountProp.aTmplAccount.aCertRecCryptAlg, aAccount->aTmplAccount.aCertRecCryptAlg);
						LSAPI.strcpy(aAccount->aLSLogonAccountProp.aTmplAccount.aCert, aAccount->aTmplAccount.aCert);
						LSAPI.strcpy(aAccount->aLSLogonAccountProp.aTmplAccount.aAlias, aAccount->aTmplAccount.aAlias);
						btnLogonAccountPass.Enabled = false;
						edtLogonAccountUser.Enabled = false;
						edtLogonAccountAlias.Enabled = ((m_bRegAccessAdm == true) && (LSAPI.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
						edtLogonAccountPass.Enabled = false;
						edtLogonAccountDomain.Enabled = false;
						// If this read fails, the fields stay empty and the password button stays
						// disabled.
						if (LSAPI.ReadLogonAccountProp(m_pLSOwner, aAccount->aTmplAccount.aCertRecCryptFile, false, &(aAccount->aLSLogonAccountProp)) == true)
						{
							sText = new string(aAccount->aLSLogonAccountProp.aUser);
							edtLogonAccountUser.Text = sText;
							sText = null;

							sText = new string(aAccount->aLSLogonAccountProp.aTmplAccount.aAlias);
							edtLogonAccountAlias.Text = sText;
							sText = null;

							sText = new string(aAccount->aLSLogonAccountProp.aDomain);
							edtLogonAccountDomain.Text = sText;
							sText = null;

							if (aAccount->aLSLogonAccountProp.bPasswordValid != 0)
							{
								sText = new string(aAccount->aLSLogonAccountProp.aPassword);
								edtLogonAccountPass.Text = sText;
								sText = null;
							}
							else
							{
								// When no valid password came back, a fixed placeholder is shown
								// instead of an empty field.
								sText = "*********************";
								edtLogonAccountPass.Text = sText;
								sText = null;
							}

							// The path and version from the read replace the file name that was
							// set earlier from the template.
							sText = new string(aAccount->aLSLogonAccountProp.aPath);
							edtLogonAccountEncFile.Text = sText;
							sText = null;

							sText = new string(aAccount->aLSLogonAccountProp.aVersion);
							edtLogonAccountEncAlg.Text = sText;
							sText = null;

							btnLogonAccountPass.Enabled = bAccount;
						}
					}
				}
			}
		}

		private void btnLogonAccountPass_Click(object sender, EventArgs e)
		{
			char						cPasswordChar;

			string						sText=null;
			TAPMLogonAccounts*	aAccount;
			TABYLogonAccountsItem  aItem;
			TreeNode node = null;

			aItem = null;
			bool bAccount = false;

			sText = null;
			node = tvLogonAccounts.SelectedNode;
			aItem = null;
			if (node != null)
				aItem = (TABYLogonAccountsItem)(node.Tag);
			if ((node != null) && (aItem != null) && (aItem.bValid == true))
			{
				aAccount = aItem.pAPMLogonAccounts;
				if (aAccount != null)
				{
					cPasswordChar = edtLogonAccountPass.PasswordChar;
					// The current PasswordChar is the toggle state: '\0' means shown in plain and
					// switches to masked, '*' means masked and not yet fetched, and any other
					// character is simply unmasked without a read.
					switch (cPasswordChar)
					{
						case '\0':
							edtLogonAccountPass.PasswordChar = '*';

							sText = new string(LSAPI.XLS_TXT_PW_IN_PLAIN(m_pLSOwner));
							toolTip.SetToolTip(btnLogonAccountPass, sText);
							sText = null;

							break;

						case '*':
							bAccount = true;
							// Unlike the read in tvLogonAccounts_AfterSelect, this one passes
							// true, and the field is unmasked only if the read succeeds and
							// bPasswordValid is set; otherwise it stays masked.
							if ((LSAPI.ReadLogonAccountProp(m_pLSOwner, aAccount->aTmplAccount.aCertRecCryptFile, bAccount, 
												&(aAccount->aLSLogonAccountProp)) == true) &&
								(aAccount->aLSLogonAccountProp.bPasswordValid != 0))
							{
								sText = new string(aAccount->aLSLogonAccountProp.aPassword);
								edtLogonAccountPass.Text = sText;
								sText = null;

								edtLogonAccountPass.PasswordChar = '\0';
								// Editing is allowed only once the real password is visible, and
								// only with admin registry access and object creation rights.
								edtLogonAccountPass.Enabled = ((m_bRegAccessAdm == true) && (LSAPI.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;

								sText = new string(LSAPI.XLS_TXT_PW_HIDE(m_pLSOwner));
								toolTip.SetToolTip(btnLogonAccountPass, sText);
								sText = null;
							}

							break;

						default:
							edtLogonAccountPass.PasswordChar = '\0';

							sText = new string(LSAPI.XLS_TXT_PW_HIDE(m_pLSOwner));
							toolTip.SetToolTip(btnLogonAccountPass, sText);
							sText = null;

							break;
					}
				}

				// Focus moves to the password field only when it ended up editable.
				if (edtLogonAccountPass.Enabled == true)
					edtLogonAccountPass.Focus();
			}
		}

		private void tbLogonRmvAccount_Click(object sender, EventArgs e)
		{
			TABYLogonAccountsItem  aItem;
			TreeNode node = null;

			node = tvLogonAccounts.SelectedNode;
			aItem = null;
			if (node != null)
				aItem = (TABYLogonAccountsItem)(node.Tag);
			if ((node != null) && (aItem != null) && (aItem.bValid == true))
			{
				TAPMLogonAccounts* pAccount = aItem.pAPMLogonAccounts;
				// Removal requires flag bit 2 even when the button is enabled, and the button is
				// disabled during RemoveLogonAccount and re-enabled afterwards whatever the
				// result.
				if ((pAccount != null) && ((pAccount->dwFlags & 2) != 0))
				{
					tbLogonRmvAccount.Enabled = false;

					if (LSAPI.RemoveLogonAccount(m_pGUIProp, tvLogonAccounts, false, true) == true)
					{
						// After a successful removal the logon tab is read again.
						DoReadTabLogon(tabLogon1, false);
					}

					tbLogonRmvAccount.Enabled = true;
				}
			}
		}

		private void tbLogonRmvCard_Click(object sender, EventArgs e)
		{
			TABYLogonAccountsItem  aItem;
			TreeNode node = null;

			node = tvLogonAccounts.SelectedNode;
			aItem = null;
			if (node != null)
				aItem = (TABYLogonAccountsItem)(node.Tag);
			if ((node != null) && (aItem != null) && (aItem.bValid == true))
			{
				TAPMLogonAccounts* pAccount = aItem.pAPMLogonAccounts;
				// Same as the account handler, but this one requires flag bit 1 and passes true as
				// the third RemoveLogonAccount argument.
				if ((pAccount != null) && ((pAccount->dwFlags & 1) != 0))
				{
					tbLogonRmvCard.Enabled = false;

					if (LSAPI.RemoveLogonAccount(m_pGUIProp, tvLogonAccounts, true, true) == true)
					{
						DoReadTabLogon(tabLogon1, false);
					}

					tbLogonRmvCard.Enabled = true;
				}
			}
		}		

		private void lvSSOApplications_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			ListViewItem item;
			TLSSingleSignOnINI* pINI;
			TSSOItem app;

			item = null;
			app = null;
			item = null;
			if (e != null)
				item = e.Item;
			if (item != null)
			{
				// Without admin registry access the check change is not written to the record.
				if (m_bRegAccessAdm == true)
				{
					pINI = null;
					app = (TSSOItem)(item.Tag);
					if ((app != null) && (app.bValid == true))
					{
						pINI = app.pLSSingleSignOnINI;
					}

					if (pINI != null)
					{
						// The stored value is the inverse of the checkbox: checked writes dwActive
						// 0 and unchecked writes 1.
						if (item.Checked)
						{	//	Checked
							pINI->dwActive = 0;
						}
						else
						{	//	UnChecked
							pINI->dwActive = 1;
						}
					}
				}
			}
		}

		private void edtSSOApplication_Leave(object sender, EventArgs e)
		{
			sbyte* pChar;
			TSSOItem app = null;
			TLSSingleSignOnINI* pINI = null;

			// The item selected in lvSSOApplications supplies the record, and an item without a
			// valid TSSOItem leaves pINI null, so nothing is written.
			app = (TSSOItem)(LSAPI.GetSelectedItem(m_pGUIProp, lvSSOApplications).Tag);
			if ((app != null) && (app.bValid == true))
			{
				pINI = app.pLSSingleSignOnINI;
			}

			if (pINI != null)
			{
				// The text goes into an ANSI buffer only so its first byte can be tested, which
				// keeps an empty name from being stored. For example, "" gives a leading 0x00 and
				// skips the write.
				pChar = (sbyte*)Marshal.StringToHGlobalAnsi(edtSSOApplication.Text);
				if ((pChar != null) && (*pChar != 0x00))
				{
					// StrSet is given a limit of 257, and the list item then shows the text read
					// back from the record, not the text in the edit box.
					LSAPI.StrSet(pINI->aLSSingleSignOnAccount.aApplication, edtSSOApplication.Text, 257);
					LSAPI.GetSelectedItem(m_pGUIProp, lvSSOApplications).Text = new string(pINI->aLSSingleSignOnAccount.aApplication);
				}
				// The unmanaged buffer is freed on both paths.
				Marshal.FreeHGlobal((IntPtr)pChar);
				pChar = null;
			}
		}

	}
}
