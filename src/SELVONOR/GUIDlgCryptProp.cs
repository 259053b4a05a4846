/*
 * Backs a settings dialog whose tree view, tvProp, selects among many TabPage objects: each tree
 * node's Tag holds the page it shows. Selection handlers save the page being left and read the
 * page being entered. DoSaveTabToReg sends each page to its own save routine and skips saving
 * while m_bOnStartUp is set. The Shown handler clears m_bOnStartUp only after it has made the
 * first selection. The other handlers gray out a button or the whole tree while an LSAPI call
 * runs, then refresh the affected pages and enable the controls again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace SELVONOR
{
	public partial class GUIDlgCryptProp : Form
	{
		/// <summary>
		/// Runs the designer setup and turns any exception into a false result. Because of the
		/// attribute, this includes corrupted-state exceptions, so callers must check the return
		/// value instead of catching.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool LSInitializeComponent()
		{
			bool result;
			try
			{
				this.InitializeComponent();
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Gives the hovered rich text box a highlight color, and the MouseLeave handler puts back
		/// the normal color. The cast throws if sender is anything other than a RichTextBox, so the
		/// null check only covers a null sender.
		/// </summary>
		public void re_MouseHover(object sender, EventArgs e)
		{
			RichTextBox richTextBox = (RichTextBox)sender;
			if (richTextBox != null)
			{
				richTextBox.BackColor = SystemColors.InactiveBorder;
			}
		}

		public void re_MouseLeave(object sender, EventArgs e)
		{
			RichTextBox richTextBox = (RichTextBox)sender;
			if (richTextBox != null)
			{
				richTextBox.BackColor = SystemColors.ButtonFace;
			}
		}

		/// <summary>
		/// Sets *pbExist to false before searching, so a caller that passes a flag reads true only
		/// when a node was found. A null tree or page returns null with no search at all, and
		/// CallFindRecursive relies on this check because it does not test the tree for null
		/// itself.
		/// </summary>
		public unsafe TreeNode DoFindNode(TreeView ptvProp, TabPage pFindThisTab, bool* pbExist)
		{
			TreeNode result = null;
			bool bProceed = (ptvProp != null) && (pFindThisTab != null);
			if (pbExist != null)
			{
				*pbExist = false;
			}
			if (bProceed)
			{
				result = CallFindRecursive(ptvProp, pFindThisTab, pbExist);
			}
			return result;
		}

		/// <summary>
		/// Searches depth-first, checking the node itself before its children, and returns the
		/// first match found. Pages are compared by reference. Every Tag along the way must be a
		/// TabPage or null, or the cast throws.
		/// </summary>
		public unsafe TreeNode SetFindRecursive(TreeNode treeNode, TabPage pFindThisTab, bool* pbExist)
		{
			if ((treeNode != null) && (pFindThisTab != null))
			{
				TabPage tabPage = (TabPage)treeNode.Tag;
				bool bProceed = (tabPage != null) && (tabPage == pFindThisTab);
				if (bProceed)
				{
					if (pbExist != null)
					{
						*pbExist = true;
					}
					return treeNode;
				}
				IEnumerator enumerator = treeNode.Nodes.GetEnumerator();
				while (enumerator.MoveNext())
				{
					TreeNode pChildNode = (TreeNode)enumerator.Current;
					TreeNode pFoundNode = SetFindRecursive(pChildNode, pFindThisTab, pbExist);
					if (pFoundNode != null)
					{
						return pFoundNode;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Walks the root nodes in order and returns the first hit from each subtree. If two nodes
		/// carry the same page, the earlier root wins.
		/// </summary>
		public unsafe TreeNode CallFindRecursive(TreeView treeView, TabPage pFindThisTab, bool* pbExist)
		{
			IEnumerator enumerator = treeView.Nodes.GetEnumerator();
			while (enumerator.MoveNext())
			{
				TreeNode treeNode = (TreeNode)enumerator.Current;
				TreeNode pFoundNode = SetFindRecursive(treeNode, pFindThisTab, pbExist);
				if (pFoundNode != null)
				{
					return pFoundNode;
				}
			}
			return null;
		}

		/// <summary>
		/// tabSettings always takes the tree's enabled state. Enabling restores the saved
		/// m_ptvPropBackColor, and disabling paints the tree with the button-face color. Always
		/// returns true.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DoSetEnabled([MarshalAs(UnmanagedType.U1)] bool bEnable)
		{
			if (bEnable)
			{
				tvProp.Enabled = true;
				tabSettings.Enabled = tvProp.Enabled;
				tvProp.BackColor = m_ptvPropBackColor;
			}
			else
			{
				tvProp.Enabled = false;
				tabSettings.Enabled = tvProp.Enabled;
				tvProp.BackColor = SystemColors.ButtonFace;
			}
			return true;
		}

		/// <summary>
		/// Compares the page by reference against each known page. Paired pages such as tabSSO
		/// through tabSSO4 share one save routine. A page that matches none skips saving but still
		/// sends the notify event. Returns true for any non-null page, even during startup when
		/// nothing is saved.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoSaveTabToReg(TabPage pTabPage)
		{
			bool bReturn = pTabPage != null;
			if (bReturn && !m_bOnStartUp)
			{
				if (pTabPage == tabOLE)
				{
					DoSaveTabOLE(pTabPage);
				}
				else if (pTabPage == tabOLE1)
				{
					DoSaveTabOLE(pTabPage);
				}
				else if (pTabPage == tabManager)
				{
					DoSaveTabManager(pTabPage);
				}
				else if (pTabPage == tabSharedDrive)
				{
					DoSaveTabSharedDrive(pTabPage);
				}
				else if (pTabPage == tabSharedDrive1)
				{
					DoSaveTabSharedDrive(pTabPage);
				}
				else if (pTabPage == tabCryptDrive)
				{
					DoSaveTabCryptDrive(pTabPage);
				}
				else if (pTabPage == tabCryptDrive1)
				{
					DoSaveTabCryptDrive(pTabPage);
				}
				else if (pTabPage == tabLogon)
				{
					DoSaveTabLogon(pTabPage);
				}
				else if (pTabPage == tabLogon1)
				{
					DoSaveTabLogon(pTabPage);
				}
				else if (pTabPage == tabLogon2)
				{
					DoSaveTabLogon(pTabPage);
				}
				else if (pTabPage == tabSSO)
				{
					DoSaveTabSSO(pTabPage);
				}
				else if (pTabPage == tabSSO1)
				{
					DoSaveTabSSO(pTabPage);
				}
				else if (pTabPage == tabSSO2)
				{
					DoSaveTabSSO(pTabPage);
				}
				else if (pTabPage == tabSSO3)
				{
					DoSaveTabSSO(pTabPage);
				}
				else if (pTabPage == tabSSO4)
				{
					DoSaveTabSSO(pTabPage);
				}
				else if (pTabPage == tabCryptMail)
				{
					DoSaveTabCryptMail(pTabPage);
				}
				else if (pTabPage == tabCryptMail1)
				{
					DoSaveTabCryptMail(pTabPage);
				}
				else if (pTabPage == tabKeySafe)
				{
					DoSaveTabKeySafe(pTabPage);
				}
				else if (pTabPage == tabKeySafe1)
				{
					DoSaveTabKeySafe(pTabPage);
				}
				else if (pTabPage == tabKeyMgmt)
				{
					DoSaveTabKeyMgmt(pTabPage);
				}
				else if (pTabPage == tabKeyMgmt1)
				{
					DoSaveTabKeyMgmt(pTabPage);
				}
				else if (pTabPage == tabKeyMgmt2)
				{
					DoSaveTabKeyMgmt(pTabPage);
				}
				else if (pTabPage == tabAdmin)
				{
					DoSaveTabAdmin(pTabPage);
				}
				else if (pTabPage == tabAdmin1)
				{
					DoSaveTabAdmin(pTabPage);
				}
				else if (pTabPage == tabAllgemein)
				{
					DoSaveTabAllgemein(pTabPage);
				}
				else if (pTabPage == tabAllgemein1)
				{
					DoSaveTabAllgemein(pTabPage);
				}
				// Sent after every save attempt outside startup, whichever page was matched.
				LSAPI.DoSetLSNotifyEvent(m_pLSOwner, 7292u, false);
			}
			return bReturn;
		}

		/// <summary>
		/// The result depends only on whether a page was given.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoSaveTabManager(TabPage pTabPage)
		{
			sbyte* psbBuffer = (sbyte*)LSAPI.AllocMem(4098uL);
			bool bReturn = pTabPage != null;
			if (psbBuffer != null)
			{
				LSAPI.FreeMem(psbBuffer);
			}
			psbBuffer = null;
			return bReturn;
		}

		/// <summary>
		/// Disables and grays the tree, then pumps messages so that state is painted before the
		/// four LSAPI queries run. The admin-card query only runs when m_bRegAccessAdm is true,
		/// because of the &amp;&amp; short-circuit. When bSetEnabled is false the tree stays
		/// disabled and gray, and the caller must re-enable it later; the color saved here is lost
		/// at that point.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoReadSSOCardStatus([MarshalAs(UnmanagedType.U1)] bool bSetEnabled)
		{
			bool result = true;
			tvProp.Enabled = false;
			tabSettings.Enabled = tvProp.Enabled;
			Color backColor = tvProp.BackColor;
			tvProp.BackColor = SystemColors.ButtonFace;
			LSAPI.ProcessMessages(null, 0u, 0u);
			Application.DoEvents();
			m_bIsSSOAdminCard = m_bRegAccessAdm && LSAPI.IsSSOAdminCard(m_pLSOwner, 0L, 0L, true, false, true);
			m_bIsSSOEnvWriteProtected = LSAPI.IsSSOEnvWriteProtected(m_pLSOwner, 0L, 0L);
			m_bIsSSOEnvValid = LSAPI.IsSSOEnvValid(m_pLSOwner);
			m_bIsSSOConfigFileValid = LSAPI.IsSSOConfigFileValid(m_pLSOwner, 0L, true);
			if (bSetEnabled)
			{
				tvProp.Enabled = true;
				tabSettings.Enabled = tvProp.Enabled;
				tvProp.BackColor = backColor;
			}
			return result;
		}

		/// <summary>
		/// Each of these four handlers passes a link or address from an LSAPI text function to
		/// LSAPI.ShellExecute.
		/// </summary>
		private unsafe void btnFacebook_Click(object sender, EventArgs e)
		{
			LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_FACEBOOKLINK(m_pLSOwner), false);
		}

		private unsafe void btnTwitter_Click(object sender, EventArgs e)
		{
			LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_TWITTERLINK(m_pLSOwner), false);
		}

		private unsafe void btnSupport_Click(object sender, EventArgs e)
		{
			LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_MAIL_Support(m_pLSOwner, 0L), false);
		}

		private unsafe void btnShop_Click(object sender, EventArgs e)
		{
			LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_REGISTRATIONSPAGE(m_pLSOwner, 0L), false);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Briefly setting TopMost and then clearing it raises the window above others without
		/// leaving it pinned on top.
		/// </summary>
		private unsafe void GUIDlgCryptProp_Shown(object sender, EventArgs e)
		{
			if (Visible)
			{
				TopMost = true;
				LSAPI.Sleep(50u);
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
				// The run-as-admin button shows only when the process lacks registry admin access
				// and LSAPI reports it can elevate. Every per-page as-admin button below copies
				// this visibility.
				tbbtnRunAsAdmin.Visible = !m_bRegAccessAdm && LSAPI.LSCanRunAsAdmin(m_pLSOwner);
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
				if (tvProp != null && tvProp.Nodes.Count > 0)
				{
					TreeNode treeNode = null;
					// Each case matches exactly one flag value to the page that opens first. For
					// example, 64 selects the tabKeyMgmt node. Both 128 and 512 open tabAdmin. A
					// combined value such as 3 matches no case, so the check below falls back to
					// the first root node.
					switch (m_dwExpandOption)
					{
					case 1:
						treeNode = DoFindNode(tvProp, tabOLE, null);
						if (treeNode != null)
						{
							// Changing SelectedNode raises BeforeSelect and AfterSelect. The save
							// is skipped because m_bOnStartUp is still true, while the new page is
							// still read.
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 2:
						treeNode = DoFindNode(tvProp, tabManager, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 8:
						treeNode = DoFindNode(tvProp, tabSharedDrive, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 16:
						treeNode = DoFindNode(tvProp, tabLogon, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 32:
						treeNode = DoFindNode(tvProp, tabCryptMail, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 64:
						treeNode = DoFindNode(tvProp, tabKeyMgmt, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 1024:
						treeNode = DoFindNode(tvProp, tabCryptDrive, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 128:
						treeNode = DoFindNode(tvProp, tabAdmin, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 256:
						treeNode = DoFindNode(tvProp, tabAllgemein, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 2048:
						treeNode = DoFindNode(tvProp, tabAllgemein1, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 512:
						treeNode = DoFindNode(tvProp, tabAdmin, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 16384:
						treeNode = DoFindNode(tvProp, tabSSO, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					case 8192:
						treeNode = DoFindNode(tvProp, tabKeySafe, null);
						if (treeNode != null)
						{
							tvProp.SelectedNode = treeNode;
							treeNode.EnsureVisible();
						}
						break;
					}
					if (tvProp.SelectedNode == null && tvProp.Nodes.Count > 0)
					{
						tvProp.SelectedNode = tvProp.Nodes[0];
					}
				}
				// Cleared only after the first selection is made, so page saving starts with the
				// user's own changes.
				m_bOnStartUp = false;
				if (m_bAutoClose)
				{
					Close();
				}
			}
		}

		/// <summary>
		/// Reads the page that just became selected. Nodes without a Tag are ignored.
		/// </summary>
		private void tvProp_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e != null && e.Node != null && e.Node.Tag != null)
			{
				DoReadTabFromReg((TabPage)e.Node.Tag);
			}
		}

		/// <summary>
		/// Saves the page being left before the selection moves, so edits are stored before the
		/// next page is read.
		/// </summary>
		private void tvProp_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (tvProp != null && tvProp.SelectedNode != null && tvProp.SelectedNode.Tag != null)
			{
				DoSaveTabToReg((TabPage)tvProp.SelectedNode.Tag);
			}
		}

		/// <summary>
		/// Saves and then re-reads the current page, so the controls show what was actually stored.
		/// A null Tag makes the save return false without saving.
		/// </summary>
		private void btnUpdate_Click(object sender, EventArgs e)
		{
			if (tvProp != null && tvProp.SelectedNode != null)
			{
				DoSaveTabToReg((TabPage)tvProp.SelectedNode.Tag);
				DoReadTabFromReg((TabPage)tvProp.SelectedNode.Tag);
			}
		}

		/// <summary>
		/// Like the other tab-jump buttons, this selects the target page's node, which triggers the
		/// usual save and read through the selection events.
		/// </summary>
		private unsafe void btntabOLEExtended_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabOLE1, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		/// <summary>
		/// Passes the opposite of the current plug-in state, so an active plug-in is asked to
		/// uninstall and an inactive one to install. The related controls stay disabled during the
		/// call. On success both shared-drive pages are re-read, the second with false.
		/// </summary>
		private unsafe void tbSharedDrivePlugIn_Click(object sender, EventArgs e)
		{
			tbSharedDrivePlugInActive.Enabled = false;
			reSharedDrivePlugIn.Enabled = tbSharedDrivePlugInActive.Enabled;
			tbSharedDrivePlugInInactive.Enabled = tbSharedDrivePlugInActive.Enabled;
			pbSharedDriveActive.Enabled = tbSharedDrivePlugInActive.Enabled;
			pbSharedDriveInactive.Enabled = tbSharedDrivePlugInActive.Enabled;
			if (LSAPI.InstallSharedDrivePlugIn(m_pGUIProp, !LSAPI.IsSharedDrivePlugInActive(m_pLSOwner), true))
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

		private unsafe void btntabSharedDriveExtended_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabSharedDrive1, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		/// <summary>
		/// Enter runs Modify and Delete runs Remove, but only when those buttons are enabled.
		/// Escape closes the dialog. All three keys are marked handled even when nothing runs, so
		/// the list view does no default handling of its own.
		/// </summary>
		private void lvSharedDrive_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (tbSharedDriveModify.Enabled)
				{
					tbSharedDriveModify_Click(sender, null);
				}
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				if (tbSharedDriveRemove.Enabled)
				{
					tbSharedDriveRemove_Click(sender, null);
				}
				e.Handled = true;
			}
		}

		private unsafe void btntabCryptDriveExtended_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabCryptDrive1, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		/// <summary>
		/// Each crypt-drive button disables itself while its LSAPI call runs, which stops a second
		/// click from starting the call again.
		/// </summary>
		private unsafe void tbCryptDriveCheck_Click(object sender, EventArgs e)
		{
			tbCryptDriveCheck.Enabled = false;
			LSAPI.CheckCryptDrive(m_pGUIProp, lvCryptDrive, true);
			tbCryptDriveCheck.Enabled = true;
		}

		private unsafe void tbCryptDriveShortCut_Click(object sender, EventArgs e)
		{
			tbCryptDriveShortCut.Enabled = false;
			LSAPI.CryptDriveShortCut(m_pGUIProp, lvCryptDrive, false, true, 0L);
			tbCryptDriveShortCut.Enabled = true;
		}

		private unsafe void tbCryptDriveOpen_Click(object sender, EventArgs e)
		{
			tbCryptDriveOpen.Enabled = false;
			LSAPI.OpenCryptDrive(m_pGUIProp, lvCryptDrive, 0L, true);
			tbCryptDriveOpen.Enabled = true;
		}

		/// <summary>
		/// Closing uses the same call as opening; only the final argument differs, false here.
		/// </summary>
		private unsafe void tbCryptDriveClose_Click(object sender, EventArgs e)
		{
			tbCryptDriveClose.Enabled = false;
			LSAPI.OpenCryptDrive(m_pGUIProp, lvCryptDrive, 0L, false);
			tbCryptDriveClose.Enabled = true;
		}

		private void lvCryptDrive_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (tbCryptDriveModify.Enabled)
				{
					tbCryptDriveModify_Click(sender, null);
				}
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				if (tbCryptDriveRemove.Enabled)
				{
					tbCryptDriveRemove_Click(sender, null);
				}
				e.Handled = true;
			}
		}

		private unsafe void btntabLogonAccounts_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabLogon1, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		private unsafe void btntabLogonExtended_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabLogon2, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		/// <summary>
		/// Enter is swallowed with no action, Escape closes the dialog, and Delete removes an
		/// account if that button is enabled.
		/// </summary>
		private void tvLogonAccounts_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				if (tbLogonRmvAccount.Enabled)
				{
					tbLogonRmvAccount_Click(sender, null);
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// LSAPI.qpd is called only when the certificate call succeeds and the process cannot run
		/// as admin.
		/// </summary>
		private unsafe void tbLogonCert_Click(object sender, EventArgs e)
		{
			tbLogonCert.Enabled = false;
			if (LSAPI.LogonCert(m_pGUIProp, true, false) && !LSAPI.LSCanRunAsAdmin(m_pLSOwner))
			{
				LSAPI.qpd(m_pLSOwner, 1u);
			}
			tbLogonCert.Enabled = true;
		}

		/// <summary>
		/// All three reset buttons are disabled together during the reset and LSAPI.qdk, so no
		/// reset can start twice.
		/// </summary>
		private unsafe void tbSSOReset_Click(object sender, EventArgs e)
		{
			tbSSOReset.Enabled = false;
			btntabSSOReset.Enabled = tbSSOReset.Enabled;
			tbSSOReset4.Enabled = tbSSOReset.Enabled;
			LSAPI.ResetSSO(m_pLSOwner, true);
			LSAPI.qdk(m_pGUIProp);
			tbSSOReset.Enabled = true;
			btntabSSOReset.Enabled = tbSSOReset.Enabled;
			tbSSOReset4.Enabled = tbSSOReset.Enabled;
		}

		private unsafe void btntabSSOAccounts_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabSSO2, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		private unsafe void btntabSSOExtended_Click(object sender, EventArgs e)
		{
			TreeNode treeNode = DoFindNode(tvProp, tabSSO4, null);
			if (treeNode != null)
			{
				tvProp.SelectedNode = treeNode;
				treeNode.EnsureVisible();
			}
		}

		private void lvSSOApplications_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				if (tbSSOAppRmv.Enabled)
				{
					tbSSOAppRmv_Click(sender, null);
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// Delete prefers removing a user. It falls back to removing an application only when the
		/// remove-user button is disabled.
		/// </summary>
		private void tvSSOAccounts_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Delete)
			{
				if (tbSSORmvUser.Enabled)
				{
					tbSSORmvUser_Click(sender, null);
				}
				else if (tbSSORmvApplication.Enabled)
				{
					tbSSORmvApplication_Click(sender, null);
				}
				e.Handled = true;
			}
		}

		/// <summary>
		/// DoSetEnabled disables the whole tree and tab area while the dialog runs. On success only
		/// tabSSO2 is re-read, to rebuild the account tree.
		/// </summary>
		private unsafe void tbSSONewUser_Click(object sender, EventArgs e)
		{
			tbSSONewUser.Enabled = false;
			DoSetEnabled(bEnable: false);
			if (LSAPI.NewSSOUser(m_pGUIProp, tvSSOAccounts, null, true, false))
			{
				DoReadTabSSO(tabSSO2, true);
			}
			DoSetEnabled(bEnable: true);
			tbSSONewUser.Enabled = true;
		}

		/// <summary>
		/// Acts only when a node is selected and its Tag is null; the tree is re-enabled either
		/// way.
		/// </summary>
		private unsafe void tbSSOCpyUser_Click(object sender, EventArgs e)
		{
			tbSSOCpyUser.Enabled = false;
			DoSetEnabled(bEnable: false);
			TreeNode selectedNode = tvSSOAccounts.SelectedNode;
			if (selectedNode != null)
			{
				TSSOAccountItem tSSOAccountItem = (TSSOAccountItem)selectedNode.Tag;
				if (tSSOAccountItem == null && LSAPI.NewSSOUser(m_pGUIProp, tvSSOAccounts, null, false, false))
				{
					DoReadTabSSO(tabSSO2, true);
				}
			}
			DoSetEnabled(bEnable: true);
			tbSSOCpyUser.Enabled = true;
		}

		private unsafe void tbSSORmvUser_Click(object sender, EventArgs e)
		{
			tbSSORmvUser.Enabled = false;
			DoSetEnabled(bEnable: false);
			TreeNode selectedNode = tvSSOAccounts.SelectedNode;
			if (selectedNode != null)
			{
				TSSOAccountItem tSSOAccountItem = (TSSOAccountItem)selectedNode.Tag;
				if (tSSOAccountItem == null && LSAPI.RemoveSSOUser(m_pGUIProp, tvSSOAccounts, null, false))
				{
					DoReadTabSSO(tabSSO2, true);
				}
			}
			DoSetEnabled(bEnable: true);
		}

		/// <summary>
		/// Needs a selected account item that is marked valid and has a non-null pAPMLogonSSO.
		/// Otherwise nothing is created, but the controls are still re-enabled.
		/// </summary>
		private unsafe void tbSSONewApplication_Click(object sender, EventArgs e)
		{
			TSSOAccountItem tSSOAccountItem = null;
			tbSSONewApplication.Enabled = false;
			DoSetEnabled(bEnable: false);
			TreeNode selectedNode = tvSSOAccounts.SelectedNode;
			if (selectedNode != null)
			{
				tSSOAccountItem = (TSSOAccountItem)selectedNode.Tag;
				if (tSSOAccountItem != null && tSSOAccountItem.bValid)
				{
					TAPMLogonSSO* pAPMLogonSSO = tSSOAccountItem.pAPMLogonSSO;
					if (pAPMLogonSSO != null && LSAPI.NewSSOApplication(m_pGUIProp, tvSSOAccounts, null, false))
					{
						DoReadTabSSO(tabSSO2, true);
					}
				}
			}
			DoSetEnabled(bEnable: true);
			tbSSONewApplication.Enabled = true;
		}

		/// <summary>
		/// Uses the same checks as creating an application. tabSSO2 is re-read only when the
		/// removal reports success.
		/// </summary>
		private unsafe void tbSSORmvApplication_Click(object sender, EventArgs e)
		{
			TSSOAccountItem tSSOAccountItem = null;
			tbSSORmvApplication.Enabled = false;
			DoSetEnabled(bEnable: false);
			TreeNode selectedNode = tvSSOAccounts.SelectedNode;
			if (selectedNode != null)
			{
				tSSOAccountItem = (TSSOAccountItem)selectedNode.Tag;
				if (tSSOAccountItem != null && tSSOAccountItem.bValid)
				{
					TAPMLogonSSO* pAPMLogonSSO = tSSOAccountItem.pAPMLogonSSO;
					if (pAPMLogonSSO != null && LSAPI.RemoveSSOApplication(m_pGUIProp, tvSSOAccounts, null, true))
					{
						DoReadTabSSO(tabSSO2, true);
					}
				}
			}
			DoSetEnabled(bEnable: true);
		}
	}
}
