using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SELVONOR
{
    public partial class GUIDlgRegistry : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlInfoHeader;
        private System.Windows.Forms.LinkLabel linkHomepage;
        private System.Windows.Forms.Panel pnlInfoButton;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSupport;
        private System.Windows.Forms.Button btnShop;
        private System.Windows.Forms.Button btnReg;
        private System.Windows.Forms.Button btnOnlineReg;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblRegName;
        private System.Windows.Forms.Label lblRegKey;
        private System.Windows.Forms.TextBox edtName;
        private System.Windows.Forms.TextBox edtKey;
        private System.Windows.Forms.ToolStrip toolStripTools;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownMenu;
        private System.Windows.Forms.ToolStripMenuItem btnFacebook;
        private System.Windows.Forms.ToolStripMenuItem btnTwitter;
        private System.Windows.Forms.ToolStripMenuItem tbbtnSupport;
        private System.Windows.Forms.ToolStripMenuItem tbbtnAbout;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripSeparator tsSepSystem;
        private System.Windows.Forms.ToolStripLabel lblTitle;
        private System.Windows.Forms.ToolStripButton btnInfo;
        private System.Windows.Forms.RichTextBox reText;

        #region Spezialvariablen (speziell für CSLib)
        public unsafe TLSFile* m_pLSFile = null;
        public unsafe sbyte* m_pProductID = null;
        public unsafe sbyte* m_pUsrNam = null;
        public unsafe HWND__* m_hWndParent = null;
        public unsafe TLSUserConfig* m_pLSUserConfig = null;
        public unsafe TLSErrHandler* m_pLSErrHandler = null;
        public unsafe TLSOwner* m_pLSOwner = null;
        public unsafe TLSSkin* m_pLSSkin = null;
        public bool m_bRabattDay = false;
        public bool m_bShowSure = false;
        public tag_TLSEvent LSEvent;
        public Point m_LocPoint;
        public FormBorderStyle m_FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        unsafe void LSFinalize()
        {
            if (m_pProductID != null)
            {
                // Freigeben
                LSAPI.delete(m_pProductID);
            }
            m_pProductID = null;
            if (m_pUsrNam != null)
            {
                // Freigeben
                LSAPI.delete(m_pUsrNam);
            }
            m_pUsrNam = null;
            if (m_pLSOwner != null)
            {
                LSAPI.LSOwner_Release(m_pLSOwner);
            }
            m_pLSOwner = null;
            if (m_pLSFile != null)
            {
                LSAPI.LSFile_Release(m_pLSFile);
            }
            m_pLSFile = null;
            if (m_pLSUserConfig != null)
            {
                // Freigeben
                LSAPI.delete(m_pLSUserConfig, (ulong)sizeof(TLSUserConfig));
            }
            m_pLSUserConfig = null;
            if (m_pLSSkin != null)
            {
                // Freigeben
                LSAPI.delete(m_pLSSkin, (ulong)sizeof(TLSSkin));
            }
            m_pLSSkin = null;
        }
        #endregion

        /// <summary> 
        /// Bereinigen aller verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                try {
                    LSFinalize();
                }
                finally {
                    if (components != null) {
                        components.Dispose();
                    }
                    base.Dispose(disposing);
                }
            }
            else {
                base.Dispose(disposing);
            }
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUIDlgRegistry));
            this.components = new System.ComponentModel.Container();
            this.pnlInfoHeader = new System.Windows.Forms.Panel();
            this.toolStripTools = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnFacebook = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTwitter = new System.Windows.Forms.ToolStripMenuItem();
            this.tbbtnSupport = new System.Windows.Forms.ToolStripMenuItem();
            this.tbbtnAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tsSepSystem = new System.Windows.Forms.ToolStripSeparator();
            this.lblTitle = new System.Windows.Forms.ToolStripLabel();
            this.btnInfo = new System.Windows.Forms.ToolStripButton();
            this.linkHomepage = new System.Windows.Forms.LinkLabel();
            this.pnlInfoButton = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSupport = new System.Windows.Forms.Button();
            this.btnShop = new System.Windows.Forms.Button();
            this.btnReg = new System.Windows.Forms.Button();
            this.reText = new System.Windows.Forms.RichTextBox();
            this.btnOnlineReg = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.lblRegName = new System.Windows.Forms.Label();
            this.lblRegKey = new System.Windows.Forms.Label();
            this.edtName = new System.Windows.Forms.TextBox();
            this.edtKey = new System.Windows.Forms.TextBox();
            this.pnlInfoHeader.SuspendLayout();
            this.toolStripTools.SuspendLayout();
            this.pnlInfoButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfoHeader
            // 
            this.pnlInfoHeader.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlInfoHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlInfoHeader.Controls.Add(this.toolStripTools);
            this.pnlInfoHeader.Controls.Add(this.linkHomepage);
            this.pnlInfoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInfoHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlInfoHeader.Margin = new System.Windows.Forms.Padding(4);
            this.pnlInfoHeader.Name = "pnlInfoHeader";
            this.pnlInfoHeader.Size = new System.Drawing.Size(787, 80);
            this.pnlInfoHeader.TabIndex = 3;
            this.pnlInfoHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlInfoHeader_MouseMove);
            this.pnlInfoHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlInfoHeader_MouseDown);
            // 
            // toolStripTools
            // 
            this.toolStripTools.AutoSize = false;
            this.toolStripTools.BackColor = System.Drawing.Color.Indigo;
            this.toolStripTools.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.toolStripTools.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStripTools.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTools.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownMenu,
            this.btnClose,
            this.tsSepSystem,
            this.lblTitle,
            this.btnInfo});
            this.toolStripTools.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripTools.Location = new System.Drawing.Point(0, 0);
            this.toolStripTools.Name = "toolStripTools";
            this.toolStripTools.Size = new System.Drawing.Size(787, 40);
            this.toolStripTools.TabIndex = 24;
            this.toolStripTools.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlInfoHeader_MouseDown);
            this.toolStripTools.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlInfoHeader_MouseMove);
            // 
            // toolStripDropDownMenu
            // 
            this.toolStripDropDownMenu.BackColor = System.Drawing.Color.Transparent;
            this.toolStripDropDownMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripDropDownMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFacebook,
            this.btnTwitter,
            this.tbbtnSupport,
            this.tbbtnAbout});
            this.toolStripDropDownMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownMenu.Image")));
            this.toolStripDropDownMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.toolStripDropDownMenu.Name = "toolStripDropDownMenu";
            this.toolStripDropDownMenu.Size = new System.Drawing.Size(45, 37);
            // 
            // btnFacebook
            // 
            this.btnFacebook.Image = ((System.Drawing.Image)(resources.GetObject("btnFacebook.Image")));
            this.btnFacebook.Name = "btnFacebook";
            this.btnFacebook.Size = new System.Drawing.Size(149, 28);
            this.btnFacebook.Text = "facebook";
            this.btnFacebook.Click += new System.EventHandler(this.btnFacebook_Click);
            // 
            // btnTwitter
            // 
            this.btnTwitter.Image = ((System.Drawing.Image)(resources.GetObject("btnTwitter.Image")));
            this.btnTwitter.Name = "btnTwitter";
            this.btnTwitter.Size = new System.Drawing.Size(149, 28);
            this.btnTwitter.Text = "twitter";
            this.btnTwitter.Click += new System.EventHandler(this.btnTwitter_Click);
            // 
            // tbbtnSupport
            // 
            this.tbbtnSupport.Image = ((System.Drawing.Image)(resources.GetObject("tbbtnSupport.Image")));
            this.tbbtnSupport.Name = "tbbtnSupport";
            this.tbbtnSupport.Size = new System.Drawing.Size(149, 28);
            this.tbbtnSupport.Text = "Support";
            this.tbbtnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // tbbtnAbout
            // 
            this.tbbtnAbout.Image = ((System.Drawing.Image)(resources.GetObject("tbbtnAbout.Image")));
            this.tbbtnAbout.Name = "tbbtnAbout";
            this.tbbtnAbout.Size = new System.Drawing.Size(149, 28);
            this.tbbtnAbout.Text = "About";
            this.tbbtnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnClose
            // 
            this.btnClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnClose.AutoToolTip = false;
            this.btnClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnClose.Font = new System.Drawing.Font("Webdings", 9.134328F);
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(31, 37);
            this.btnClose.Text = "r";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsSepSystem
            // 
            this.tsSepSystem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsSepSystem.AutoSize = false;
            this.tsSepSystem.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tsSepSystem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsSepSystem.Name = "tsSepSystem";
            this.tsSepSystem.Size = new System.Drawing.Size(20, 40);
            // 
            // lblTitle
            // 
            this.lblTitle.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(51, 37);
            this.lblTitle.Text = "1Title";
            this.lblTitle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlInfoHeader_MouseMove);
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlInfoHeader_MouseDown);
            // 
            // btnInfo
            // 
            this.btnInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInfo.Image = ((System.Drawing.Image)(resources.GetObject("btnInfo.Image")));
            this.btnInfo.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.btnInfo.Margin = new System.Windows.Forms.Padding(4, 1, 4, 2);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(36, 37);
            this.btnInfo.Text = "1Info";
            this.btnInfo.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // linkHomepage
            // 
            this.linkHomepage.AutoSize = true;
            this.linkHomepage.BackColor = System.Drawing.Color.Transparent;
            this.linkHomepage.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.linkHomepage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkHomepage.LinkColor = System.Drawing.Color.White;
            this.linkHomepage.Location = new System.Drawing.Point(4, 50);
            this.linkHomepage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.linkHomepage.Name = "linkHomepage";
            this.linkHomepage.Size = new System.Drawing.Size(104, 16);
            this.linkHomepage.TabIndex = 3;
            this.linkHomepage.TabStop = true;
            this.linkHomepage.Text = "1linkHomepage";
            this.linkHomepage.Click += new System.EventHandler(this.linkHomepage_Click);
            // 
            // pnlInfoButton
            // 
            this.pnlInfoButton.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.pnlInfoButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlInfoButton.Controls.Add(this.btnCancel);
            this.pnlInfoButton.Controls.Add(this.btnSupport);
            this.pnlInfoButton.Controls.Add(this.btnShop);
            this.pnlInfoButton.Controls.Add(this.btnReg);
            this.pnlInfoButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlInfoButton.Location = new System.Drawing.Point(0, 406);
            this.pnlInfoButton.Margin = new System.Windows.Forms.Padding(4);
            this.pnlInfoButton.Name = "pnlInfoButton";
            this.pnlInfoButton.Size = new System.Drawing.Size(787, 84);
            this.pnlInfoButton.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.AutoSize = true;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(8, 12);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(180, 62);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "1Später registrieren";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSupport
            // 
            this.btnSupport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSupport.AutoSize = true;
            this.btnSupport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSupport.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnSupport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnSupport.Location = new System.Drawing.Point(271, 12);
            this.btnSupport.Margin = new System.Windows.Forms.Padding(4);
            this.btnSupport.Name = "btnSupport";
            this.btnSupport.Size = new System.Drawing.Size(160, 62);
            this.btnSupport.TabIndex = 3;
            this.btnSupport.Text = "1Support";
            this.btnSupport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSupport.UseVisualStyleBackColor = true;
            this.btnSupport.Click += new System.EventHandler(this.btnSupport_Click);
            // 
            // btnShop
            // 
            this.btnShop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShop.AutoSize = true;
            this.btnShop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnShop.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnShop.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnShop.Location = new System.Drawing.Point(443, 12);
            this.btnShop.Margin = new System.Windows.Forms.Padding(4);
            this.btnShop.Name = "btnShop";
            this.btnShop.Size = new System.Drawing.Size(160, 62);
            this.btnShop.TabIndex = 2;
            this.btnShop.Text = "1Shop";
            this.btnShop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnShop.UseVisualStyleBackColor = true;
            this.btnShop.Click += new System.EventHandler(this.btnShop_Click);
            // 
            // btnReg
            // 
            this.btnReg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReg.AutoSize = true;
            this.btnReg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReg.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.btnReg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReg.Location = new System.Drawing.Point(612, 12);
            this.btnReg.Margin = new System.Windows.Forms.Padding(4);
            this.btnReg.Name = "btnReg";
            this.btnReg.Size = new System.Drawing.Size(163, 62);
            this.btnReg.TabIndex = 1;
            this.btnReg.Text = "1Jetzt registrieren";
            this.btnReg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReg.UseVisualStyleBackColor = true;
            this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
            // 
            // reText
            // 
            this.reText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.reText.Location = new System.Drawing.Point(4, 98);
            this.reText.Margin = new System.Windows.Forms.Padding(4);
            this.reText.Name = "reText";
            this.reText.ReadOnly = true;
            this.reText.Size = new System.Drawing.Size(781, 116);
            this.reText.TabIndex = 5;
            this.reText.Text = "";
            this.reText.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.reText_LinkClicked);
            // 
            // btnOnlineReg
            // 
            this.btnOnlineReg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOnlineReg.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOnlineReg.ForeColor = System.Drawing.Color.Red;
            this.btnOnlineReg.Location = new System.Drawing.Point(8, 219);
            this.btnOnlineReg.Margin = new System.Windows.Forms.Padding(4);
            this.btnOnlineReg.Name = "btnOnlineReg";
            this.btnOnlineReg.Size = new System.Drawing.Size(775, 38);
            this.btnOnlineReg.TabIndex = 6;
            this.btnOnlineReg.Text = "1Klick hier zur ONLINE-Registration";
            this.btnOnlineReg.UseVisualStyleBackColor = true;
            this.btnOnlineReg.Click += new System.EventHandler(this.btnOnlineReg_Click);
            // 
            // lblRegName
            // 
            this.lblRegName.AutoSize = true;
            this.lblRegName.Location = new System.Drawing.Point(16, 273);
            this.lblRegName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRegName.Name = "lblRegName";
            this.lblRegName.Size = new System.Drawing.Size(374, 16);
            this.lblRegName.TabIndex = 7;
            this.lblRegName.Text = "1Name oder CD-Key: (Wie bei der Registrierung angegeben!)";
            // 
            // lblRegKey
            // 
            this.lblRegKey.AutoSize = true;
            this.lblRegKey.Location = new System.Drawing.Point(16, 337);
            this.lblRegKey.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblRegKey.Name = "lblRegKey";
            this.lblRegKey.Size = new System.Drawing.Size(153, 16);
            this.lblRegKey.TabIndex = 8;
            this.lblRegKey.Text = "1Registrationsschlüssel:";
            // 
            // edtName
            // 
            this.edtName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtName.Location = new System.Drawing.Point(16, 300);
            this.edtName.Margin = new System.Windows.Forms.Padding(4);
            this.edtName.MaxLength = 128;
            this.edtName.Name = "edtName";
            this.edtName.Size = new System.Drawing.Size(757, 22);
            this.edtName.TabIndex = 9;
            this.edtName.Text = "IHR NAME";
            this.edtName.TextChanged += new System.EventHandler(this.edtName_TextChanged);
            this.edtName.Leave += new System.EventHandler(this.edtName_Leave);
            this.edtName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtName_KeyPress);
            // 
            // edtKey
            // 
            this.edtKey.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.edtKey.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.edtKey.Location = new System.Drawing.Point(16, 366);
            this.edtKey.Margin = new System.Windows.Forms.Padding(4);
            this.edtKey.MaxLength = 30;
            this.edtKey.Name = "edtKey";
            this.edtKey.Size = new System.Drawing.Size(757, 22);
            this.edtKey.TabIndex = 10;
            this.edtKey.TextChanged += new System.EventHandler(this.edtKey_TextChanged);
            this.edtKey.Leave += new System.EventHandler(this.edtKey_Leave);
            this.edtKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.edtKey_KeyPress);
            // 
            // GUIDlgRegistry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 490);
            this.ControlBox = false;
            this.Controls.Add(this.edtKey);
            this.Controls.Add(this.edtName);
            this.Controls.Add(this.lblRegKey);
            this.Controls.Add(this.lblRegName);
            this.Controls.Add(this.btnOnlineReg);
            this.Controls.Add(this.reText);
            this.Controls.Add(this.pnlInfoButton);
            this.Controls.Add(this.pnlInfoHeader);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GUIDlgRegistry";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.GUIDlgRegistry_Shown);
            this.Activated += new System.EventHandler(this.GUIDlgRegistry_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GUIDlgRegistry_FormClosing);
            this.pnlInfoHeader.ResumeLayout(false);
            this.pnlInfoHeader.PerformLayout();
            toolStripTools.ResumeLayout(false);
            this.toolStripTools.PerformLayout();
            this.pnlInfoButton.ResumeLayout(false);
            this.pnlInfoButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        /// <summary>
        /// InitializeComponent Call
        /// </summary>
        /// <returns>Bool</returns>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean LSInitializeComponent()
        {
            Boolean bRetVal = true;
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
                bRetVal = false;
            }
            return bRetVal;
        }

        #endregion

        #region Mouse Over
        private void pictureBoxEMail_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void pictureBoxEMail_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
        #endregion
        #region "Events (Clicking ...)"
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
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_MAIL_Support(m_pLSOwner, null), false);
        }
        private unsafe void btnShop_Click(object sender, EventArgs e)
        {
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_REGISTRATIONSPAGE(m_pLSOwner, null), false);
        }
        private unsafe void btnOnlineReg_Click(object sender, EventArgs e)
        {
            if (m_bRabattDay)
            {
                LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_PROGRAM_ORDER_RABATTURL(m_pLSOwner, null), false); // Starten
            }
            else
            {
                LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_PROGRAM_ORDER_URL(m_pLSOwner, null), false); // Starten
            }
        }
        private void GUIDlgRegistry_Shown(object sender, EventArgs e)
        {
            if (Visible)
            {
                TopMost = true;
                LSAPI.Sleep(50);
                TopMost = false;
                edtName.Focus();
            }
        }
        private void edtName_Leave(object sender, EventArgs e)
        {
            if ((edtName.TextLength > 0) && (edtKey.TextLength > 0))
            {
                btnReg.Enabled = true;
            }
            else
            {
                btnReg.Enabled = false;
            }
        }
        private void edtKey_Leave(object sender, EventArgs e)
        {
            if ((edtName.TextLength > 0) && (edtKey.TextLength > 0))
            {
                btnReg.Enabled = true;
            }
            else
            {
                btnReg.Enabled = false;
            }
            if (btnReg.Enabled == true)
            {
                btnReg.Focus();
            }
        }
        private void edtName_TextChanged(object sender, EventArgs e)
        {
            if ((edtName.TextLength > 0) && (edtKey.TextLength > 0))
            {
                btnReg.Enabled = true;
            }
            else
            {
                btnReg.Enabled = false;
            }
        }
        private void edtKey_TextChanged(object sender, EventArgs e)
        {
            if ((edtName.TextLength > 0) && (edtKey.TextLength > 0))
            {
                btnReg.Enabled = true;
            }
            else
            {
                btnReg.Enabled = false;
            }
        }
        private unsafe void btnAbout_Click(object sender, EventArgs e)
        {
            LSAPI.CSLib_ShowAboutBox(m_pLSOwner, null, LSAPI.XLS_PROGRAM_NAME(m_pLSOwner, null), false);
        }
        private unsafe void reText_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            if (e != null && e.LinkText != null)
            {
                sbyte* p_LinkText = (sbyte*)System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(e.LinkText);
                if (p_LinkText != null)
                {
                    LSAPI.ShellExecute(m_pLSOwner, p_LinkText, false); // Starten
                    LSAPI.Sleep(100);
                }
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)p_LinkText);
                p_LinkText = null;
            }
        }
        private void edtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (edtKey.Enabled == true)
                    {
                        edtKey.Focus();
                    }
                }
            }
        }

        private void edtKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e != null)
            {
                if (e.KeyChar == '\r')
                {
                    e.Handled = true;
                    if (btnReg.Enabled == true)
                    {
                        btnReg.Focus();
                    }
                }
            }
        }

        private void pnlInfoHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e != null) &&
                (e.Button == MouseButtons.Left))
            {
                Point Pos = e.Location;
                m_LocPoint = Pos;
            }
        }
        private void pnlInfoHeader_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e != null) &&
                (e.Button == MouseButtons.Left))
            {
                this.Left += (e.Location.X - m_LocPoint.X);
                this.Top += (e.Location.Y - m_LocPoint.Y);
            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            btnCancel_Click(sender, e);
        }
        #endregion
    }
}
