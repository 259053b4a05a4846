namespace SELVONOR
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public unsafe partial class GUIDlgSelfCert : Form
    {
        private IContainer components = null;
        private SaveFileDialog saveFileDialog;
        private Panel pnlInfoHeader;
        private Label lblInfoHead;
        private Label lblZertifikatsinhaber;
        private Label lblEmailadresse;
        private Label lblState;
        private Label lblTown;
        private Label lblOrganisation;
        private Label lblDepartment;
        private Label lblCountry;
        private TextBox edtZertifikatsinhaber;
        private TextBox edtEMailadresse;
        private TextBox edtState;
        private TextBox edtTown;
        private TextBox edtOrganisation;
        private TextBox edtDepartment;
        private ComboBox cmbCountry;
        private Panel pnlCert;
        private Label lblValidDays;
        private Label lblSerialNumber;
        private TextBox edtValidDays;
        private TextBox edtSerialNumber;
        private Label lblKeyStrong;
        private ComboBox cmbKeyStrong;
        private Label lblAlias;
        private TextBox edtAlias;
        private Panel pnlButton;
        private LinkLabel linkHomepage;
        private LinkLabel linkAndroidShop;
        private PictureBox pictureBoxEMail;
        private ToolStrip toolStripTop;
        private ToolStripDropDownButton toolStripDropDownMenu;
        private ToolStripMenuItem btnFacebook;
        private ToolStripMenuItem btnTwitter;
        private ToolStripMenuItem btnNews;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem tbbtnHelp;
        private ToolStripMenuItem tbbtnSupport;
        private ToolStripMenuItem tbbtnAbout;
        private ToolStripSeparator tbsepChkUpdate;
        private ToolStripMenuItem tbbtnChkUpdate;
        private ToolStripSeparator tbsepFunc;
        private ToolStripButton btnClose;
        private ToolStripSeparator tsSepSystem;
        private ToolStripButton tbbtnRunAsAdmin;
        private ToolStripLabel lblTitle;
        private ToolStripButton btnShop;
        private ToolStripSeparator tbsepFunc1;
        private ToolStripButton btnCreate;
        private ToolTip toolTip;
        public sbyte* m_pSubject;
        public sbyte* m_pEmail;
        public sbyte* m_pAlias;
        public uint m_dwSerialNumber;
        public uint m_dwRSAKeyIndex;
        public uint m_dwValidTime;
        public bool m_bZertifikatsinhaber;
        public bool m_bGlobalAbort;
        public bool m_ClassInitReady;
        public bool m_bRegAccessHig;
        public bool m_bRegAccessAdm;
        public TLSFile* m_pLSFile;
        public sbyte* m_pProductID;
        public sbyte* m_pUsrNam;
        public HWND__* m_hWndParent;
        public TLSUserConfig* m_pLSUserConfig;
        public TLSErrHandler* m_pLSErrHandler;
        public TLSOwner* m_pLSOwner;
        public TLSSkin* m_pLSSkin;
        public uint m_dwAccessID;
        public Point m_LocPoint;
        public FormBorderStyle m_FormBorderStyle;

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GUIDlgSelfCert));
            this.pnlInfoHeader = new Panel();
            this.toolStripTop = new ToolStrip();
            this.toolStripDropDownMenu = new ToolStripDropDownButton();
            this.btnFacebook = new ToolStripMenuItem();
            this.btnTwitter = new ToolStripMenuItem();
            this.btnNews = new ToolStripMenuItem();
            this.toolStripSeparator10 = new ToolStripSeparator();
            this.tbbtnHelp = new ToolStripMenuItem();
            this.tbbtnSupport = new ToolStripMenuItem();
            this.tbbtnAbout = new ToolStripMenuItem();
            this.tbsepChkUpdate = new ToolStripSeparator();
            this.tbbtnChkUpdate = new ToolStripMenuItem();
            this.tbsepFunc = new ToolStripSeparator();
            this.btnClose = new ToolStripButton();
            this.tsSepSystem = new ToolStripSeparator();
            this.tbbtnRunAsAdmin = new ToolStripButton();
            this.lblTitle = new ToolStripLabel();
            this.btnShop = new ToolStripButton();
            this.tbsepFunc1 = new ToolStripSeparator();
            this.btnCreate = new ToolStripButton();
            this.lblInfoHead = new Label();
            this.lblZertifikatsinhaber = new Label();
            this.lblEmailadresse = new Label();
            this.lblState = new Label();
            this.lblTown = new Label();
            this.lblOrganisation = new Label();
            this.lblDepartment = new Label();
            this.lblCountry = new Label();
            this.edtZertifikatsinhaber = new TextBox();
            this.edtEMailadresse = new TextBox();
            this.edtState = new TextBox();
            this.edtTown = new TextBox();
            this.edtOrganisation = new TextBox();
            this.edtDepartment = new TextBox();
            this.cmbCountry = new ComboBox();
            this.pnlCert = new Panel();
            this.edtAlias = new TextBox();
            this.lblAlias = new Label();
            this.cmbKeyStrong = new ComboBox();
            this.lblKeyStrong = new Label();
            this.edtValidDays = new TextBox();
            this.edtSerialNumber = new TextBox();
            this.lblValidDays = new Label();
            this.lblSerialNumber = new Label();
            this.saveFileDialog = new SaveFileDialog();
            this.toolTip = new ToolTip(this.components);
            this.pnlButton = new Panel();
            this.linkAndroidShop = new LinkLabel();
            this.linkHomepage = new LinkLabel();
            this.pictureBoxEMail = new PictureBox();
            this.pnlInfoHeader.SuspendLayout();
            this.toolStripTop.SuspendLayout();
            this.pnlCert.SuspendLayout();
            this.pnlButton.SuspendLayout();
            ((ISupportInitialize)this.pictureBoxEMail).BeginInit();
            this.SuspendLayout();

            this.pnlInfoHeader.BackColor = SystemColors.ControlDarkDark;
            resources.ApplyResources(this.pnlInfoHeader, "pnlInfoHeader");
            this.pnlInfoHeader.Controls.Add(this.toolStripTop);
            this.pnlInfoHeader.Controls.Add(this.lblInfoHead);
            this.pnlInfoHeader.Name = "pnlInfoHeader";

            resources.ApplyResources(this.toolStripTop, "toolStripTop");
            this.toolStripTop.BackColor = SystemColors.ControlDarkDark;
            this.toolStripTop.GripMargin = new Padding(0);
            this.toolStripTop.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStripTop.ImageScalingSize = new Size(32, 32);
            this.toolStripTop.Items.AddRange(new ToolStripItem[] {
                this.toolStripDropDownMenu,
                this.btnClose,
                this.tsSepSystem,
                this.tbbtnRunAsAdmin,
                this.lblTitle,
                this.btnShop,
                this.tbsepFunc1,
                this.btnCreate});
            this.toolStripTop.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripTop.Name = "toolStripTop";
            this.toolStripTop.MouseDown += new MouseEventHandler(this.toolStripTop_MouseDown);
            this.toolStripTop.MouseMove += new MouseEventHandler(this.toolStripTop_MouseMove);

            this.toolStripDropDownMenu.BackColor = Color.Transparent;
            this.toolStripDropDownMenu.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownMenu.DropDownItems.AddRange(new ToolStripItem[] {
                this.btnFacebook,
                this.btnTwitter,
                this.btnNews,
                this.toolStripSeparator10,
                this.tbbtnHelp,
                this.tbbtnSupport,
                this.tbbtnAbout,
                this.tbsepChkUpdate,
                this.tbbtnChkUpdate,
                this.tbsepFunc});
            resources.ApplyResources(this.toolStripDropDownMenu, "toolStripDropDownMenu");
            this.toolStripDropDownMenu.Name = "toolStripDropDownMenu";

            resources.ApplyResources(this.btnFacebook, "btnFacebook");
            this.btnFacebook.Name = "btnFacebook";
            this.btnFacebook.Click += new EventHandler(this.btnFacebook_Click);

            resources.ApplyResources(this.btnTwitter, "btnTwitter");
            this.btnTwitter.Name = "btnTwitter";
            this.btnTwitter.Click += new EventHandler(this.btnTwitter_Click);

            resources.ApplyResources(this.btnNews, "btnNews");
            this.btnNews.Name = "btnNews";
            this.btnNews.Click += new EventHandler(this.btnNews_Click);

            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");

            resources.ApplyResources(this.tbbtnHelp, "tbbtnHelp");
            this.tbbtnHelp.Name = "tbbtnHelp";
            this.tbbtnHelp.Click += new EventHandler(this.btnHelp_Click);

            resources.ApplyResources(this.tbbtnSupport, "tbbtnSupport");
            this.tbbtnSupport.Name = "tbbtnSupport";
            this.tbbtnSupport.Click += new EventHandler(this.tbbtnSupport_Click);

            resources.ApplyResources(this.tbbtnAbout, "tbbtnAbout");
            this.tbbtnAbout.Name = "tbbtnAbout";
            this.tbbtnAbout.Click += new EventHandler(this.btnAbout_Click);

            this.tbsepChkUpdate.Name = "tbsepChkUpdate";
            resources.ApplyResources(this.tbsepChkUpdate, "tbsepChkUpdate");

            resources.ApplyResources(this.tbbtnChkUpdate, "tbbtnChkUpdate");
            this.tbbtnChkUpdate.Name = "tbbtnChkUpdate";
            this.tbbtnChkUpdate.Click += new EventHandler(this.tbbtnChkUpdate_Click);

            this.tbsepFunc.Name = "tbsepFunc";
            resources.ApplyResources(this.tbsepFunc, "tbsepFunc");

            this.btnClose.Alignment = ToolStripItemAlignment.Right;
            this.btnClose.AutoToolTip = false;
            this.btnClose.DisplayStyle = ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = SystemColors.ControlLight;
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.tsSepSystem.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tsSepSystem, "tsSepSystem");
            this.tsSepSystem.BackColor = SystemColors.ControlDarkDark;
            this.tsSepSystem.ForeColor = SystemColors.ControlText;
            this.tsSepSystem.Name = "tsSepSystem";

            this.tbbtnRunAsAdmin.Alignment = ToolStripItemAlignment.Right;
            this.tbbtnRunAsAdmin.BackColor = Color.Transparent;
            this.tbbtnRunAsAdmin.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tbbtnRunAsAdmin, "tbbtnRunAsAdmin");
            this.tbbtnRunAsAdmin.Margin = new Padding(4, 1, 4, 2);
            this.tbbtnRunAsAdmin.Name = "tbbtnRunAsAdmin";
            this.tbbtnRunAsAdmin.Overflow = ToolStripItemOverflow.Never;
            this.tbbtnRunAsAdmin.Click += new EventHandler(this.btnAdminCall_Click);

            this.lblTitle.ForeColor = SystemColors.ControlLight;
            this.lblTitle.Name = "lblTitle";
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.MouseMove += new MouseEventHandler(this.toolStripTop_MouseMove);
            this.lblTitle.MouseDown += new MouseEventHandler(this.toolStripTop_MouseDown);

            this.btnShop.Alignment = ToolStripItemAlignment.Right;
            this.btnShop.BackColor = Color.Transparent;
            this.btnShop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnShop, "btnShop");
            this.btnShop.Margin = new Padding(4, 1, 4, 2);
            this.btnShop.Name = "btnShop";
            this.btnShop.Overflow = ToolStripItemOverflow.Never;
            this.btnShop.Click += new EventHandler(this.btnShop_Click);

            this.tbsepFunc1.Alignment = ToolStripItemAlignment.Right;
            resources.ApplyResources(this.tbsepFunc1, "tbsepFunc1");
            this.tbsepFunc1.BackColor = SystemColors.ControlDarkDark;
            this.tbsepFunc1.ForeColor = SystemColors.ControlText;
            this.tbsepFunc1.Name = "tbsepFunc1";

            this.btnCreate.Alignment = ToolStripItemAlignment.Right;
            this.btnCreate.BackColor = Color.Transparent;
            this.btnCreate.ForeColor = SystemColors.ControlLight;
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Margin = new Padding(4, 1, 4, 2);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Overflow = ToolStripItemOverflow.Never;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);

            resources.ApplyResources(this.lblInfoHead, "lblInfoHead");
            this.lblInfoHead.BackColor = SystemColors.ControlDarkDark;
            this.lblInfoHead.ForeColor = SystemColors.ControlLight;
            this.lblInfoHead.Name = "lblInfoHead";

            resources.ApplyResources(this.lblZertifikatsinhaber, "lblZertifikatsinhaber");
            this.lblZertifikatsinhaber.Name = "lblZertifikatsinhaber";

            resources.ApplyResources(this.lblEmailadresse, "lblEmailadresse");
            this.lblEmailadresse.Name = "lblEmailadresse";

            resources.ApplyResources(this.lblState, "lblState");
            this.lblState.Name = "lblState";

            resources.ApplyResources(this.lblTown, "lblTown");
            this.lblTown.Name = "lblTown";

            resources.ApplyResources(this.lblOrganisation, "lblOrganisation");
            this.lblOrganisation.Name = "lblOrganisation";

            resources.ApplyResources(this.lblDepartment, "lblDepartment");
            this.lblDepartment.Name = "lblDepartment";

            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";

            resources.ApplyResources(this.edtZertifikatsinhaber, "edtZertifikatsinhaber");
            this.edtZertifikatsinhaber.Name = "edtZertifikatsinhaber";
            this.edtZertifikatsinhaber.TextChanged += new EventHandler(this.edtZertifikatsinhaber_TextChanged);
            this.edtZertifikatsinhaber.KeyPress += new KeyPressEventHandler(this.edtZertifikatsinhaber_KeyPress);

            resources.ApplyResources(this.edtEMailadresse, "edtEMailadresse");
            this.edtEMailadresse.Name = "edtEMailadresse";
            this.edtEMailadresse.KeyPress += new KeyPressEventHandler(this.edtEMailadresse_KeyPress);

            resources.ApplyResources(this.edtState, "edtState");
            this.edtState.Name = "edtState";
            this.edtState.KeyPress += new KeyPressEventHandler(this.edtState_KeyPress);

            resources.ApplyResources(this.edtTown, "edtTown");
            this.edtTown.Name = "edtTown";
            this.edtTown.KeyPress += new KeyPressEventHandler(this.edtTown_KeyPress);

            resources.ApplyResources(this.edtOrganisation, "edtOrganisation");
            this.edtOrganisation.Name = "edtOrganisation";
            this.edtOrganisation.KeyPress += new KeyPressEventHandler(this.edtOrganisation_KeyPress);

            resources.ApplyResources(this.edtDepartment, "edtDepartment");
            this.edtDepartment.Name = "edtDepartment";
            this.edtDepartment.KeyPress += new KeyPressEventHandler(this.edtDepartment_KeyPress);

            this.cmbCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCountry.FormattingEnabled = true;
            resources.ApplyResources(this.cmbCountry, "cmbCountry");
            this.cmbCountry.Name = "cmbCountry";

            resources.ApplyResources(this.pnlCert, "pnlCert");
            this.pnlCert.BackColor = SystemColors.AppWorkspace;
            this.pnlCert.BorderStyle = BorderStyle.FixedSingle;
            this.pnlCert.Controls.Add(this.edtAlias);
            this.pnlCert.Controls.Add(this.lblAlias);
            this.pnlCert.Controls.Add(this.cmbKeyStrong);
            this.pnlCert.Controls.Add(this.lblKeyStrong);
            this.pnlCert.Controls.Add(this.edtValidDays);
            this.pnlCert.Controls.Add(this.edtSerialNumber);
            this.pnlCert.Controls.Add(this.lblValidDays);
            this.pnlCert.Controls.Add(this.lblSerialNumber);
            this.pnlCert.Name = "pnlCert";

            resources.ApplyResources(this.edtAlias, "edtAlias");
            this.edtAlias.Name = "edtAlias";
            this.edtAlias.KeyPress += new KeyPressEventHandler(this.edtAlias_KeyPress);

            resources.ApplyResources(this.lblAlias, "lblAlias");
            this.lblAlias.Name = "lblAlias";

            this.cmbKeyStrong.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbKeyStrong.FormattingEnabled = true;
            resources.ApplyResources(this.cmbKeyStrong, "cmbKeyStrong");
            this.cmbKeyStrong.Name = "cmbKeyStrong";

            resources.ApplyResources(this.lblKeyStrong, "lblKeyStrong");
            this.lblKeyStrong.Name = "lblKeyStrong";

            resources.ApplyResources(this.edtValidDays, "edtValidDays");
            this.edtValidDays.Name = "edtValidDays";
            this.edtValidDays.KeyPress += new KeyPressEventHandler(this.edtValidDays_KeyPress);

            resources.ApplyResources(this.edtSerialNumber, "edtSerialNumber");
            this.edtSerialNumber.Name = "edtSerialNumber";
            this.edtSerialNumber.KeyPress += new KeyPressEventHandler(this.edtSerialNumber_KeyPress);

            resources.ApplyResources(this.lblValidDays, "lblValidDays");
            this.lblValidDays.Name = "lblValidDays";

            resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
            this.lblSerialNumber.Name = "lblSerialNumber";

            this.saveFileDialog.RestoreDirectory = true;

            this.pnlButton.BackColor = SystemColors.AppWorkspace;
            this.pnlButton.Controls.Add(this.linkAndroidShop);
            this.pnlButton.Controls.Add(this.linkHomepage);
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";

            resources.ApplyResources(this.linkAndroidShop, "linkAndroidShop");
            this.linkAndroidShop.BackColor = Color.Transparent;
            this.linkAndroidShop.LinkColor = SystemColors.ControlLightLight;
            this.linkAndroidShop.Name = "linkAndroidShop";
            this.linkAndroidShop.TabStop = true;
            this.linkAndroidShop.Click += new EventHandler(this.linkAndroidShop_Click);

            resources.ApplyResources(this.linkHomepage, "linkHomepage");
            this.linkHomepage.BackColor = Color.Transparent;
            this.linkHomepage.LinkColor = SystemColors.ButtonFace;
            this.linkHomepage.Name = "linkHomepage";
            this.linkHomepage.TabStop = true;
            this.linkHomepage.Click += new EventHandler(this.linkHomepage_Click);

            resources.ApplyResources(this.pictureBoxEMail, "pictureBoxEMail");
            this.pictureBoxEMail.BackColor = Color.Transparent;
            this.pictureBoxEMail.Name = "pictureBoxEMail";
            this.pictureBoxEMail.TabStop = false;

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.pictureBoxEMail);
            this.Controls.Add(this.pnlButton);
            this.Controls.Add(this.pnlCert);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.edtDepartment);
            this.Controls.Add(this.edtOrganisation);
            this.Controls.Add(this.edtTown);
            this.Controls.Add(this.edtState);
            this.Controls.Add(this.edtEMailadresse);
            this.Controls.Add(this.edtZertifikatsinhaber);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.lblDepartment);
            this.Controls.Add(this.lblOrganisation);
            this.Controls.Add(this.lblTown);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.lblEmailadresse);
            this.Controls.Add(this.lblZertifikatsinhaber);
            this.Controls.Add(this.pnlInfoHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GUIDlgSelfCert";
            this.Shown += new EventHandler(this.GUIDlgSelfCert_Shown);
            this.Activated += new EventHandler(this.GUIDlgSelfCert_Activated);
            this.pnlInfoHeader.ResumeLayout(false);
            this.toolStripTop.ResumeLayout(false);
            this.toolStripTop.PerformLayout();
            this.pnlCert.ResumeLayout(false);
            this.pnlCert.PerformLayout();
            this.pnlButton.ResumeLayout(false);
            this.pnlButton.PerformLayout();
            ((ISupportInitialize)this.pictureBoxEMail).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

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

        private void btnFacebook_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_TXT_FACEBOOKLINK(this.m_pLSOwner), false);
        }

        private void btnTwitter_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_TXT_TWITTERLINK(this.m_pLSOwner), false);
        }

        private void btnShop_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_TXT_REGISTRATIONSPAGE(this.m_pLSOwner, null), false);
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShowHelp(this.m_pLSOwner, null, 23u, false);
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            global::LSAPI.CSLib_ShowAboutBox(this.m_pLSOwner, null, global::LSAPI.XLS_TXT_BZN_SELF(this.m_pLSOwner), false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            this.btnCreate.Enabled = false;
            if (global::LSAPI.AskQuestion(this.m_pLSOwner, null, global::LSAPI.XLS_CREATECERTIFICATE_WARNING(this.m_pLSOwner, null), null, null, null, null, null, null))
            {
                this.DoErstellen();
            }
            this.btnCreate.Enabled = true;
        }

        private void tbbtnSupport_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_MAIL_Support(this.m_pLSOwner, null), false);
        }

        private void edtZertifikatsinhaber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.edtEMailadresse.Enabled)
                    {
                        this.edtEMailadresse.Focus();
                    }
                }
            }
        }

        private void edtEMailadresse_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.edtState.Enabled)
                    {
                        this.edtState.Focus();
                    }
                }
            }
        }

        private void edtState_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.edtTown.Enabled)
                    {
                        this.edtTown.Focus();
                    }
                }
            }
        }

        private void edtTown_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.edtOrganisation.Enabled)
                    {
                        this.edtOrganisation.Focus();
                    }
                }
            }
        }

        private void edtOrganisation_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.edtDepartment.Enabled)
                    {
                        this.edtDepartment.Focus();
                    }
                }
            }
        }

        private void edtDepartment_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                }
            }
        }

        private void edtSerialNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.cmbKeyStrong.Enabled)
                    {
                        this.cmbKeyStrong.Focus();
                    }
                }
            }
        }

        private void edtValidDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (this.edtAlias.Enabled)
                    {
                        this.edtAlias.Focus();
                    }
                }
            }
        }

        private void edtAlias_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                }
            }
        }

        private void btnNews_Click(object sender, EventArgs e)
        {
            global::LSAPI.ShellExecute(this.m_pLSOwner, global::LSAPI.XLS_TXT_NEWSLETTERLINK(this.m_pLSOwner), false);
            global::LSAPI.Sleep(100u);
        }

        private void toolStripTop_MouseDown(object sender, MouseEventArgs e)
        {
            if (e != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.m_LocPoint = e.Location;
                }
            }
        }

        private void toolStripTop_MouseMove(object sender, MouseEventArgs e)
        {
            if (e != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.Left += e.Location.X - this.m_LocPoint.X;
                    this.Top += e.Location.Y - this.m_LocPoint.Y;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.btnCancel_Click(sender, e);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (this.m_pProductID != null)
                    {
                        global::LSAPI.FreeMem(this.m_pProductID);
                    }
                    this.m_pProductID = null;
                    if (this.m_pUsrNam != null)
                    {
                        global::LSAPI.FreeMem(this.m_pUsrNam);
                    }
                    this.m_pUsrNam = null;
                    if (this.m_pLSOwner != null)
                    {
                        global::LSAPI.LSOwner_Release(this.m_pLSOwner);
                    }
                    this.m_pLSOwner = null;
                    if (this.m_pLSFile != null)
                    {
                        global::LSAPI.LSFile_Release(this.m_pLSFile);
                    }
                    this.m_pLSFile = null;
                    if (this.m_pLSUserConfig != null)
                    {
                        global::LSAPI.delete(this.m_pLSUserConfig, (ulong)sizeof(TLSUserConfig));
                    }
                    this.m_pLSUserConfig = null;
                    if (this.m_pLSSkin != null)
                    {
                        global::LSAPI.delete(this.m_pLSSkin, (ulong)sizeof(TLSSkin));
                    }
                    this.m_pLSSkin = null;
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
