using System;
using System.ComponentModel;
using System.Drawing;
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
		private ToolStripButton tbSharedDrivePlugInActive;
		private ToolStripButton tbSharedDrivePlugInInactive;
		private ToolStripButton tbSharedDriveRemove;
		private Button tbbtnRunAsAdmin;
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

		private void InitializeComponent()
		{
			// WIP
		}

		public void DoShowNormal()
		{
			if (WindowState == FormWindowState.Minimized)
				WindowState = FormWindowState.Normal;
			Show();
			Activate();
		}

		// WIP: DoReadTabFromReg, DoReadTab..., DoSaveTab..., APMSaveWindowRect, handlers
		public bool DoReadTabFromReg(TabPage pTabPage) => true;
		public bool DoReadTabLogon(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabSSO(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabSharedDrive(TabPage pTabPage, bool bIntern) => true;
		public bool DoSaveTabOLE(TabPage pTabPage) => true;
		public bool DoSaveTabSharedDrive(TabPage pTabPage) => true;
		public bool DoSaveTabCryptDrive(TabPage pTabPage) => true;
		public bool DoSaveTabLogon(TabPage pTabPage) => true;
		public bool DoSaveTabSSO(TabPage pTabPage) => true;
		public bool DoSaveTabCryptMail(TabPage pTabPage) => true;
		public bool DoSaveTabKeySafe(TabPage pTabPage) => true;
		public bool DoSaveTabKeyMgmt(TabPage pTabPage) => true;
		public bool DoSaveTabAdmin(TabPage pTabPage) => true;
		public bool DoSaveTabAllgemein(TabPage pTabPage) => true;
		private void APMSaveWindowRect() { }
		private void tbSharedDriveModify_Click(object sender, EventArgs e) { }
		private void tbSharedDriveRemove_Click(object sender, EventArgs e) { }
		private void tbCryptDriveModify_Click(object sender, EventArgs e) { }
		private void tbCryptDriveRemove_Click(object sender, EventArgs e) { }
		private void tbSSOAppRmv_Click(object sender, EventArgs e) { }
	}
}
