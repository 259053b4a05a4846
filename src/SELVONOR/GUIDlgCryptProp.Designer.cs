using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELVONOR
{
	public unsafe class TABYLogonAccountsItem
	{
		public bool bValid;
		public TAPMLogonAccounts* pAPMLogonAccounts;
	}

	public unsafe class TSSOItem
	{
		public bool bValid;
		public TLSSingleSignOnINI* pLSSingleSignOnINI;
	}

	public unsafe class TSSOAccountItem
	{
		public bool bValid;
		public TAPMLogonSSO* pAPMLogonSSO;
	}

	public partial class GUIDlgCryptProp : Form
	{
		private IContainer components;
		private Button btnAdminModeAsAdmin;
		private ToolStripButton btnClose;
		private Button btnCryptDrivePlugInAsAdmin;
		private Button btnCryptMailPlugInAsAdmin;
		private Button btnExplorerPlugInAsAdmin;
		private Button btnExportXMLAsAdmin;
		private Button btnImportXMLAsAdmin;
		private Button btnKeyMgmtSystemAsAdmin;
		private Button btnKeySafePlugInAsAdmin;
		private Button btnLogonAccountPass;
		private Button btnLogonAddAsAdmin;
		private Button btnLogonPlugInAsAdmin;
		private Button btnManagerPlugInAsAdmin;
		private ToolStripButton btnMaximize;
		private ToolStripButton btnMinimize;
		private Button btnSSOAddAsAdmin;
		private Button btnSSOPlugInAsAdmin;
		private Button btnSharedDrivePlugInAsAdmin;
		private Button btntabSSOReset;
		private TextBox edtLogonAccountAlias;
		private TextBox edtLogonAccountDomain;
		private TextBox edtLogonAccountEncAlg;
		private TextBox edtLogonAccountEncFile;
		private TextBox edtLogonAccountPass;
		private TextBox edtLogonAccountUser;
		private TextBox edtSSOApplication;
		private ListView lvCryptDrive;
		private ListView lvSSOApplications;
		public bool m_bAutoClose;
		public bool m_bIsSSOAdminCard;
		public bool m_bIsSSOConfigFileValid;
		public bool m_bIsSSOEnvValid;
		public bool m_bIsSSOEnvWriteProtected;
		public bool m_bOnStartUp;
		public bool m_bRegAccessAdm;
		public uint m_dwExpandOption;
		public unsafe HWND__* m_hWndParent;
		public unsafe TLSGUIProp* m_pGUIProp;
		public unsafe TLSOwner* m_pLSOwner;
		public Color m_ptvPropBackColor;
		private PictureBox pbSharedDriveActive;
		private PictureBox pbSharedDriveInactive;
		private Panel pnlLogonAccountProp;
		private RichTextBox reSharedDrivePlugIn;
		private TabPage tabAdmin;
		private TabPage tabAdmin1;
		private TabPage tabAllgemein;
		private TabPage tabAllgemein1;
		private TabPage tabCryptDrive;
		private TabPage tabCryptDrive1;
		private TabPage tabCryptMail;
		private TabPage tabCryptMail1;
		private TabPage tabKeyMgmt;
		private TabPage tabKeyMgmt1;
		private TabPage tabKeyMgmt2;
		private TabPage tabKeySafe;
		private TabPage tabKeySafe1;
		private TabPage tabLogon;
		private TabPage tabLogon1;
		private TabPage tabLogon2;
		private TabPage tabManager;
		private TabPage tabOLE;
		private TabPage tabOLE1;
		private TabPage tabSSO;
		private TabPage tabSSO1;
		private TabPage tabSSO2;
		private TabPage tabSSO3;
		private TabPage tabSSO4;
		private TabControl tabSettings;
		private TabPage tabSharedDrive;
		private TabPage tabSharedDrive1;
		private ToolStripButton tbCryptDriveCheck;
		private ToolStripButton tbCryptDriveClose;
		private ToolStripButton tbCryptDriveModify;
		private ToolStripButton tbCryptDriveOpen;
		private ToolStripButton tbCryptDriveRemove;
		private ToolStripButton tbCryptDriveShortCut;
		private ToolStripButton tbLogonCert;
		private ToolStripButton tbLogonRmvAccount;
		private ToolStripButton tbLogonRmvCard;
		private ToolStripButton tbSSOAppRmv;
		private ToolStripButton tbSSOCpyUser;
		private ToolStripButton tbSSONewApplication;
		private ToolStripButton tbSSONewUser;
		private ToolStripButton tbSSOReset;
		private ToolStripButton tbSSOReset4;
		private ToolStripButton tbSSORmvApplication;
		private ToolStripButton tbSSORmvUser;
		private ToolStripButton tbSharedDriveModify;
		private Button tbSharedDrivePlugInActive;
		private Button tbSharedDrivePlugInInactive;
		private ToolStripButton tbSharedDriveRemove;
		private ToolStripButton tbbtnRunAsAdmin;
		private ToolStrip toolStrip;
		private ToolStrip toolStripAdmin1;
		private ToolStrip toolStripAllgemein1;
		private ToolStrip toolStripCryptDrive;
		private ToolStrip toolStripCryptMail;
		private ToolStrip toolStripKeyMgmt1;
		private ToolStrip toolStripKeyMgmt2;
		private ToolStrip toolStripKeySafe;
		private ToolStrip toolStripLogon1;
		private ToolStrip toolStripLogon2;
		private ToolStrip toolStripOLE;
		private ToolStrip toolStripSSO1;
		private ToolStrip toolStripSSO2;
		private ToolStrip toolStripSSO3;
		private ToolStrip toolStripSSO4;
		private ToolStrip toolStripSharedDrive;
		private ToolTip toolTip;
		private TreeView tvLogonAccounts;
		private TreeView tvProp;
		private TreeView tvSSOAccounts;
		private ListView lvSharedDrive;
		private ToolStripButton btnUpdate;
		private ToolStripButton btnSupport;
		private ToolStripButton btnShop;
		private ToolStripButton btnFacebook;
		private ToolStripButton btnTwitter;
		private Button btntabOLEExtended;
		private Button btntabSharedDriveExtended;
		private Button btntabCryptDriveExtended;
		private Button btntabLogonAccounts;
		private Button btntabLogonExtended;
		private Button btntabSSOAccounts;
		private Button btntabSSOExtended;

		private void InitializeComponent()
		{
			components = new Container();
			toolTip = new ToolTip(components);
			SuspendLayout();

			// the window's own toolStrip
			toolStrip = new ToolStrip();
			btnUpdate = DoNewToolButton(toolStrip, "Update", btnUpdate_Click);
			btnSupport = DoNewToolButton(toolStrip, "Support", btnSupport_Click);
			btnShop = DoNewToolButton(toolStrip, "Shop", btnShop_Click);
			btnFacebook = DoNewToolButton(toolStrip, "Facebook", btnFacebook_Click);
			btnTwitter = DoNewToolButton(toolStrip, "Twitter", btnTwitter_Click);
			tbbtnRunAsAdmin = DoNewToolButton(toolStrip, "Run as administrator", null);
			btnClose = DoNewToolButton(toolStrip, "r", btnClose_Click);
			btnMaximize = DoNewToolButton(toolStrip, "1", null);
			btnMinimize = DoNewToolButton(toolStrip, "0", null);
			foreach (ToolStripButton button in new ToolStripButton[] { btnClose, btnMaximize, btnMinimize })
			{
				button.Alignment = ToolStripItemAlignment.Right;
				button.Font = new Font("Marlett", 9f);
			}
			tbbtnRunAsAdmin.Visible = false;

			// the pages: each one a TabPage that a tvProp node carries in its Tag
			tvProp = new TreeView();
			tvProp.Dock = DockStyle.Left;
			tvProp.Width = 200;
			tvProp.HideSelection = false;
			tvProp.BeforeSelect += tvProp_BeforeSelect;
			tvProp.AfterSelect += tvProp_AfterSelect;
			m_ptvPropBackColor = tvProp.BackColor;
			tabSettings = new TabControl();
			tabSettings.Dock = DockStyle.Fill;

			tabOLE = DoNewPage(tvProp.Nodes, "Explorer plug-in");
			tabOLE1 = DoNewPage(DoLastNodes(), "Extended");
			tabManager = DoNewPage(tvProp.Nodes, "Manager");
			tabSharedDrive = DoNewPage(tvProp.Nodes, "Shared drive");
			tabSharedDrive1 = DoNewPage(DoLastNodes(), "Shares");
			tabCryptDrive = DoNewPage(tvProp.Nodes, "Crypt drive");
			tabCryptDrive1 = DoNewPage(DoLastNodes(), "Extended");
			tabLogon = DoNewPage(tvProp.Nodes, "Logon");
			tabLogon1 = DoNewPage(DoLastNodes(), "Accounts");
			tabLogon2 = DoNewPage(DoLastNodes(), "Extended");
			tabSSO = DoNewPage(tvProp.Nodes, "Single sign-on");
			tabSSO1 = DoNewPage(DoLastNodes(), "Card");
			tabSSO2 = DoNewPage(DoLastNodes(), "Users");
			tabSSO3 = DoNewPage(DoLastNodes(), "Applications");
			tabSSO4 = DoNewPage(DoLastNodes(), "Extended");
			tabCryptMail = DoNewPage(tvProp.Nodes, "Crypt mail");
			tabCryptMail1 = DoNewPage(DoLastNodes(), "Extended");
			tabKeySafe = DoNewPage(tvProp.Nodes, "Key safe");
			tabKeySafe1 = DoNewPage(DoLastNodes(), "Extended");
			tabKeyMgmt = DoNewPage(tvProp.Nodes, "Key management");
			tabKeyMgmt1 = DoNewPage(DoLastNodes(), "Keys");
			tabKeyMgmt2 = DoNewPage(DoLastNodes(), "Extended");
			tabAdmin = DoNewPage(tvProp.Nodes, "Administration");
			tabAdmin1 = DoNewPage(DoLastNodes(), "Import/export");
			tabAllgemein = DoNewPage(tvProp.Nodes, "General");
			tabAllgemein1 = DoNewPage(DoLastNodes(), "Extended");
			tvProp.ExpandAll();

			// Explorer plug-in, manager
			btnExplorerPlugInAsAdmin = DoNewButton(tabOLE, "Run as administrator", null);
			btntabOLEExtended = DoNewButton(tabOLE, "Extended settings", btntabOLEExtended_Click);
			toolStripOLE = DoNewToolStrip(tabOLE);
			btnManagerPlugInAsAdmin = DoNewButton(tabManager, "Run as administrator", null);

			// shared drive: the plug-in, then its shares
			reSharedDrivePlugIn = new RichTextBox();
			reSharedDrivePlugIn.Dock = DockStyle.Top;
			reSharedDrivePlugIn.Height = 40;
			reSharedDrivePlugIn.ReadOnly = true;
			reSharedDrivePlugIn.BorderStyle = BorderStyle.None;
			reSharedDrivePlugIn.BackColor = SystemColors.ButtonFace;
			reSharedDrivePlugIn.Text = "The shared drive plug-in shares crypt drives in the network. Click to switch it on or off.";
			reSharedDrivePlugIn.MouseHover += re_MouseHover;
			reSharedDrivePlugIn.MouseLeave += re_MouseLeave;
			reSharedDrivePlugIn.Click += tbSharedDrivePlugIn_Click;
			btnSharedDrivePlugInAsAdmin = DoNewButton(tabSharedDrive, "Run as administrator", null);
			btntabSharedDriveExtended = DoNewButton(tabSharedDrive, "Shares", btntabSharedDriveExtended_Click);
			tbSharedDrivePlugInInactive = DoNewButton(tabSharedDrive, "Switch the plug-in off", tbSharedDrivePlugIn_Click);
			tbSharedDrivePlugInActive = DoNewButton(tabSharedDrive, "Switch the plug-in on", tbSharedDrivePlugIn_Click);
			tabSharedDrive.Controls.Add(reSharedDrivePlugIn);
			pbSharedDriveInactive = DoNewPicture(tabSharedDrive, Color.Gray);
			pbSharedDriveActive = DoNewPicture(tabSharedDrive, Color.ForestGreen);
			pbSharedDriveActive.Click += tbSharedDrivePlugIn_Click;
			pbSharedDriveInactive.Click += tbSharedDrivePlugIn_Click;
			lvSharedDrive = DoNewListView(tabSharedDrive1, "Share", "Status");
			lvSharedDrive.KeyDown += lvSharedDrive_KeyDown;
			toolStripSharedDrive = DoNewToolStrip(tabSharedDrive1);
			tbSharedDriveModify = DoNewToolButton(toolStripSharedDrive, "Modify", tbSharedDriveModify_Click);
			tbSharedDriveRemove = DoNewToolButton(toolStripSharedDrive, "Remove", tbSharedDriveRemove_Click);

			// crypt drives
			lvCryptDrive = DoNewListView(tabCryptDrive, "Crypt drive", "Status");
			lvCryptDrive.KeyDown += lvCryptDrive_KeyDown;
			btnCryptDrivePlugInAsAdmin = DoNewButton(tabCryptDrive, "Run as administrator", null);
			btntabCryptDriveExtended = DoNewButton(tabCryptDrive, "Extended settings", btntabCryptDriveExtended_Click);
			toolStripCryptDrive = DoNewToolStrip(tabCryptDrive);
			tbCryptDriveCheck = DoNewToolButton(toolStripCryptDrive, "Check", tbCryptDriveCheck_Click);
			tbCryptDriveShortCut = DoNewToolButton(toolStripCryptDrive, "Shortcut", tbCryptDriveShortCut_Click);
			tbCryptDriveOpen = DoNewToolButton(toolStripCryptDrive, "Open", tbCryptDriveOpen_Click);
			tbCryptDriveClose = DoNewToolButton(toolStripCryptDrive, "Close", tbCryptDriveClose_Click);
			tbCryptDriveModify = DoNewToolButton(toolStripCryptDrive, "Modify", tbCryptDriveModify_Click);
			tbCryptDriveRemove = DoNewToolButton(toolStripCryptDrive, "Remove", tbCryptDriveRemove_Click);

			// logon: the accounts and the chosen account's properties
			btnLogonPlugInAsAdmin = DoNewButton(tabLogon, "Run as administrator", null);
			btntabLogonExtended = DoNewButton(tabLogon, "Extended settings", btntabLogonExtended_Click);
			btntabLogonAccounts = DoNewButton(tabLogon, "Logon accounts", btntabLogonAccounts_Click);
			tvLogonAccounts = new TreeView();
			tvLogonAccounts.Dock = DockStyle.Fill;
			tvLogonAccounts.HideSelection = false;
			tvLogonAccounts.BeforeSelect += (s, e) => DoSaveTabLogon(tabLogon1);
			tvLogonAccounts.AfterSelect += tvLogonAccounts_AfterSelect;
			tvLogonAccounts.KeyDown += tvLogonAccounts_KeyDown;
			tabLogon1.Controls.Add(tvLogonAccounts);
			pnlLogonAccountProp = new Panel();
			pnlLogonAccountProp.Dock = DockStyle.Right;
			pnlLogonAccountProp.Width = 260;
			tabLogon1.Controls.Add(pnlLogonAccountProp);
			edtLogonAccountEncAlg = DoNewEdit(pnlLogonAccountProp, "Algorithm");
			edtLogonAccountEncFile = DoNewEdit(pnlLogonAccountProp, "File");
			edtLogonAccountDomain = DoNewEdit(pnlLogonAccountProp, "Domain");
			edtLogonAccountPass = DoNewEdit(pnlLogonAccountProp, "Password");
			edtLogonAccountPass.PasswordChar = '*';
			edtLogonAccountAlias = DoNewEdit(pnlLogonAccountProp, "Alias");
			edtLogonAccountAlias.MaxLength = 64;
			edtLogonAccountUser = DoNewEdit(pnlLogonAccountProp, "User");
			btnLogonAccountPass = new Button();
			btnLogonAccountPass.Dock = DockStyle.Right;
			btnLogonAccountPass.Width = 30;
			btnLogonAccountPass.Text = "...";
			btnLogonAccountPass.Click += btnLogonAccountPass_Click;
			edtLogonAccountPass.Parent.Controls.Add(btnLogonAccountPass);
			btnLogonAddAsAdmin = DoNewButton(tabLogon1, "Run as administrator", null);
			toolStripLogon1 = DoNewToolStrip(tabLogon1);
			tbLogonRmvAccount = DoNewToolButton(toolStripLogon1, "Remove account", tbLogonRmvAccount_Click);
			tbLogonRmvCard = DoNewToolButton(toolStripLogon1, "Remove card", tbLogonRmvCard_Click);
			toolStripLogon2 = DoNewToolStrip(tabLogon2);
			tbLogonCert = DoNewToolButton(toolStripLogon2, "Logon certificate", tbLogonCert_Click);

			// single sign-on: the card, the users with their applications, the applications
			btnSSOPlugInAsAdmin = DoNewButton(tabSSO, "Run as administrator", null);
			btntabSSOReset = DoNewButton(tabSSO, "Reset", tbSSOReset_Click);
			btntabSSOExtended = DoNewButton(tabSSO, "Extended settings", btntabSSOExtended_Click);
			btntabSSOAccounts = DoNewButton(tabSSO, "Users", btntabSSOAccounts_Click);
			toolStripSSO1 = DoNewToolStrip(tabSSO1);
			tbSSOReset = DoNewToolButton(toolStripSSO1, "Reset", tbSSOReset_Click);
			tvSSOAccounts = new TreeView();
			tvSSOAccounts.Dock = DockStyle.Fill;
			tvSSOAccounts.HideSelection = false;
			tvSSOAccounts.KeyDown += tvSSOAccounts_KeyDown;
			// what can be removed follows the chosen node: a user (no tag) or one of its applications
			tvSSOAccounts.AfterSelect += (s, e) =>
			{
				tbSSORmvUser.Enabled = tbSSONewUser.Enabled && (e.Node != null) && (e.Node.Tag == null);
				tbSSORmvApplication.Enabled = tbSSONewUser.Enabled && (e.Node?.Tag != null);
			};
			tabSSO2.Controls.Add(tvSSOAccounts);
			btnSSOAddAsAdmin = DoNewButton(tabSSO2, "Run as administrator", null);
			toolStripSSO2 = DoNewToolStrip(tabSSO2);
			tbSSONewUser = DoNewToolButton(toolStripSSO2, "New user", tbSSONewUser_Click);
			tbSSOCpyUser = DoNewToolButton(toolStripSSO2, "Copy user", tbSSOCpyUser_Click);
			tbSSORmvUser = DoNewToolButton(toolStripSSO2, "Remove user", tbSSORmvUser_Click);
			tbSSONewApplication = DoNewToolButton(toolStripSSO2, "New application", tbSSONewApplication_Click);
			tbSSORmvApplication = DoNewToolButton(toolStripSSO2, "Remove application", tbSSORmvApplication_Click);
			lvSSOApplications = DoNewListView(tabSSO3, "Application (checked: active)");
			lvSSOApplications.CheckBoxes = true;
			lvSSOApplications.ItemChecked += lvSSOApplications_ItemChecked;
			lvSSOApplications.KeyDown += lvSSOApplications_KeyDown;
			lvSSOApplications.SelectedIndexChanged += (s, e) =>
				edtSSOApplication.Text = (lvSSOApplications.SelectedItems.Count > 0) ? lvSSOApplications.SelectedItems[0].Text : "";
			edtSSOApplication = DoNewEdit(tabSSO3, "Name of the chosen application");
			edtSSOApplication.MaxLength = 256;
			edtSSOApplication.Parent.Dock = DockStyle.Bottom;
			edtSSOApplication.Leave += edtSSOApplication_Leave;
			toolStripSSO3 = DoNewToolStrip(tabSSO3);
			tbSSOAppRmv = DoNewToolButton(toolStripSSO3, "Remove application", tbSSOAppRmv_Click);
			toolStripSSO4 = DoNewToolStrip(tabSSO4);
			tbSSOReset4 = DoNewToolButton(toolStripSSO4, "Reset", tbSSOReset_Click);

			// crypt mail, key safe, key management, administration, general
			btnCryptMailPlugInAsAdmin = DoNewButton(tabCryptMail, "Run as administrator", null);
			toolStripCryptMail = DoNewToolStrip(tabCryptMail);
			btnKeySafePlugInAsAdmin = DoNewButton(tabKeySafe, "Run as administrator", null);
			toolStripKeySafe = DoNewToolStrip(tabKeySafe);
			btnKeyMgmtSystemAsAdmin = DoNewButton(tabKeyMgmt, "Run as administrator", null);
			toolStripKeyMgmt1 = DoNewToolStrip(tabKeyMgmt1);
			toolStripKeyMgmt2 = DoNewToolStrip(tabKeyMgmt2);
			btnAdminModeAsAdmin = DoNewButton(tabAdmin, "Run as administrator", null);
			btnImportXMLAsAdmin = DoNewButton(tabAdmin1, "Import XML as administrator", null);
			btnExportXMLAsAdmin = DoNewButton(tabAdmin1, "Export XML as administrator", null);
			toolStripAdmin1 = DoNewToolStrip(tabAdmin1);
			toolStripAllgemein1 = DoNewToolStrip(tabAllgemein1);

			// the window
			ClientSize = new Size(780, 500);
			Controls.Add(tabSettings);
			Controls.Add(tvProp);
			Controls.Add(toolStrip);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "SELVONOR - Settings";
			Shown += GUIDlgCryptProp_Shown;
			FormClosing += GUIDlgCryptProp_FormClosing;
			ResumeLayout(false);
			PerformLayout();
		}

		private TabPage DoNewPage(TreeNodeCollection pNodes, string sText)
		{
			TabPage page = new TabPage(sText);
			page.UseVisualStyleBackColor = true;
			pNodes.Add(new TreeNode(sText) { Tag = page });
			return page;
		}

		private TreeNodeCollection DoLastNodes() => tvProp.Nodes[tvProp.Nodes.Count - 1].Nodes;

		private ToolStrip DoNewToolStrip(Control pParent)
		{
			ToolStrip strip = new ToolStrip();
			strip.GripStyle = ToolStripGripStyle.Hidden;
			pParent.Controls.Add(strip);
			return strip;
		}

		private ToolStripButton DoNewToolButton(ToolStrip pStrip, string sText, EventHandler pClick)
		{
			ToolStripButton button = new ToolStripButton(sText);
			if (pClick != null)
				button.Click += pClick;
			pStrip.Items.Add(button);
			return button;
		}

		private Button DoNewButton(Control pParent, string sText, EventHandler pClick)
		{
			Button button = new Button();
			button.Dock = DockStyle.Top;
			button.Height = 28;
			button.Text = sText;
			if (pClick != null)
				button.Click += pClick;
			pParent.Controls.Add(button);
			return button;
		}

		private PictureBox DoNewPicture(Control pParent, Color cColor)
		{
			PictureBox picture = new PictureBox();
			picture.Dock = DockStyle.Top;
			picture.Height = 6;
			picture.BackColor = cColor;
			pParent.Controls.Add(picture);
			return picture;
		}

		private ListView DoNewListView(Control pParent, params string[] aColumns)
		{
			ListView list = new ListView();
			list.Dock = DockStyle.Fill;
			list.View = View.Details;
			list.FullRowSelect = true;
			list.MultiSelect = false;
			list.HideSelection = false;
			foreach (string sColumn in aColumns)
				list.Columns.Add(sColumn, 240);
			pParent.Controls.Add(list);
			return list;
		}

		private TextBox DoNewEdit(Control pParent, string sText)
		{
			GroupBox group = new GroupBox();
			group.Dock = DockStyle.Top;
			group.Height = 44;
			group.Text = sText;
			TextBox edit = new TextBox();
			edit.Dock = DockStyle.Fill;
			group.Controls.Add(edit);
			pParent.Controls.Add(group);
			return edit;
		}

		public void DoShowNormal()
		{
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			Show();
			Activate();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DoReadTabFromReg(TabPage pTabPage)
		{
			bool bReturn = (pTabPage != null) ? true : false;

			if (bReturn == true)
			{
				// the page shown is the only one in tabSettings (add it before the old one goes: Mono
				// moves the focus out of a removed page into tabSettings' selected page)
				if (tabSettings.TabPages.Contains(pTabPage) == false)
					tabSettings.TabPages.Add(pTabPage);
				tabSettings.SelectedTab = pTabPage;
				while (tabSettings.TabPages.Count > 1)
					tabSettings.TabPages.Remove((tabSettings.TabPages[0] != pTabPage) ? tabSettings.TabPages[0] : tabSettings.TabPages[1]);

				if ((pTabPage == tabSharedDrive) || (pTabPage == tabSharedDrive1))
					bReturn = DoReadTabSharedDrive(pTabPage, false);
				else if ((pTabPage == tabCryptDrive) || (pTabPage == tabCryptDrive1))
					bReturn = DoReadTabCryptDrive(pTabPage, false);
				else if ((pTabPage == tabLogon) || (pTabPage == tabLogon1) || (pTabPage == tabLogon2))
					bReturn = DoReadTabLogon(pTabPage, false);
				else if ((pTabPage == tabSSO) || (pTabPage == tabSSO1) || (pTabPage == tabSSO2) || (pTabPage == tabSSO3) || (pTabPage == tabSSO4))
					bReturn = DoReadTabSSO(pTabPage, false);
			}
			return (bReturn);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoReadTabSharedDrive(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bIntern)
		{
			bool bActive = LSAPI.IsSharedDrivePlugInActive(m_pLSOwner);

			if (pTabPage == tabSharedDrive)
			{
				pbSharedDriveActive.Visible = bActive;
				pbSharedDriveInactive.Visible = !bActive;
				tbSharedDrivePlugInActive.Visible = !bActive;
				tbSharedDrivePlugInInactive.Visible = bActive;
			}
			else if (pTabPage == tabSharedDrive1)
			{
				LSAPI.ReadShares(m_pGUIProp, lvSharedDrive);
				bActive = ((bActive == true) && (m_bRegAccessAdm == true) && (lvSharedDrive.Items.Count > 0)) ? true : false;
				tbSharedDriveModify.Enabled = bActive;
				tbSharedDriveRemove.Enabled = bActive;
			}
			return (pTabPage != null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoReadTabCryptDrive(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bIntern)
		{
			bool bChange;

			if (pTabPage == tabCryptDrive)
			{
				LSAPI.ReadCryptDrives(m_pGUIProp, lvCryptDrive);
				bChange = ((m_bRegAccessAdm == true) && (lvCryptDrive.Items.Count > 0)) ? true : false;
				tbCryptDriveModify.Enabled = bChange;
				tbCryptDriveRemove.Enabled = bChange;
			}
			return (pTabPage != null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoReadTabLogon(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bIntern)
		{
			if (pTabPage == tabLogon1)
			{
				LSAPI.ReadLogonAccounts(m_pGUIProp, tvLogonAccounts);
				tvLogonAccounts_AfterSelect(tvLogonAccounts, null);
			}
			tbLogonCert.Enabled = ((m_bRegAccessAdm == true) && (LSAPI.FLS_IS_CREATEOBJECT(m_pLSOwner) == true)) ? true : false;
			return (pTabPage != null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoReadTabSSO(TabPage pTabPage, [MarshalAs(UnmanagedType.U1)] bool bIntern)
		{
			bool bChange;

			DoReadSSOCardStatus(!bIntern);
			bChange = ((m_bRegAccessAdm == true) && (m_bIsSSOEnvValid == true) && (m_bIsSSOEnvWriteProtected == false) && (m_bIsSSOConfigFileValid == true)) ? true : false;
			foreach (ToolStripButton button in new ToolStripButton[] { tbSSOReset, tbSSOReset4, tbSSONewUser, tbSSOCpyUser, tbSSORmvUser, tbSSONewApplication, tbSSORmvApplication, tbSSOAppRmv })
				button.Enabled = bChange;
			btntabSSOReset.Enabled = bChange;
			edtSSOApplication.Enabled = bChange;

			if (pTabPage == tabSSO2)
				LSAPI.ReadSSOAccounts(m_pGUIProp, tvSSOAccounts);
			else if (pTabPage == tabSSO3)
				LSAPI.ReadSSOApplications(m_pGUIProp, lvSSOApplications);
			return (pTabPage != null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoSaveTabLogon(TabPage pTabPage)
		{
			TreeNode node = tvLogonAccounts.SelectedNode;
			TABYLogonAccountsItem aItem = (node != null) ? (TABYLogonAccountsItem)(node.Tag) : null;

			// the alias may be changed here, and the password once shown for an administrator
			if ((aItem != null) && (aItem.bValid == true) && (aItem.pAPMLogonAccounts != null) && (edtLogonAccountAlias.Enabled == true))
				LSAPI.StrSet(aItem.pAPMLogonAccounts->aTmplAccount.aAlias, edtLogonAccountAlias.Text, 65);
			if ((aItem != null) && (aItem.bValid == true) && (aItem.pAPMLogonAccounts != null) && (edtLogonAccountPass.Enabled == true))
			{
				LSAPI.StrSet(aItem.pAPMLogonAccounts->aLSLogonAccountProp.aPassword, edtLogonAccountPass.Text, 513);
				LSAPI.SaveLogonAccountProp(m_pLSOwner, aItem.pAPMLogonAccounts->aTmplAccount.aCertRecCryptFile, &(aItem.pAPMLogonAccounts->aLSLogonAccountProp));
			}
			return (pTabPage != null);
		}

		// these pages keep no setting of their own here: what they change goes to the core at once
		public bool DoSaveTabOLE(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabSharedDrive(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabCryptDrive(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabSSO(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabCryptMail(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabKeySafe(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabKeyMgmt(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabAdmin(TabPage pTabPage) => (pTabPage != null);
		public bool DoSaveTabAllgemein(TabPage pTabPage) => (pTabPage != null);

		private unsafe void APMSaveWindowRect()
		{
			LSAPI.SaveCryptPropRect(m_pLSOwner, (WindowState == FormWindowState.Normal) ? Bounds : RestoreBounds);
		}

		private unsafe void tbSharedDriveModify_Click(object sender, EventArgs e)
		{
			tbSharedDriveModify.Enabled = false;
			LSAPI.ModifyShare(m_pGUIProp, lvSharedDrive, false);
			tbSharedDriveModify.Enabled = true;
		}

		private unsafe void tbSharedDriveRemove_Click(object sender, EventArgs e)
		{
			tbSharedDriveRemove.Enabled = false;
			if (LSAPI.ModifyShare(m_pGUIProp, lvSharedDrive, true) == true)
				DoReadTabSharedDrive(tabSharedDrive1, false);
			else
				tbSharedDriveRemove.Enabled = true;
		}

		private unsafe void tbCryptDriveModify_Click(object sender, EventArgs e)
		{
			tbCryptDriveModify.Enabled = false;
			LSAPI.ModifyCryptDrive(m_pGUIProp, lvCryptDrive, false);
			tbCryptDriveModify.Enabled = true;
		}

		private unsafe void tbCryptDriveRemove_Click(object sender, EventArgs e)
		{
			tbCryptDriveRemove.Enabled = false;
			if (LSAPI.ModifyCryptDrive(m_pGUIProp, lvCryptDrive, true) == true)
				DoReadTabCryptDrive(tabCryptDrive, false);
			else
				tbCryptDriveRemove.Enabled = true;
		}

		private unsafe void tbSSOAppRmv_Click(object sender, EventArgs e)
		{
			tbSSOAppRmv.Enabled = false;
			DoSetEnabled(false);
			if (LSAPI.DeleteSSOApplication(m_pGUIProp, lvSSOApplications, true) == true)
			{
				DoReadTabSSO(tabSSO3, true);
			}
			DoSetEnabled(true);
			tbSSOAppRmv.Enabled = true;
		}
	}
}
