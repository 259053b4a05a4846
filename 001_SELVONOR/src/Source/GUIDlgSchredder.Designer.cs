using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SELVONOR
{
	public partial class GUIDlgSchredder : Form
	{
		private IContainer components;
		public bool m_bRegAccessAdm;
		public unsafe TLSOwner* m_pLSOwner;
		public unsafe TLSUserConfig* m_pLSUserConfig;
		public unsafe TLSGUIProp* m_pGUIProp;
		public unsafe sbyte* m_pProductID;
		private ToolStripButton btnClose;
		private ToolStripButton btnReg;
		private Button btnWipe;
		private Label lblStatusInfo;
		private Label lblWipeFilesLevelInfo;
		private ListView lvDupeFiles;
		private ListView lvProgress1;
		private ListView lvProgress2;
		private ListView lvTempDirs;
		private ListView lvWipeFiles;
		public uint m_FIDDupeList;
		public bool m_bGlobalAbort;
		public bool m_bReadOnlyDupeList;
		public bool m_bUpdateDupeList;
		public bool m_bUpdateFileList;
		public uint m_dwOption;
		public uint m_dwSecureLevel;
		public unsafe sbyte* m_pDrives;
		public unsafe TLSStringList* m_pDropFileList;
		public unsafe TLSStringList* m_pDupeFileList;
		public TreeNode m_pLastFuncNode;
		public unsafe TLSStringList* m_pRemoveFileList;
		public unsafe TLSStringList* m_pWipeFileList;
		public unsafe TLSWipeInfoEnv* m_pWipeInfoEnv;
		public unsafe TLSStringList* m_pWorkFileList;
		public unsafe sbyte* m_psbInfoWipeFile;
		private Panel pnlOverviewBackground;
		private Panel pnlOverviewComplete;
		private Panel pnlOverviewDrives;
		private Panel pnlOverviewFiles;
		private Panel pnlOverviewInternet;
		private Panel pnlOverviewTemp;
		private TabControl tabWipe;
		private ToolStripButton tbExtendedSettings;
		private ToolStripButton tbOpenDupeFile;
		private ToolStripButton tbOpenWipeFile;
		private ToolStripButton tbRemoveWipeFile;
		private ToolStripButton tbUSBInstall;
		private ToolStripButton tbWindowsTrash;
		private TrackBar tbWipeFilesRmvLevel;
		private ToolStripButton tbbtnAbout;
		private ToolStripButton tbbtnChkUpdate;
		private ToolStripButton tbbtnHelp;
		private Button tbbtnRunAsAdmin;
		private ToolStripButton tbbtnUpdate;
		private Timer tmrInsertUSB;
		private Timer tmrWipeBackground;
		private ToolStrip toolStripDestroyDrives;
		private ToolStrip toolStripDupeFiles;
		private ToolStrip toolStripOverview;
		private ToolStrip toolStripScanDrives;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStrip toolStripTempDirs;
		private ToolStrip toolStripTempFiles;
		private ToolStrip toolStripWipeBackground;
		private ToolStrip toolStripWipeComplete;
		private ToolStrip toolStripWipeFiles;
		private ToolStrip toolStripWipeFreeBAT;
		private ToolStrip toolStripWipeFreeSpace;
		private ToolStrip toolStripWipeInternet;
		private TabPage tsComplete;
		private TabPage tsDestroyDrive;
		private TabPage tsDupeFiles;
		private TabPage tsExecuteAsAdmin;
		private TabPage tsFiles;
		private TabPage tsFreeBAT;
		private TabPage tsInternet;
		private TabPage tsOverview;
		private TabPage tsProgress;
		private TabPage tsScanDrive;
		private TabPage tsTempDirs;
		private TabPage tsTempFiles;
		private TabPage tsWipeBackground;
		private TabPage tsWipeDrives;
		private TabPage tsWipeFiles;
		private TabPage tsWipeFreeSpace;
		private TabPage tsWipeInternet;
		private TabPage tsWipeTemp;
		private TreeView tvFunc;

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

		// WIP: the missing members
		private bool OnMsgApp(Message m) => false;
		public bool DoReadTabOverview(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabComplete(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabFiles(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabWipeDrives(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabWipeTemp(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabWipeInternet(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabWipeBackground(TabPage pTabPage, bool bIntern) => true;
		public bool DoReadTabFreeBAT(TabPage pTabPage, bool bIntern) => true;
		public bool DoSaveTabToReg(TabPage pTabPage) => true;
		public bool DoSetEnable(bool bEnable, bool bAll) => true;
		public bool DoAddFileToList(ListView pLV, bool bDir) => true;
		public bool DoRemoveFileFromList(ListView pLV) => true;
		public bool DoOpenFile(ListView pLV, int iIndex) => true;
		public unsafe bool DoClearRecycle(ListView pLV, TLSStringList* pList, TLSStringList* pWorkList, TLSStringList* pRemoveList) => true;
		private void btnAdminCall_Click(object sender, EventArgs e) { }
	}
}
