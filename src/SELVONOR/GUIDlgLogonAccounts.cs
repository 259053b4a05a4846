/*
 * Shows a dialog that lists logon accounts in a tree view and lets the user pick one, create or
 * remove accounts, or cancel, with a one-second countdown timer and a one-second card-presence
 * poll. The fields hold native pointers to buffers and structures shared with unmanaged code, and
 * DoReleaseResources frees the ones this form releases on Dispose. Selecting a node enables or
 * disables OK and Delete; OK, double-click and Enter stop the countdown and call DoLogon, which
 * writes the chosen item's index through m_piSelIndex and closes. Cancel, the close button, Escape
 * and a removed card all go through btnCancel_Click to DoCancel, which sets m_bGlobalAbort before
 * closing. The tool strip serves as a drag handle for moving the window.
 */
#region

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion

namespace SELVONOR
{
    public partial class GUIDlgLogonAccounts : Form
    {
        private Timer tmrTimeOut;
        private Timer tmrCardInsert;
        private ToolTip toolTip;
        private Button btnCancel;
        private Button btnOk;
        private Button btnCreate;
        private Button btnDelete;
        private ComboBox cmbTimeOut;
        private CheckBox chkbShowNext;
        private TreeView tvLogon;
        private ImageList ilLogonAccounts;
        private Label lTimer;
        private ToolStrip toolStripTools;
        private ToolStripButton btnClose;
        private ToolStripButton btnMaximize;
        private ToolStripButton btnMinimize;
        private ToolStripLabel lblTitle;
        private IContainer components;

        // ReSharper disable InconsistentNaming
        public TreeNode m_pSelNode;
        /// <summary>
        /// Released with LSAPI.FreeMem in DoReleaseResources, like m_pProductID and m_pUsrNam, so
        /// it must be null or hold memory from that allocator.
        /// </summary>
        public unsafe sbyte* m_AccountID;
        public TreeNode m_pRootNode;
        public TreeNode m_pChild;
        public unsafe sbyte* m_pKeyFile;
        public unsafe sbyte* m_pAccountID;
        /// <summary>
        /// DoLogon writes the chosen account's index through this pointer, so it must point at a
        /// writable int before a valid item can be confirmed.
        /// </summary>
        public unsafe int* m_piSelIndex;
        public uint m_dwTimeOut;
        public unsafe uint* m_pdwTimeOut;
        public unsafe void* m_pUserData;
        public TNETOnNewAccount m_pNetOnNewAccount;
        public TNETOnRmvAccount m_pNetOnRmvAccount;
        public TNETIsCardInsert m_pNetIsCardInsert;
        public object m_pNetUserData;
        public unsafe sbyte* m_pProductID;
        public unsafe sbyte* m_pUsrNam;
        public bool m_bOnStartUp;
        public bool m_bRetVal;
        public unsafe bool* m_pbAbort;
        public unsafe sbyte* m_pUserName;
        public unsafe sbyte* m_pPassword;
        public unsafe sbyte* m_pDomain;
        public unsafe HWND__* m_hWndParent;
        public unsafe TLSUserConfig* m_pLSUserConfig;
        public unsafe TLSErrHandler* m_pLSErrHandler;
        public unsafe TLSOwner* m_pLSOwner;
        public unsafe TLSSkin* m_pLSSkin;
        public bool m_bWriteProtected;
        /// <summary>
        /// Set true by DoCancel and reset to false at the start of DoLogon, so after the dialog
        /// closes it tells a cancel apart from a logon.
        /// </summary>
        public bool m_bGlobalAbort;
        public unsafe TLSPostLogon* m_pLSPostLogon;
        public uint m_dwLSPostLogon;
        /// <summary>
        /// Mouse position inside the tool strip at the last left-button press; MouseMove measures
        /// drag offsets from it.
        /// </summary>
        public Point m_LocPoint;
        public FormBorderStyle m_FormBorderStyle;

        // ReSharper restore InconsistentNaming

