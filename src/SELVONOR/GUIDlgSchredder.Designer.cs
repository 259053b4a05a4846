using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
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

        private ToolStrip toolStrip;
        private ToolStripButton tbbtnUpdate;
        private ToolStripButton tbbtnHelp;
        private ToolStripButton tbbtnAbout;
        private ToolStripButton btnFacebook;
        private ToolStripButton btnTwitter;
        private ToolStripButton btnSupport;
        private ToolStripButton btnShop;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tbbtnChkUpdate;
        private ToolStripButton btnClose;
        private ToolStripButton btnReg;
        private ToolStripButton tbbtnRunAsAdmin;
        private TreeView tvFunc;
        private TabControl tabWipe;
        private Panel pnlStatus;
        private Label lblStatusInfo;
        private Button btnWipe;
        private Timer tmrInsertUSB;
        private Timer tmrWipeBackground;

        private TabPage tsOverview;
        private ToolStrip toolStripOverview;
        private ToolStripButton tbUSBInstall;
        private ToolStripButton tbExtendedSettings;
        private Panel pnlOverviewComplete;
        private Panel pnlOverviewFiles;
        private Panel pnlOverviewDrives;
        private Panel pnlOverviewTemp;
        private Panel pnlOverviewInternet;
        private Panel pnlOverviewBackground;
        private TabPage tsComplete;
        private ToolStrip toolStripWipeComplete;
        private TabPage tsFiles;
        private TabPage tsWipeFiles;
        private ToolStrip toolStripWipeFiles;
        private ToolStripButton tbAddWipeFile;
        private ToolStripButton tbAddWipeDir;
        private ToolStripButton tbRemoveWipeFile;
        private ToolStripButton tbOpenWipeFile;
        private ToolStripButton tbWindowsTrash;
        private ListView lvWipeFiles;
        private Panel pnlWipeFilesLevel;
        private TrackBar tbWipeFilesRmvLevel;
        private Label lblWipeFilesLevelInfo;
        private TabPage tsDupeFiles;
        private ToolStrip toolStripDupeFiles;
        private ToolStripButton tbAddDupeFile;
        private ToolStripButton tbAddDupeDir;
        private ToolStripButton tbOpenDupeFile;
        private ListView lvDupeFiles;
        private TabPage tsWipeDrives;
        private TabPage tsWipeFreeSpace;
        private ToolStrip toolStripWipeFreeSpace;
        private TabPage tsDestroyDrive;
        private ToolStrip toolStripDestroyDrives;
        private TabPage tsScanDrive;
        private ToolStrip toolStripScanDrives;
        private TabPage tsWipeTemp;
        private TabPage tsTempFiles;
        private ToolStrip toolStripTempFiles;
        private TabPage tsTempDirs;
        private ToolStrip toolStripTempDirs;
        private ListView lvTempDirs;
        private TabPage tsInternet;
        private TabPage tsWipeInternet;
        private ToolStrip toolStripWipeInternet;
        private TabPage tsWipeBackground;
        private ToolStrip toolStripWipeBackground;
        private TabPage tsFreeBAT;
        private ToolStrip toolStripWipeFreeBAT;
        private TabPage tsExecuteAsAdmin;
        private TabPage tsProgress;
        private ListView lvProgress1;
        private ListView lvProgress2;
        private Button btnStartProgress;
        private Button btnPauseProgress;
        private Button btnCancelProgress;

        private void InitializeComponent() {
            this.components = new Container();

            // the window's own toolStrip
            this.tbbtnUpdate = NewToolButton("Update", this.btnUpdate_Click);
            this.tbbtnHelp = NewToolButton("Help", this.btnHelp_Click);
            this.tbbtnAbout = NewToolButton("About", this.btnAbout_Click);
            this.btnFacebook = NewToolButton("Facebook", this.btnFacebook_Click);
            this.btnTwitter = NewToolButton("Twitter", this.btnTwitter_Click);
            this.btnSupport = NewToolButton("Support", this.btnSupport_Click);
            this.btnShop = NewToolButton("Shop", this.btnShop_Click);
            this.toolStripSeparator4 = new ToolStripSeparator();
            this.tbbtnChkUpdate = NewToolButton("Check for updates", null);
            this.btnClose = NewToolButton("Close", this.btnClose_Click);
            this.btnClose.Alignment = ToolStripItemAlignment.Right;
            this.btnReg = NewToolButton("Register", this.btnReg_Click);
            this.btnReg.Alignment = ToolStripItemAlignment.Right;
            this.tbbtnRunAsAdmin = NewToolButton("Run as administrator", this.btnAdminCall_Click);
            this.tbbtnRunAsAdmin.Alignment = ToolStripItemAlignment.Right;
            this.tbbtnRunAsAdmin.Visible = false;
            this.toolStrip = NewToolStrip(null, this.tbbtnUpdate, this.tbbtnHelp, this.tbbtnAbout, this.btnFacebook, this.btnTwitter,
                this.btnSupport, this.btnShop, this.toolStripSeparator4, this.tbbtnChkUpdate, this.btnClose, this.btnReg, this.tbbtnRunAsAdmin);

            // overview
            this.tbUSBInstall = NewToolButton("Install USB plug-in", this.tbUSBInstall_Click);
            this.tbUSBInstall.Enabled = false;
            this.tbExtendedSettings = NewToolButton("Extended settings", this.tbExtendedSettings_Click);
            this.toolStripOverview = NewToolStrip("Overview", this.tbUSBInstall, this.tbExtendedSettings);
            this.pnlOverviewComplete = NewOverviewPanel(0, "Complete: wipe files, temporary folders and internet traces in one run.");
            this.pnlOverviewFiles = NewOverviewPanel(1, "Files: wipe chosen files and folders beyond recovery, find duplicate files.");
            this.pnlOverviewDrives = NewOverviewPanel(2, "Drives: wipe the free space, destroy or scan a drive.");
            this.pnlOverviewTemp = NewOverviewPanel(3, "Temporary files: wipe temporary files and folders.");
            this.pnlOverviewInternet = NewOverviewPanel(4, "Internet: wipe the traces of browsing.");
            this.pnlOverviewBackground = NewOverviewPanel(5, "Background: wipe while you work.");
            this.tsOverview = NewPage("Overview", null, this.toolStripOverview, this.pnlOverviewComplete, this.pnlOverviewFiles,
                this.pnlOverviewDrives, this.pnlOverviewTemp, this.pnlOverviewInternet, this.pnlOverviewBackground);

            this.toolStripWipeComplete = NewToolStrip("Complete wipe");
            this.tsComplete = NewPage("Complete wipe", "Wipes files, temporary folders and internet traces in one run.", this.toolStripWipeComplete);
            this.tsFiles = NewPage("Files", "Wipe files and folders, or find duplicate files.", null);

            // wipe files
            this.tbAddWipeFile = NewToolButton("Add file", this.tbAddWipeFile_Click);
            this.tbAddWipeDir = NewToolButton("Add folder", this.tbAddWipeDir_Click);
            this.tbRemoveWipeFile = NewToolButton("Remove", this.tbRemoveWipeFile_Click);
            this.tbOpenWipeFile = NewToolButton("Open", this.tbOpenWipeFile_Click);
            this.tbWindowsTrash = NewToolButton("Empty recycle bin", this.tbWindowsTrash_Click);
            this.toolStripWipeFiles = NewToolStrip("Wipe files", this.tbAddWipeFile, this.tbAddWipeDir, this.tbRemoveWipeFile,
                this.tbOpenWipeFile, this.tbWindowsTrash);
            this.lvWipeFiles = NewListView("File", false);
            this.lvWipeFiles.SelectedIndexChanged += new EventHandler(this.lvWipeFiles_SelectedIndexChanged);
            this.lvWipeFiles.DoubleClick += new EventHandler(this.lvWipeFiles_DoubleClick);
            this.lvWipeFiles.KeyDown += new KeyEventHandler(this.lvWipeFiles_KeyDown);
            this.tbWipeFilesRmvLevel = new TrackBar();
            this.tbWipeFilesRmvLevel.Dock = DockStyle.Left;
            this.tbWipeFilesRmvLevel.Width = 180;
            this.tbWipeFilesRmvLevel.Minimum = 0;
            this.tbWipeFilesRmvLevel.Maximum = 5;
            this.tbWipeFilesRmvLevel.ValueChanged += new EventHandler(this.tbRmvLevel_ValueChanged);
            this.lblWipeFilesLevelInfo = new Label();
            this.lblWipeFilesLevelInfo.Dock = DockStyle.Fill;
            this.lblWipeFilesLevelInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.pnlWipeFilesLevel = new Panel();
            this.pnlWipeFilesLevel.Dock = DockStyle.Bottom;
            this.pnlWipeFilesLevel.Height = 50;
            this.pnlWipeFilesLevel.Controls.Add(this.lblWipeFilesLevelInfo);
            this.pnlWipeFilesLevel.Controls.Add(this.tbWipeFilesRmvLevel);
            this.tsWipeFiles = NewPage("Wipe files", null, this.toolStripWipeFiles, this.lvWipeFiles, this.pnlWipeFilesLevel);

            // duplicate files
            this.tbAddDupeFile = NewToolButton("Add file", this.tbAddDupeFile_Click);
            this.tbAddDupeDir = NewToolButton("Add folder", this.tbAddDupeDir_Click);
            this.tbOpenDupeFile = NewToolButton("Open", this.tbOpenDupeFile_Click);
            this.toolStripDupeFiles = NewToolStrip("Duplicate files", this.tbAddDupeFile, this.tbAddDupeDir, this.tbOpenDupeFile);
            this.lvDupeFiles = NewListView("File", true);
            this.lvDupeFiles.ItemChecked += new ItemCheckedEventHandler(this.lvDupeFiles_ItemChecked);
            this.lvDupeFiles.SelectedIndexChanged += new EventHandler(this.lvDupeFiles_SelectedIndexChanged);
            this.lvDupeFiles.DoubleClick += new EventHandler(this.lvDupeFiles_DoubleClick);
            this.lvDupeFiles.KeyDown += new KeyEventHandler(this.lvDupeFiles_KeyDown);
            this.tsDupeFiles = NewPage("Duplicate files", null, this.toolStripDupeFiles, this.lvDupeFiles);

            // drives
            this.tsWipeDrives = NewPage("Drives", "Wipe the free space of a drive, destroy or scan a drive.", null);
            this.toolStripWipeFreeSpace = NewToolStrip("Wipe free space");
            this.tsWipeFreeSpace = NewPage("Wipe free space", "Overwrites the free space of a drive.", this.toolStripWipeFreeSpace);
            this.toolStripDestroyDrives = NewToolStrip("Destroy drive");
            this.tsDestroyDrive = NewPage("Destroy drive", "Overwrites a whole drive.", this.toolStripDestroyDrives);
            this.toolStripScanDrives = NewToolStrip("Scan drive");
            this.tsScanDrive = NewPage("Scan drive", "Finds the remains of deleted files on a drive.", this.toolStripScanDrives);

            // temporary files
            this.tsWipeTemp = NewPage("Temporary files", "Wipe temporary files and folders.", null);
            this.toolStripTempFiles = NewToolStrip("Temporary files");
            this.tsTempFiles = NewPage("Temporary files", "Wipes the temporary files of Windows and the programs.", this.toolStripTempFiles);
            this.toolStripTempDirs = NewToolStrip("Temporary folders");
            this.lvTempDirs = NewListView("Folder", true);
            this.tsTempDirs = NewPage("Temporary folders", null, this.toolStripTempDirs, this.lvTempDirs);

            // internet, background, free BAT
            this.tsInternet = NewPage("Internet", "Wipe the traces of browsing.", null);
            this.toolStripWipeInternet = NewToolStrip("Internet traces");
            this.tsWipeInternet = NewPage("Internet traces", "Wipes caches, cookies and histories of the browsers.", this.toolStripWipeInternet);
            this.toolStripWipeBackground = NewToolStrip("Background");
            this.tsWipeBackground = NewPage("Background", "Wipes in the background while you work.", this.toolStripWipeBackground);
            this.toolStripWipeFreeBAT = NewToolStrip("Free BAT");
            this.tsFreeBAT = NewPage("Free BAT", "Wipes the free blocks of the allocation table.", this.toolStripWipeFreeBAT);
            this.tsExecuteAsAdmin = NewPage("Run as administrator", "Functions that wipe drives need administrator rights.", null);

            // progress
            this.lvProgress1 = NewListView("File", false);
            this.lvProgress2 = NewListView("Drive", false);
            this.btnStartProgress = NewProgressButton("Start", this.btnStartProgress_MouseHover, this.btnStartProgress_MouseLeave);
            this.btnPauseProgress = NewProgressButton("Pause", this.btnPauseProgress_MouseHover, this.btnPauseProgress_MouseLeave);
            this.btnCancelProgress = NewProgressButton("Cancel", this.btnCancelProgress_MouseHover, this.btnCancelProgress_MouseLeave);
            FlowLayoutPanel pnlProgress = new FlowLayoutPanel();
            pnlProgress.Dock = DockStyle.Bottom;
            pnlProgress.Height = 36;
            pnlProgress.FlowDirection = FlowDirection.RightToLeft;
            pnlProgress.Controls.AddRange(new Control[] { this.btnCancelProgress, this.btnPauseProgress, this.btnStartProgress });
            this.tsProgress = NewPage("Progress", null, null, this.lvProgress1, this.lvProgress2, pnlProgress);

            // the functions: one node per page, its Tag is the page
            this.tvFunc = new TreeView();
            this.tvFunc.Dock = DockStyle.Left;
            this.tvFunc.Width = 220;
            this.tvFunc.HideSelection = false;
            this.tvFunc.Nodes.AddRange(new TreeNode[] {
                NewNode(this.tsOverview),
                NewNode(this.tsComplete),
                NewNode(this.tsFiles, this.tsWipeFiles, this.tsDupeFiles),
                NewNode(this.tsWipeDrives, this.tsWipeFreeSpace, this.tsDestroyDrive, this.tsScanDrive),
                NewNode(this.tsWipeTemp, this.tsTempFiles, this.tsTempDirs),
                NewNode(this.tsInternet, this.tsWipeInternet),
                NewNode(this.tsWipeBackground),
                NewNode(this.tsFreeBAT),
                NewNode(this.tsExecuteAsAdmin),
                NewNode(this.tsProgress) });
            this.tvFunc.ExpandAll();
            this.tvFunc.BeforeSelect += new TreeViewCancelEventHandler(this.tvFunc_BeforeSelect);
            this.tvFunc.AfterSelect += new TreeViewEventHandler(this.tvFunc_AfterSelect);
            this.tabWipe = new TabControl();
            this.tabWipe.Dock = DockStyle.Fill;

            // status line
            this.lblStatusInfo = new Label();
            this.lblStatusInfo.Dock = DockStyle.Fill;
            this.lblStatusInfo.TextAlign = ContentAlignment.MiddleLeft;
            this.btnWipe = new Button();
            this.btnWipe.Dock = DockStyle.Right;
            this.btnWipe.Text = "Wipe";
            this.btnWipe.Visible = false;
            this.pnlStatus = new Panel();
            this.pnlStatus.Dock = DockStyle.Bottom;
            this.pnlStatus.Height = 28;
            this.pnlStatus.Controls.Add(this.lblStatusInfo);
            this.pnlStatus.Controls.Add(this.btnWipe);

            this.tmrInsertUSB = new Timer(this.components);
            this.tmrInsertUSB.Interval = 2000;
            this.tmrInsertUSB.Tick += new EventHandler(this.tmrInsertUSB_Tick);
            this.tmrWipeBackground = new Timer(this.components);
            this.tmrWipeBackground.Interval = 2000;

            // the window
            this.ClientSize = new Size(900, 600);
            this.MinimumSize = new Size(700, 450);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SELVONOR Shredder";
            this.Controls.Add(this.tabWipe);
            this.Controls.Add(this.tvFunc);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.toolStrip);
            this.Shown += new EventHandler(this.GUIDlgSchredder_Shown);
        }

        private static ToolStripButton NewToolButton(string text, EventHandler click) {
            ToolStripButton pButton = new ToolStripButton(text);

            pButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            if (click != null) {
                pButton.Click += click;
            }
            return (pButton);
        }

        private static ToolStrip NewToolStrip(string title, params ToolStripItem[] items) {
            ToolStrip pToolStrip = new ToolStrip();

            pToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            if (title != null) {
                pToolStrip.Items.Add(new ToolStripLabel(title) { Font = new Font(Control.DefaultFont, FontStyle.Bold) });
                pToolStrip.Items.Add(new ToolStripSeparator());
            }
            pToolStrip.Items.AddRange(items);
            return (pToolStrip);
        }

        private static ListView NewListView(string column, bool bCheckBoxes) {
            ListView pLV = new ListView();

            pLV.Dock = DockStyle.Fill;
            pLV.View = View.Details;
            pLV.FullRowSelect = true;
            pLV.HideSelection = false;
            pLV.CheckBoxes = bCheckBoxes;
            pLV.Columns.Add(column, 600);
            return (pLV);
        }

        private Panel NewOverviewPanel(int iIndex, string text) {
            Panel pPanel = new Panel();

            pPanel.Location = new Point(8, 40 + iIndex * 48);
            pPanel.Size = new Size(564, 42);
            pPanel.BorderStyle = BorderStyle.FixedSingle;
            pPanel.Controls.Add(new Label() { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft });
            return (pPanel);
        }

        private static Button NewProgressButton(string text, EventHandler hover, EventHandler leave) {
            Button pButton = new Button();

            pButton.Text = text;
            pButton.MouseHover += hover;
            pButton.MouseLeave += leave;
            return (pButton);
        }

        private static TabPage NewPage(string text, string info, ToolStrip pToolStrip, params Control[] controls) {
            TabPage pTabPage = new TabPage(text);

            // docked last to first: the lists fill what the tool strip and the info leave
            pTabPage.Controls.AddRange(controls);
            if (info != null) {
                pTabPage.Controls.Add(new Label() { Text = info, Dock = DockStyle.Top, Height = 40, Padding = new Padding(8) });
            }
            if (pToolStrip != null) {
                pTabPage.Controls.Add(pToolStrip);
            }
            return (pTabPage);
        }

        private static TreeNode NewNode(TabPage pTabPage, params TabPage[] children) {
            TreeNode pNode = new TreeNode(pTabPage.Text, children.Select(c => NewNode(c)).ToArray());

            pNode.Tag = pTabPage;
            return (pNode);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void DoShowNormal() {
            if (WindowState == FormWindowState.Minimized) {
                WindowState = FormWindowState.Normal;
            }
            Show();
            Activate();
        }

        private void GUIDlgSchredder_Shown(object sender, EventArgs e) {
            DoStartUp();
        }

        // the core sends no application messages to this window: the restore message (2035) is taken by the filter
        private bool OnMsgApp(Message m) {
            return (false);
        }

        public unsafe bool DoReadTabOverview(TabPage pTabPage, bool bIntern) {
            bool      bEvaMode = true;

            if (m_pLSOwner != null) {
                bEvaMode = (m_pLSOwner->bEvaMode != (byte)Native.FALSE);
            }

            // the USB plug-in timer runs only outside evaluation mode
            tbUSBInstall.Enabled = false;
            tmrInsertUSB.Enabled = (bEvaMode == false);

            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabComplete(TabPage pTabPage, bool bIntern) {
            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabFiles(TabPage pTabPage, bool bIntern) {
            if (pTabPage == tsWipeFiles) {
                if (m_bUpdateFileList == true) {
                    DoFillList(lvWipeFiles, m_pWipeFileList);
                    m_bUpdateFileList = false;
                }
                lvWipeFiles_SelectedIndexChanged(null, null);

                tbWipeFilesRmvLevel.Value = (int)Math.Min(m_dwSecureLevel, 5);
                tbRmvLevel_ValueChanged(null, null);
            }
            else
            if (pTabPage == tsDupeFiles) {
                if (m_bUpdateDupeList == true) {
                    DoFillList(lvDupeFiles, m_pDupeFileList);
                    m_bUpdateDupeList = false;
                }
                lvDupeFiles_SelectedIndexChanged(null, null);
                lvDupeFiles_ItemChecked(null, null);
            }

            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabWipeDrives(TabPage pTabPage, bool bIntern) {
            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabWipeTemp(TabPage pTabPage, bool bIntern) {
            if (pTabPage == tsTempDirs) {
                lvTempDirs.BeginUpdate();
                LSAPI.ReadTempDirs(m_pGUIProp, lvTempDirs);
                lvTempDirs.EndUpdate();
            }

            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabWipeInternet(TabPage pTabPage, bool bIntern) {
            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabWipeBackground(TabPage pTabPage, bool bIntern) {
            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoReadTabFreeBAT(TabPage pTabPage, bool bIntern) {
            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (true);
        }

        public unsafe bool DoSaveTabToReg(TabPage pTabPage) {
            bool      bReturn = true;

            if (pTabPage != null) {
                if (pTabPage == tsOverview) {
                    bReturn = DoSaveTabOverview(pTabPage);
                }
                else if ((pTabPage == tsWipeTemp) || (pTabPage == tsTempFiles) || (pTabPage == tsTempDirs)) {
                    bReturn = DoSaveTabWipeTemp(pTabPage);
                }
                else if (pTabPage == tsFreeBAT) {
                    bReturn = DoSaveTabFreeBAT(pTabPage);
                }
            }
            else {
                bReturn = false;
            }
            return (bReturn);
        }

        public bool DoSetEnable(bool bEnable, bool bAll) {
            tvFunc.Enabled = bEnable;
            tabWipe.Enabled = bEnable;
            if (bAll == true) {
                toolStrip.Enabled = bEnable;
            }
            this.Cursor = (bEnable == true) ? Cursors.Default : Cursors.WaitCursor;
            return (true);
        }

        protected unsafe void DoFillList(ListView pLV, TLSStringList* pList) {
            uint      dwCounter;

            pLV.BeginUpdate();
            pLV.Items.Clear();
            for (dwCounter = 0; (dwCounter < LSAPI.LSList_Count((Native.TLSList*)pList)); dwCounter++) {
                pLV.Items.Add(new string(LSAPI.LSStringList_Get(pList, dwCounter)));
            }
            pLV.EndUpdate();
        }

        // the list behind the list view changed: list it again
        protected unsafe bool DoUpdateList(ListView pLV) {
            if (pLV == lvDupeFiles) {
                m_bUpdateDupeList = true;
                return (DoReadTabFiles(tsDupeFiles, true));
            }
            m_bUpdateFileList = true;
            return (DoReadTabFiles(tsWipeFiles, true));
        }

        public unsafe bool DoAddFileToList(ListView pLV, bool bDir) {
            TLSStringList*  pList   = (pLV == lvDupeFiles) ? m_pDupeFileList : m_pWipeFileList;
            string[]        aFiles  = null;
            sbyte*          psbFile;

            if (bDir == true) {
                using (FolderBrowserDialog pDlg = new FolderBrowserDialog()) {
                    if (pDlg.ShowDialog(this) == DialogResult.OK) {
                        aFiles = new string[] { pDlg.SelectedPath };
                    }
                }
            }
            else {
                using (OpenFileDialog pDlg = new OpenFileDialog()) {
                    pDlg.Multiselect = true;
                    if (pDlg.ShowDialog(this) == DialogResult.OK) {
                        aFiles = pDlg.FileNames;
                    }
                }
            }
            if (aFiles == null) {
                return (false);
            }

            foreach (string sFile in aFiles) {
                psbFile = LSAPI.NewStr(sFile);
                if (LSAPI.LSStringList_Exists(pList, psbFile) == false) {
                    LSAPI.LSStringList_Add(pList, psbFile);
                }
                LSAPI.FreeMem(psbFile);
            }
            return (DoUpdateList(pLV));
        }

        public unsafe bool DoRemoveFileFromList(ListView pLV) {
            TLSStringList*  pList   = (pLV == lvDupeFiles) ? m_pDupeFileList : m_pWipeFileList;
            uint            dwCounter;

            foreach (ListViewItem pItem in pLV.SelectedItems) {
                for (dwCounter = 0; (dwCounter < LSAPI.LSList_Count((Native.TLSList*)pList)); dwCounter++) {
                    if (string.Equals(new string(LSAPI.LSStringList_Get(pList, dwCounter)), pItem.Text, StringComparison.OrdinalIgnoreCase)) {
                        LSAPI.LSStringList_Delete(pList, dwCounter);
                        break;
                    }
                }
            }
            return (DoUpdateList(pLV));
        }

        public unsafe bool DoOpenFile(ListView pLV, int iIndex) {
            ListViewItem  pItem   = GetFirstSelcted(pLV);
            sbyte*        psbFile;

            if ((pItem == null) || (iIndex >= pItem.SubItems.Count)) {
                return (false);
            }
            psbFile = LSAPI.NewStr(pItem.SubItems[iIndex].Text);
            LSAPI.ShellExecute(m_pLSOwner, psbFile, false);
            LSAPI.FreeMem(psbFile);
            return (true);
        }

        public unsafe bool DoClearRecycle(ListView pLV, TLSStringList* pList, TLSStringList* pWorkList, TLSStringList* pRemoveList) {
            bool      bReturn;

            // the core wipes the recycle bin's files at the secure level
            bReturn = LSAPI.EmptyRecycleBin(m_pLSOwner, m_dwSecureLevel);
            LSAPI.strcpy(m_psbInfoWipeFile, LSAPI.XLS_INFO_READY(m_pLSOwner));
            lblStatusInfo.Text = new string(m_psbInfoWipeFile);
            return (bReturn);
        }

        // admin rights come from the core's elevated start (LSCanRunAsAdmin): this machine has none, the window comes back
        private void btnAdminCall_Click(object sender, EventArgs e) {
            DoSetEnable(true, true);
        }
    }
}
