using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SELVONOR
{
	public unsafe partial class GUIDlgCryptProp : Form
	{
		private void GUIDlgCryptProp_Shown(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			if (this.Visible == true)
			{				
				TopMost = true;
				Module1.pij(50);
				TopMost = false;		

				toolStrip.Visible = true;
				btnMinimize.Text = "0";
				btnMaximize.Text = "1";
				btnClose.Text = "r";

				toolStripOLE.Visible = true;
				toolStripSharedDrive.Visible = true;
				toolStripCryptDrive.Visible = true;
				toolStripLogon1.Visible = true;
				toolStripLogon2.Visible = true;
				toolStripSSO1.Visible = true;
				toolStripSSO2.Visible = true;
				toolStripSSO3.Visible = true;
				toolStripSSO4.Visible = true;
				toolStripCryptMail.Visible = true;
				toolStripKeySafe.Visible = true;
				toolStripKeyMgmt1.Visible = true;
				toolStripKeyMgmt2.Visible = true;
				toolStripAdmin1.Visible = true;
				toolStripAllgemein1.Visible = true;

				if ((m_bRegAccessAdm == false) && (Module1.plw(m_pLSOwner) == true))
					tbbtnRunAsAdmin.Visible = true;
				else
					tbbtnRunAsAdmin.Visible = false;

				btnExplorerPlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnManagerPlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnSharedDrivePlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnCryptDrivePlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnLogonPlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnLogonAddAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnSSOPlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnSSOAddAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnCryptMailPlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnKeySafePlugInAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnKeyMgmtSystemAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnAdminModeAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnExportXMLAsAdmin.Visible = tbbtnRunAsAdmin.Visible;
				btnImportXMLAsAdmin.Visible = tbbtnRunAsAdmin.Visible;

				btnClose.Text = "r";

				if ((tvProp != null) && (tvProp.Nodes.Count > 0))
				{
					pNode = null;
					
					switch (m_dwExpandOption)
					{

						case 1:
							pNode = DoFindNode(tvProp, tabOLE, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 2:
							pNode = DoFindNode(tvProp, tabManager, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 8:
							pNode = DoFindNode(tvProp, tabSharedDrive, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 1024:
							pNode = DoFindNode(tvProp, tabCryptDrive, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 16:
							pNode = DoFindNode(tvProp, tabLogon, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 32:
							pNode = DoFindNode(tvProp, tabCryptMail, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 8192:
							pNode = DoFindNode(tvProp, tabKeySafe, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 64:
							pNode = DoFindNode(tvProp, tabKeyMgmt, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;

						case 128:
							pNode = DoFindNode(tvProp, tabAdmin, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 256:
							pNode = DoFindNode(tvProp, tabAllgemein, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;

						case 2048:
							pNode = DoFindNode(tvProp, tabAllgemein1, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						case 512:
							pNode = DoFindNode(tvProp, tabAdmin, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;

						case 16384:
							pNode = DoFindNode(tvProp, tabSSO, 0);
							if (pNode != null)
							{
								tvProp.SelectedNode = pNode;
								pNode.EnsureVisible();
							}
							break;
						default:
							break;
					}

					if ((tvProp.SelectedNode == null) && (tvProp.Nodes.Count > 0))
					{
						tvProp.SelectedNode = tvProp.Nodes[0];
					}
				}

				m_bOnStartUp = false;

				if (m_bAutoClose == true)
					Close();
			}

		}

		private void GUIDlgCryptProp_FormClosing(object sender, FormClosingEventArgs e)
		{
			if ((tvProp != null) && (tvProp.SelectedNode != null))
			{
				DoSaveTabToReg((TabPage)(tvProp.SelectedNode.Tag));
			}

			APMSaveWindowRect();

			Module1.pjk(m_pLSOwner, false);

			if (m_pLSOwner != null)
				m_pLSOwner->dwReserved3 = m_hWndParent;

			Module1.pkm(m_pLSOwner, (int)0, 
				(m_pGUIProp->bit3 != 0), Module1.XLS_PROGRAM_NAME(m_pLSOwner, 0), 
				Module1.XLS_ASK_SYSTEMREBOOT(m_pLSOwner));

		}

		private void tvProp_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if ((e != null) && (e.Node != null) && (e.Node.Tag != null))
			{
				DoReadTabFromReg((TabPage)(e.Node.Tag));
			}
		}

		private void tvProp_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if ((tvProp != null) && (tvProp.SelectedNode != null) && (tvProp.SelectedNode.Tag != null))
			{
				DoSaveTabToReg((TabPage)(tvProp.SelectedNode.Tag));
			}
		}

		private void btnUpdate_Click(object sender, EventArgs e)
		{			
			if ((tvProp != null) && (tvProp.SelectedNode != null))
			{
				DoSaveTabToReg((TabPage)(tvProp.SelectedNode.Tag));
				DoReadTabFromReg((TabPage)(tvProp.SelectedNode.Tag));
			}
		}

		private void btntabOLEExtended_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabOLE1, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
			}
		}


		private void tbSharedDrivePlugIn_Click(object sender, EventArgs e)
		{
			tbSharedDrivePlugInActive.Enabled = false;
			reSharedDrivePlugIn.Enabled = tbSharedDrivePlugInActive.Enabled;
			tbSharedDrivePlugInInactive.Enabled = tbSharedDrivePlugInActive.Enabled;
			pbSharedDriveActive.Enabled = tbSharedDrivePlugInActive.Enabled;
			pbSharedDriveInactive.Enabled = tbSharedDrivePlugInActive.Enabled;

			if (Module1.oxm(m_pGUIProp, (Module1.pln(m_pLSOwner) == false), true) == true)
			{
				DoReadTabSharedDrive(tabSharedDrive, true);
				DoReadTabSharedDrive(tabSharedDrive1, false);
			}

			tbSharedDrivePlugInActive.Enabled = true;
			reSharedDrivePlugIn.Enabled = tbSharedDrivePlugInActive.Enabled;
			tbSharedDrivePlugInInactive.Enabled = tbSharedDrivePlugInActive.Enabled;
			pbSharedDriveActive.Enabled = tbSharedDrivePlugInActive.Enabled;
			pbSharedDriveInactive.Enabled = tbSharedDrivePlugInActive.Enabled;

		}

		private void btntabSharedDriveExtended_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabSharedDrive1, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
			}
		}

		private void lvSharedDrive_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{	//	Enter
				if (tbSharedDriveModify.Enabled == true)
					tbSharedDriveModify_Click(sender, null);
				e.Handled = true;
			}
			else if (e.KeyValue == 27)
			{	//	ESC
				Close();
				e.Handled = true;
			}
			else if (e.KeyValue == 46)
			{	//	Del
				if (tbSharedDriveRemove.Enabled == true)
					tbSharedDriveRemove_Click(sender, null);
				e.Handled = true;
			}
		}

		private void btntabCryptDriveExtended_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabCryptDrive1, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
			}
		}

		private void tbCryptDriveCheck_Click(object sender, EventArgs e)
		{
			tbCryptDriveCheck.Enabled = false;

			Module1.oyd(m_pGUIProp, lvCryptDrive, true);

			tbCryptDriveCheck.Enabled = true;
		}

		private void tbCryptDriveShortCut_Click(object sender, EventArgs e)
		{
			tbCryptDriveShortCut.Enabled = false;

			Module1.oyc(m_pGUIProp, lvCryptDrive, false, true, 0);

			tbCryptDriveShortCut.Enabled = true;
		}

		private void tbCryptDriveOpen_Click(object sender, EventArgs e)
		{
			tbCryptDriveOpen.Enabled = false;

			Module1.oxw(m_pGUIProp, lvCryptDrive, 0, true);

			tbCryptDriveOpen.Enabled = true;
		}			

		private void tbCryptDriveClose_Click(object sender, EventArgs e)
		{
			tbCryptDriveClose.Enabled = false;

			Module1.oxw(m_pGUIProp, lvCryptDrive, 0, false);

			tbCryptDriveClose.Enabled = true;
		}

		private void lvCryptDrive_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{	//	Enter
				if (tbCryptDriveModify.Enabled == true)
					tbCryptDriveModify_Click(sender, null);
				e.Handled = true;
			}
			else if (e.KeyValue == 27)
			{	//	ESC
				Close();
				e.Handled = true;
			}
			else if (e.KeyValue == 46)
			{	//	Del
				if (tbCryptDriveRemove.Enabled == true)
					tbCryptDriveRemove_Click(sender, null);
				e.Handled = true;
			}
		}

		private void btntabLogonAccounts_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabLogon1, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
			}
		}

		private void btntabLogonExtended_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabLogon2, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
			}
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

			tbLogonRmvAccount.Enabled = false;
			tbLogonRmvCard.Enabled = false;
			pnlLogonAccountProp.Enabled = ((bAccount==true) && (m_bRegAccessAdm == true) && (Module1.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;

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

			edtLogonAccountPass.PasswordChar = '*';
			
			sText = new string(Module1.XLS_TXT_PW_IN_PLAIN(m_pLSOwner));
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

					if ((aAccount->dwFlags & 1) != 0)
					{
						tbLogonRmvAccount.Enabled = false;
						tbLogonRmvCard.Enabled = ((bAccount==true) && (m_bRegAccessAdm == true) && (Module1.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
					}
					else if ((aAccount->dwFlags & 4) != 0)
					{
						tbLogonRmvAccount.Enabled = false;
						tbLogonRmvCard.Enabled = false;
					}
					else
					{
						tbLogonRmvAccount.Enabled = ((bAccount==true) && (m_bRegAccessAdm == true) && (Module1.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
						tbLogonRmvCard.Enabled = false;
					}

					if (((aAccount->dwFlags & 2) != 0) || ((aAccount->dwFlags & 4) != 0))
					{
						Module1.strcpy(aAccount->aLSLogonAccountProp.aTmplAccount.aCertRecCryptAlg, aAccount->aTmplAccount.aCertRecCryptAlg);
						Module1.strcpy(aAccount->aLSLogonAccountProp.aTmplAccount.aCert, aAccount->aTmplAccount.aCert);
						Module1.strcpy(aAccount->aLSLogonAccountProp.aTmplAccount.aAlias, aAccount->aTmplAccount.aAlias);
						btnLogonAccountPass.Enabled = false;
						edtLogonAccountUser.Enabled = false;
						edtLogonAccountAlias.Enabled = ((m_bRegAccessAdm == true) && (Module1.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
						edtLogonAccountPass.Enabled = false;
						edtLogonAccountDomain.Enabled = false;
						if (Module1.pka(m_pLSOwner, aAccount->aTmplAccount.aCertRecCryptFile, false, &(aAccount->aLSLogonAccountProp)) == true)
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
								sText = "*********************";
								edtLogonAccountPass.Text = sText;
								sText = null;
							}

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
					switch (cPasswordChar)
					{
						case (char)(0x00):
							edtLogonAccountPass.PasswordChar = '*';

							sText = new string(Module1.XLS_TXT_PW_IN_PLAIN(m_pLSOwner));
							toolTip.SetToolTip(btnLogonAccountPass, sText);
							sText = null;

							break;

						case (char)('*'):
							bAccount = true;
							if ((Module1.pka(m_pLSOwner, aAccount->aTmplAccount.aCertRecCryptFile, bAccount, 
												&(aAccount->aLSLogonAccountProp)) == true) &&
								(aAccount->aLSLogonAccountProp.bPasswordValid != 0))
							{
								sText = new string(aAccount->aLSLogonAccountProp.aPassword);
								edtLogonAccountPass.Text = sText;
								sText = null;

								edtLogonAccountPass.PasswordChar = (char)(0x00);
								edtLogonAccountPass.Enabled = ((m_bRegAccessAdm == true) && (Module1.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;

								sText = new string(Module1.XLS_TXT_PW_HIDE(m_pLSOwner));
								toolTip.SetToolTip(btnLogonAccountPass, sText);
								sText = null;
							}

							break;

						default:
							edtLogonAccountPass.PasswordChar = (char)(0x00);

							sText = new string(Module1.XLS_TXT_PW_HIDE(m_pLSOwner));
							toolTip.SetToolTip(btnLogonAccountPass, sText);
							sText = null;

							break;
					}
				}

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
				if ((pAccount != null) && ((pAccount->dwFlags & 2) != 0))
				{
					tbLogonRmvAccount.Enabled = false;

					if (Module1.oyk(m_pGUIProp, tvLogonAccounts, false, true) == true)
					{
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
				if ((pAccount != null) && ((pAccount->dwFlags & 1) != 0))
				{
					tbLogonRmvCard.Enabled = false;

					if (Module1.oyk(m_pGUIProp, tvLogonAccounts, true, true) == true)
					{
						DoReadTabLogon(tabLogon1, false);
					}

					tbLogonRmvCard.Enabled = true;
				}
			}
		}		

		private void tvLogonAccounts_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{	//	Enter
				e.Handled = true;
			}
			else if (e.KeyValue == 27)
			{	//	ESC
				Close();
				e.Handled = true;
			}
			else if (e.KeyValue == 46)
			{	//	Del
				if (tbLogonRmvAccount.Enabled == true)
					tbLogonRmvAccount_Click(sender, null);
				e.Handled = true;
			}
		}

		private void tbLogonCert_Click(object sender, EventArgs e)
		{
			tbLogonCert.Enabled = false;

			if (Module1.oyh(m_pGUIProp, true, false) == true)
			{
				if (Module1.plw(m_pLSOwner) == false)
				{
					Module1.pkg(m_pLSOwner, 1);
				}
			}

			tbLogonCert.Enabled = true;
		}

		private void tbSSOReset_Click(object sender, EventArgs e)
		{
			tbSSOReset.Enabled = false;
			btntabSSOReset.Enabled = tbSSOReset.Enabled;
			tbSSOReset4.Enabled = tbSSOReset.Enabled;

			Module1.pjx(m_pLSOwner, true);

			Module1.oyn(m_pGUIProp);

			tbSSOReset.Enabled = true;
			btntabSSOReset.Enabled = tbSSOReset.Enabled;
			tbSSOReset4.Enabled = tbSSOReset.Enabled;
		}

		private void btntabSSOAccounts_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabSSO2, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
			}
		}

		private void btntabSSOExtended_Click(object sender, EventArgs e)
		{
			TreeNode pNode = null;

			pNode = DoFindNode(tvProp, tabSSO4, 0);
			if (pNode != null)
			{
				tvProp.SelectedNode = pNode;
				pNode.EnsureVisible();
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

			app = (TSSOItem)(Module1.oxd(m_pGUIProp, lvSSOApplications).Tag);
			if ((app != null) && (app.bValid == true))
			{
				pINI = app.pLSSingleSignOnINI;
			}

			if (pINI != null)
			{
				pChar = (sbyte*)(void*)Marshal.StringToHGlobalAnsi(edtSSOApplication.Text.ToString());
				if ((pChar != null) && (*pChar != 0x00))
				{
					Module1._stricmp(pINI->aLSSingleSignOnAccount.aApplication, pChar);
				}
				Marshal.FreeHGlobal((IntPtr)pChar);
				pChar = null;
			}
		}

		private void lvSSOApplications_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{	//	Enter
				e.Handled = true;
			}
			else if (e.KeyValue == 27)
			{	//	ESC
				Close();
				e.Handled = true;
			}
			else if (e.KeyValue == 46)
			{	//	Del
				if (tbSSOAppRmv.Enabled == true)
					tbSSOAppRmv_Click(sender, null);
				e.Handled = true;
			}			
		}

		private void tvSSOAccounts_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 13)
			{	//	Enter
				e.Handled = true;
			}
			else if (e.KeyValue == 27)
			{	//	ESC
				Close();
				e.Handled = true;
			}
			else if (e.KeyValue == 46)
			{	//	Del
				if (tbSSORmvUser.Enabled == true)
					tbSSORmvUser_Click(sender, null);
				else if (tbSSORmvApplication.Enabled == true)
					tbSSORmvApplication_Click(sender, null);
				e.Handled = true;
			}			
		}
	}
}