        private unsafe void DoReleaseResources()
        {
            // Each pointer is freed only when non-null and is then set to null, so a second call
            // frees nothing twice.
            if (m_pProductID != null) LSAPI.FreeMem(m_pProductID);
            m_pProductID = null;
            if (m_pUsrNam != null) LSAPI.FreeMem(m_pUsrNam);
            m_pUsrNam = null;
            if (m_AccountID != null) LSAPI.FreeMem(m_AccountID);
            m_AccountID = null;
            // Each kind of resource goes back through its own routine: the owner through
            // LSOwner_Release, and the config and skin through delete with their struct sizes.
            if (m_pLSOwner != null) LSAPI.LSOwner_Release(m_pLSOwner);
            m_pLSOwner = null;
            if (m_pLSUserConfig != null) LSAPI.delete(m_pLSUserConfig, (ulong)sizeof(TLSUserConfig));
            m_pLSUserConfig = null;
            if (m_pLSSkin != null) LSAPI.delete(m_pLSSkin, (ulong)sizeof(TLSSkin));
            m_pLSSkin = null;

            // Disposes the timers, tooltip and image list that were created with this container.
            components?.Dispose();
        }


        /// <summary>
        /// Creates the controls and wires their events; both timers get a 1000 ms interval but are
        /// not enabled here, and most sizes, positions and texts come from the form's resources
        /// through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof (GUIDlgLogonAccounts));
            components = new Container();
            tmrTimeOut = new Timer(components);
            tmrCardInsert = new Timer(components);
            toolTip = new ToolTip(components);
            btnCancel = new Button();
            btnOk = new Button();
            btnCreate = new Button();
            btnDelete = new Button();
            cmbTimeOut = new ComboBox();
            chkbShowNext = new CheckBox();
            lTimer = new Label();
            tvLogon = new TreeView();
            ilLogonAccounts = new ImageList(components);
            toolStripTools = new ToolStrip();
            btnClose = new ToolStripButton();
            btnMaximize = new ToolStripButton();
            btnMinimize = new ToolStripButton();
            lblTitle = new ToolStripLabel();
            toolStripTools.SuspendLayout();
            SuspendLayout();
            // 
            // tmrTimeOut
            // 
            tmrTimeOut.Interval = 1000;
            tmrTimeOut.Tick += tmrTimeOut_Tick;
            // 
            // tmrCardInsert
            // 
            tmrCardInsert.Interval = 1000;
            tmrCardInsert.Tick += tmrCardInsert_Tick;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.ForeColor = SystemColors.ControlLight;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            resources.ApplyResources(btnOk, "btnOk");
            btnOk.ForeColor = SystemColors.ControlLight;
            btnOk.Name = "btnOk";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // btnCreate
            // 
            resources.ApplyResources(btnCreate, "btnCreate");
            btnCreate.ForeColor = SystemColors.ControlLight;
            btnCreate.Name = "btnCreate";
            btnCreate.UseVisualStyleBackColor = true;
            btnCreate.Click += btnCreate_Click;
            // 
            // btnDelete
            // 
            resources.ApplyResources(btnDelete, "btnDelete");
            btnDelete.ForeColor = SystemColors.ControlLight;
            btnDelete.Name = "btnDelete";
            btnDelete.UseVisualStyleBackColor = true;
            btnDelete.Click += btnDelete_Click;
            // 
            // cmbTimeOut
            // 
            resources.ApplyResources(cmbTimeOut, "cmbTimeOut");
            cmbTimeOut.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTimeOut.FormattingEnabled = true;
            cmbTimeOut.Name = "cmbTimeOut";
            cmbTimeOut.Click += cmbTimeOut_Click;
            // 
            // chkbShowNext
            // 
            resources.ApplyResources(chkbShowNext, "chkbShowNext");
            chkbShowNext.ForeColor = SystemColors.ControlLight;
            chkbShowNext.Name = "chkbShowNext";
            chkbShowNext.UseVisualStyleBackColor = true;
            // 
            // lTimer
            // 
            resources.ApplyResources(lTimer, "lTimer");
            lTimer.ForeColor = SystemColors.ControlLight;
            lTimer.Name = "lTimer";
            // 
            // tvLogon
            // 
            resources.ApplyResources(tvLogon, "tvLogon");
            tvLogon.BorderStyle = BorderStyle.None;
            tvLogon.FullRowSelect = true;
            tvLogon.HideSelection = false;
            tvLogon.ImageList = ilLogonAccounts;
            tvLogon.Name = "tvLogon";
            tvLogon.StateImageList = ilLogonAccounts;
            tvLogon.DoubleClick += tvLogon_DoubleClick;
            tvLogon.AfterSelect += tvLogon_AfterSelect;
            tvLogon.KeyDown += tvLogon_KeyDown;
            tvLogon.Click += tvLogon_Click;
            // 
            // ilLogonAccounts
            // 
            ilLogonAccounts.ImageStream =
                ((ImageListStreamer) (resources.GetObject("ilLogonAccounts.ImageStream")));
            ilLogonAccounts.TransparentColor = Color.Magenta;
            ilLogonAccounts.Images.SetKeyName(0, "a.bmp");
            ilLogonAccounts.Images.SetKeyName(1, "b.bmp");
            ilLogonAccounts.Images.SetKeyName(2, "c.bmp");
            ilLogonAccounts.Images.SetKeyName(3, "d.bmp");
            ilLogonAccounts.Images.SetKeyName(4, "e.bmp");
            ilLogonAccounts.Images.SetKeyName(5, "f.bmp");
            ilLogonAccounts.Images.SetKeyName(6, "g.bmp");
            ilLogonAccounts.Images.SetKeyName(7, "h.bmp");
            ilLogonAccounts.Images.SetKeyName(8, "i.bmp");
            ilLogonAccounts.Images.SetKeyName(9, "j.bmp");
            ilLogonAccounts.Images.SetKeyName(10, "k.bmp");
            ilLogonAccounts.Images.SetKeyName(11, "l.bmp");
            ilLogonAccounts.Images.SetKeyName(12, "m.bmp");
            ilLogonAccounts.Images.SetKeyName(13, "n.bmp");
            ilLogonAccounts.Images.SetKeyName(14, "o.bmp");
            ilLogonAccounts.Images.SetKeyName(15, "p.bmp");
            // 
            // toolStripTools
            // 
            resources.ApplyResources(toolStripTools, "toolStripTools");
            toolStripTools.BackColor = SystemColors.ControlDarkDark;
            toolStripTools.GripMargin = new Padding(0);
            toolStripTools.GripStyle = ToolStripGripStyle.Hidden;
            toolStripTools.ImageScalingSize = new Size(32, 32);
            toolStripTools.Items.AddRange(new ToolStripItem[]
            {btnClose, btnMaximize, btnMinimize, lblTitle});
            toolStripTools.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStripTools.Name = "toolStripTools";
            toolStripTools.MouseDoubleClick += toolStripTools_MouseDoubleClick;
            toolStripTools.MouseDown += toolStripTools_MouseDown;
            toolStripTools.MouseMove += toolStripTools_MouseMove;
            // 
            // btnClose
            // 
            btnClose.Alignment = ToolStripItemAlignment.Right;
            btnClose.AutoToolTip = false;
            btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.ForeColor = SystemColors.ControlLight;
            btnClose.Name = "btnClose";
            btnClose.Click += btnClose_Click;
            // 
            // btnMaximize
            // 
            btnMaximize.Alignment = ToolStripItemAlignment.Right;
            btnMaximize.AutoToolTip = false;
            btnMaximize.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btnMaximize, "btnMaximize");
            btnMaximize.ForeColor = SystemColors.ControlLight;
            btnMaximize.Name = "btnMaximize";
            btnMaximize.Click += btnMaximize_Click;
            // 
            // btnMinimize
            // 
            btnMinimize.Alignment = ToolStripItemAlignment.Right;
            btnMinimize.AutoToolTip = false;
            btnMinimize.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(btnMinimize, "btnMinimize");
            btnMinimize.ForeColor = SystemColors.ControlLight;
            btnMinimize.Name = "btnMinimize";
            btnMinimize.Click += btnMinimize_Click;
            // 
            // lblTitle
            // 
            lblTitle.ForeColor = SystemColors.ControlLight;
            lblTitle.Name = "lblTitle";
            resources.ApplyResources(lblTitle, "lblTitle");
            lblTitle.MouseMove += toolStripTools_MouseMove;
            lblTitle.DoubleClick += lblTitle_DoubleClick;
            lblTitle.MouseDown += toolStripTools_MouseDown;
            // 
            // GUIDlgLogonAccounts
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.ControlDarkDark;
            ControlBox = false;
            Controls.Add(toolStripTools);
            Controls.Add(tvLogon);
            Controls.Add(lTimer);
            Controls.Add(chkbShowNext);
            Controls.Add(cmbTimeOut);
            Controls.Add(btnDelete);
            Controls.Add(btnCreate);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "GUIDlgLogonAccounts";
            Shown += GUIDlgLogonAccounts_Shown;
            Activated += GUIDlgLogonAccounts_Activated;
            FormClosing += GUIDlgLogonAccounts_FormClosing;
            toolStripTools.ResumeLayout(false);
            toolStripTools.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }


        /// <summary>
        /// Any exception from InitializeComponent, including corrupted-state exceptions that this
        /// attribute lets the catch see, becomes a false return instead of propagating; U1 marshals
        /// the bool as one byte.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        [return: MarshalAs(UnmanagedType.U1)]
        public bool LSInitializeComponent()
        {
            var ret_val = true;
            try
            {
                InitializeComponent();
            }
            catch
            {
                ret_val = false;
            }
            return ret_val;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoCancelOutTimer()
        {
            // While m_bOnStartUp is true the countdown keeps running; otherwise the timer stops
            // and its label is hidden.
            if (!m_bOnStartUp)
            {
                tmrTimeOut.Enabled = false;
                lTimer.Visible = false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoCancel()
        {
            // The flag is set before Close so anything reading it after the dialog closes sees a
            // cancel.
            m_bGlobalAbort = true;
            Close();
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoLogon()
        {
            TAPPItem appItem = null;
            m_bGlobalAbort = false;
            // Reads the current selection again instead of relying on the value AfterSelect
            // stored.
            m_pSelNode = tvLogon.SelectedNode;
            if (m_pSelNode != null && m_pSelNode != m_pRootNode)
            {
                // Tag is cast directly to TAPPItem, so a node holding another type throws here.
                appItem = (TAPPItem) m_pSelNode.Tag;
                // we have a valid login
                if (appItem != null && appItem.bValid)
                {
                    // The index is written only for a valid item with a post-logon pointer; any
                    // other non-root node still closes the dialog without touching *m_piSelIndex.
                    if (appItem.pLSPostLogon != null)
                    {
                        *m_piSelIndex = appItem.iIndex;
                    }
                }
                Close();
            }
            // Nothing selected or the root selected: both buttons are switched off and the list is
            // reloaded, so the user must pick again.
            if (m_pSelNode == null || m_pSelNode == m_pRootNode)
            {
                btnDelete.Enabled = false;
                btnOk.Enabled = false;
                // Do List Accounts
                DoListAccounts();
            }
            return true;
        }

        /// <summary>
        ///     Method walks the tree recursively to find a child node based on its Index Property
        ///     It returns it as object
        /// </summary>
        /// <param name="iThisIndex"></param>
        /// <returns></returns>
        public unsafe TreeNode DoGetTreeNodeByIndex(int iThisIndex)
        {
            // Runs SetFindRecursive on each top-level node and returns the first non-null result,
            // or null when no node matches or the tree is empty.
            TreeNode ret_val = null;
            TreeNodeCollection nodes = null;
            IEnumerator iteratorCurrentNodes = null;
            TreeNode tmpTravNode = null;
            TreeNode retNode = null;
            nodes = tvLogon.Nodes;
            iteratorCurrentNodes = nodes.GetEnumerator();
            while (iteratorCurrentNodes.MoveNext())
            {
                tmpTravNode = (TreeNode) iteratorCurrentNodes.Current;
                retNode = SetFindRecursive(tmpTravNode, null, iThisIndex, null);
                if (retNode != null)
                {
                    ret_val = retNode;
                    break;
                }
            }
            return ret_val;
        }


        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoClearAccounts()
        {
            IEnumerator iteratorNodes = null;
            TreeNode tmpTravNode = null;
            TreeNodeCollection nodes = null;
            nodes = tvLogon.Nodes;
            iteratorNodes = nodes.GetEnumerator();
            while (iteratorNodes.MoveNext())
            {
                tmpTravNode = (TreeNode) iteratorNodes.Current;
                // Each top-level node goes through SetFindRecursive with index 0 and the result is
                // discarded; only then is the tree cleared.
                var ret = SetFindRecursive(tmpTravNode, null, 0, null);
            }
            // Update the Tree Control
            tvLogon.Nodes.Clear();
            return true;
        }

        #region  Event Handlers

        private void tvLogon_Click(object sender, EventArgs e)
        {
        }

        private void tvLogon_DoubleClick(object sender, EventArgs e)
        {
            // Only acts when OK is enabled, that is, when a non-root node is selected.
            if (btnOk.Enabled)
            {
                // Do Cancel Out Timer
                DoCancelOutTimer();
                DoLogon();
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Disable Control
            btnCreate.Enabled = false;
            // The button stays disabled while OnNewAccount runs, which blocks a second click from
            // starting another create.
            OnNewAccount();
            // Enable Control
            btnCreate.Enabled = true;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Disable Control
            btnDelete.Enabled = false;
            OnRmvAccount();
            // Delete takes OK's state instead of simply turning back on, so it stays off whenever
            // OK is off.
            btnDelete.Enabled = btnOk.Enabled;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Disable Control
            btnOk.Enabled = false;
            // The countdown is stopped before DoLogon so that it is halted when the logon goes
            // ahead.
            DoCancelOutTimer();
            DoLogon();
            // Enable Control
            btnOk.Enabled = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Disable Control
            btnCancel.Enabled = false;
            DoCancel();
            // Enable Control
            btnCancel.Enabled = true;
        }

        private void cmbTimeOut_Click(object sender, EventArgs e)
        {
            // Do Cancel Out Timer
            DoCancelOutTimer();
        }

        private void tmrCardInsert_Tick(object sender, EventArgs e)
        {
            // Check if Card Had been Removed
            if (!IsCardInsert())
            {
                // Checked every second; once the card is reported missing the dialog is cancelled
                // exactly as if Cancel were pressed.
                btnCancel_Click(sender, null);
            }
        }


        private void GUIDlgLogonAccounts_Shown(object sender, EventArgs e)
        {
            // Startup runs on Shown, so it happens after the form is first displayed.
            DoStartUp();
        }

        private void tvLogon_AfterSelect(object sender, TreeViewEventArgs e)
        {
            m_pSelNode = tvLogon.SelectedNode;
            if (m_pSelNode != null)
            {
                // The root node counts as no selection in DoLogon, so neither logon nor delete is
                // offered for it.
                if (m_pSelNode == m_pRootNode)
                {
                    btnDelete.Enabled = false;
                    btnOk.Enabled = false;
                }
                else
                {
                    // Delete is offered only when the account store is not write-protected.
                    btnDelete.Enabled = !m_bWriteProtected;
                    btnOk.Enabled = true;
                }
            }
            DoCancelOutTimer();
        }

        private void tvLogon_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Check if OK is enabled and if it is pressed, then call OK
                if (btnOk.Enabled)
                {
                    btnOk_Click(sender, null);
                }
                // Marked handled even when the button is disabled, so the tree view skips its own
                // handling of Enter, Escape and Delete.
                e.Handled = true;
            } 
            else if (e.KeyCode == Keys.Escape)
            {
                // Check if Cancel is enabled and if it is pressed, then call Cancel
                if (btnCancel.Enabled)
                {
                    btnCancel_Click(sender, null);
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Check if Delete is enabled and if it is pressed, then call Delete
                if (btnDelete.Enabled)
                {
                    btnDelete_Click(sender, null);
                }
                e.Handled = true;
            }
        }

        private void toolStripTools_MouseDown(object sender, MouseEventArgs e)
        {
            if (e != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_LocPoint = e.Location;
                }
            }
        }

        private void toolStripTools_MouseMove(object sender, MouseEventArgs e)
        {
            if (e != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The offset is taken relative to the tool strip, which moves with the form,
                    // so each move shifts the window by the cursor's offset from the press point;
                    // pressing at (10,5) and moving to (14,5) adds 4 to Left.
                    Left += (e.Location.X - m_LocPoint.X);
                    Top += (e.Location.Y - m_LocPoint.Y);
                }
            }
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The close button acts as Cancel, including setting m_bGlobalAbort.
            btnCancel_Click(sender, e);
        }

        private void toolStripTools_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on the strip or the title goes to the same handler as the maximize
            // button.
            btnMaximize_Click(sender, e);
        }

        private void lblTitle_DoubleClick(object sender, EventArgs e)
        {
            btnMaximize_Click(sender, e);
        }

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Native resources are released only on an explicit dispose; the finally block makes
            // sure base.Dispose still runs if releasing them throws.
            if (disposing)
            {
                try
                {
                    DoReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
