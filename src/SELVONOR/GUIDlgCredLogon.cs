/*
 * Runs a borderless logon dialog that shows two status labels, two animations, a marquee bar and
 * cancel, shutdown and SecureID buttons. A background worker reports progress about every 100 ms.
 * Each report refreshes the labels and animations on the UI thread from native strings and a
 * global progress status. Showing the form forces it on top and starts the startup timer and a
 * one-second screen saver timer. Window messages pass through OnMsgApp first. Mouse drags move the
 * window, and disposal releases native members before the base form.
 */
using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using CG.Animation;

namespace SELVONOR
{
	public partial class GUIDlgCredLogon : Form
	{
		/// <summary>
		/// Builds the control tree. The worker supports progress reports and cancellation, and the
		/// screen saver timer ticks every 1000 ms.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(GUIDlgCredLogon));
			this.backgroundWorker = new global::System.ComponentModel.BackgroundWorker();
			this.tmrStartUp = new global::System.Windows.Forms.Timer(this.components);
			this.tmrScrSaver = new global::System.Windows.Forms.Timer(this.components);
			this.toolTip = new global::System.Windows.Forms.ToolTip(this.components);
			this.lblInfo = new global::System.Windows.Forms.Label();
			this.lblStart = new global::System.Windows.Forms.Label();
			this.cgProgressCard = new global::CG.Animation.CGAnimation();
			this.progressSep = new global::System.Windows.Forms.ProgressBar();
			this.cgProgressWait = new global::CG.Animation.CGAnimation();
			this.pnlButton = new global::System.Windows.Forms.Panel();
			this.btnSecureID = new global::System.Windows.Forms.Button();
			this.btnShutdown = new global::System.Windows.Forms.Button();
			this.btnCancel = new global::System.Windows.Forms.Button();
			this.pnlButton.SuspendLayout();
			base.SuspendLayout();
			this.backgroundWorker.WorkerReportsProgress = true;
			this.backgroundWorker.WorkerSupportsCancellation = true;
			this.backgroundWorker.DoWork += new global::System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.backgroundWorker.RunWorkerCompleted += new global::System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			this.backgroundWorker.ProgressChanged += new global::System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
			this.tmrStartUp.Tick += new global::System.EventHandler(this.tmrStartUp_Tick);
			this.tmrScrSaver.Interval = 1000;
			this.tmrScrSaver.Tick += new global::System.EventHandler(this.tmrScrSaver_Tick);
			componentResourceManager.ApplyResources(this.lblInfo, "lblInfo");
			this.lblInfo.BackColor = global::System.Drawing.Color.Transparent;
			this.lblInfo.ForeColor = global::System.Drawing.SystemColors.ControlLight;
			this.lblInfo.Name = "lblInfo";
			componentResourceManager.ApplyResources(this.lblStart, "lblStart");
			this.lblStart.BackColor = global::System.Drawing.Color.Transparent;
			this.lblStart.ForeColor = global::System.Drawing.SystemColors.ControlLight;
			this.lblStart.Name = "lblStart";
			this.lblStart.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.GUIDlgCredLogon_MouseDown);
			this.lblStart.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.GUIDlgCredLogon_MouseMove);
			this.cgProgressCard.AutoPlay = false;
			this.cgProgressCard.FileName = null;
			componentResourceManager.ApplyResources(this.cgProgressCard, "cgProgressCard");
			this.cgProgressCard.Name = "cgProgressCard";
			this.cgProgressCard.TabStop = false;
			this.cgProgressCard.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.GUIDlgCredLogon_MouseDown);
			this.cgProgressCard.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.GUIDlgCredLogon_MouseMove);
			componentResourceManager.ApplyResources(this.progressSep, "progressSep");
			this.progressSep.BackColor = global::System.Drawing.SystemColors.Control;
			this.progressSep.MarqueeAnimationSpeed = 25;
			this.progressSep.Name = "progressSep";
			this.progressSep.Style = global::System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressSep.Value = 100;
			this.cgProgressWait.AutoPlay = false;
			this.cgProgressWait.FileName = null;
			componentResourceManager.ApplyResources(this.cgProgressWait, "cgProgressWait");
			this.cgProgressWait.Name = "cgProgressWait";
			this.cgProgressWait.TabStop = false;
			this.pnlButton.BackColor = global::System.Drawing.SystemColors.Control;
			this.pnlButton.Controls.Add(this.btnSecureID);
			this.pnlButton.Controls.Add(this.btnShutdown);
			this.pnlButton.Controls.Add(this.btnCancel);
			componentResourceManager.ApplyResources(this.pnlButton, "pnlButton");
			this.pnlButton.Name = "pnlButton";
			componentResourceManager.ApplyResources(this.btnSecureID, "btnSecureID");
			this.btnSecureID.Name = "btnSecureID";
			this.btnSecureID.UseVisualStyleBackColor = true;
			this.btnSecureID.Click += new global::System.EventHandler(this.btnSecureID_Click);
			componentResourceManager.ApplyResources(this.btnShutdown, "btnShutdown");
			this.btnShutdown.Name = "btnShutdown";
			this.btnShutdown.UseVisualStyleBackColor = true;
			this.btnShutdown.Click += new global::System.EventHandler(this.btnShutdown_Click);
			componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new global::System.EventHandler(this.btnCancel_Click);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			base.BackColor = global::System.Drawing.SystemColors.ControlDarkDark;
			this.ControlBox = false;
			base.Controls.Add(this.pnlButton);
			base.Controls.Add(this.progressSep);
			base.Controls.Add(this.lblStart);
			base.Controls.Add(this.lblInfo);
			base.Controls.Add(this.cgProgressCard);
			base.Controls.Add(this.cgProgressWait);
			base.DoubleBuffered = true;
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "GUIDlgCredLogon";
			base.ShowInTaskbar = false;
			base.Shown += new global::System.EventHandler(this.GUIDlgCredLogon_Shown);
			base.Activated += new global::System.EventHandler(this.GUIDlgCredLogon_Activated);
			base.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.GUIDlgCredLogon_MouseDown);
			base.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(this.GUIDlgCredLogon_FormClosing);
			base.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.GUIDlgCredLogon_MouseMove);
			base.KeyDown += new global::System.Windows.Forms.KeyEventHandler(this.GUIDlgCredLogon_KeyDown);
			this.pnlButton.ResumeLayout(false);
			this.pnlButton.PerformLayout();
			base.ResumeLayout(false);
		}

		protected override void WndProc(ref Message m)
		{
			// OnMsgApp returning true means the message was handled, so default form processing is
			// skipped for it.
			if (!this.OnMsgApp(m))
			{
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Reports failure as false instead of throwing. The attribute lets the catch also take
		/// corrupted-state exceptions such as access violations.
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
		/// A null or mismatched-type argument gives false, or an InvalidCastException for a
		/// non-null other type. With no smart card handle the result is true. Otherwise the result
		/// is true if a card is present in the current reader or SecureID mode is on.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool IsCardInsert(object pUserData)
		{
			GUIDlgCredLogon guidlgCredLogon = (GUIDlgCredLogon)pUserData;
			bool bInsert = guidlgCredLogon != null;
			if (bInsert)
			{
				if (guidlgCredLogon.m_pLSScard != null)
				{
					bInsert = LSAPI.IsCardPresent(guidlgCredLogon.m_pLSScard, guidlgCredLogon.GetCurrentReaderName(), -1L) || guidlgCredLogon.m_bSecureID;
				}
			}
			return bInsert;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoLogonUpdateGUI()
		{
			this.btnSecureID.Visible = LSAPI.g_bSecureIDVisible;
			this.btnShutdown.Visible = LSAPI.g_bShutdownVisible;
			// Each string is rebuilt from the null-terminated byte buffer on every refresh, so
			// native code can change the text between polls.
			this.lblInfo.Text = new string(this.m_plblInfo);
			this.lblStart.Text = new string(this.m_plblStart);
			// Status 1 plays the card animation and status 2 plays the wait animation. Status 4
			// and 8 show the same animations stopped. Each case only shows an animation whose
			// m_b...AviValid flag is set.
			switch (LSAPI.g_dwProgressStatus)
			{
			case 1U:
				this.cgProgressWait.Visible = false;
				this.cgProgressWait.AutoPlay = false;
				if (this.m_bLogonAviValid)
				{
					this.cgProgressCard.Visible = true;
					this.cgProgressCard.AutoPlay = true;
				}
				break;
			case 2U:
				this.cgProgressCard.Visible = false;
				this.cgProgressCard.AutoPlay = false;
				if (this.m_bWaitAviValid)
				{
					this.cgProgressWait.Visible = true;
					this.cgProgressWait.AutoPlay = true;
				}
				break;
			case 4U:
				this.cgProgressWait.Visible = false;
				this.cgProgressWait.AutoPlay = false;
				if (this.m_bLogonAviValid)
				{
					this.cgProgressCard.Visible = true;
					this.cgProgressCard.AutoPlay = false;
				}
				break;
			case 8U:
				this.cgProgressCard.Visible = false;
				this.cgProgressCard.AutoPlay = false;
				if (this.m_bWaitAviValid)
				{
					this.cgProgressWait.Visible = true;
					this.cgProgressWait.AutoPlay = false;
				}
				break;
			// Any other status hides the card animation and stops both. The wait animation's
			// visibility is left as it was.
			default:
				this.cgProgressCard.Visible = false;
				this.cgProgressCard.AutoPlay = false;
				this.cgProgressWait.AutoPlay = false;
				break;
			}
			return true;
		}

		/// <summary>
		/// Returns the stored pointer itself, so callers see later changes to m_pCurReader's
		/// buffer.
		/// </summary>
		public unsafe sbyte* GetCurrentReaderName()
		{
			sbyte* pCurReader = this.m_pCurReader;
			return pCurReader;
		}

		/// <summary>
		/// Runs on a worker thread. ReportProgress marshals each tick to
		/// backgroundWorker_ProgressChanged on the UI thread. The loop ends only when
		/// m_bUpdateThreadRun is cleared or m_bNotifyCloseThread is set.
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			this.m_bUpdateThreadRun = true;
			while (this.m_bUpdateThreadRun && !this.m_bNotifyCloseThread)
			{
				this.backgroundWorker.ReportProgress(0);
				LSAPI.Sleep(100u);
			}
			this.m_bUpdateThreadRun = false;
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			this.DoLogonUpdateGUI();
		}

		/// <summary>
		/// Leaves both loop flags in the stopped state once the worker has finished.
		/// </summary>
		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.m_bUpdateThreadRun = false;
			this.m_bNotifyCloseThread = true;
		}

		/// <summary>
		/// The brief pause between setting TopMost and the native on-top call gives the window
		/// manager time to apply the first change. The timers start even when the form is not
		/// visible.
		/// </summary>
		private unsafe void GUIDlgCredLogon_Shown(object sender, EventArgs e)
		{
			if (base.Visible)
			{
				this.TopMost = true;
				LSAPI.Sleep(50u);
				LSAPI.SetWindowOnTop(this.m_pLSOwner, (HWND__*)this.Handle.ToPointer(), true);
			}
			this.tmrStartUp.Enabled = true;
			this.tmrScrSaver.Enabled = true;
		}

		/// <summary>
		/// Ignored unless ESC is allowed. Disabling the button blocks repeat clicks, and
		/// m_bESCPress records the cancel for other code to read.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (this.m_bAllowESCKey)
			{
				this.btnCancel.Enabled = false;
				this.m_bESCPress = true;
				if (this.backgroundWorker.IsBusy)
				{
					this.backgroundWorker.CancelAsync();
					LSAPI.Sleep(100u);
				}
			}
		}

		/// <summary>
		/// Clearing the global SecureID flag also hides that button on later GUI refreshes. The
		/// abort and shutdown flags are left for other code to act on.
		/// </summary>
		private void btnShutdown_Click(object sender, EventArgs e)
		{
			LSAPI.g_bSecureIDVisible = false;
			this.btnSecureID.Visible = LSAPI.g_bSecureIDVisible;
			this.btnShutdown.Enabled = false;
			this.m_bShutdown = true;
			this.m_bGlobalAbort = true;
			LSAPI.Sleep(50u);
		}

		/// <summary>
		/// The timer is off while the tick runs, and re-enabling it at the end restarts the 1000 ms
		/// interval. While the screen saver runs, the countdown stays at 50 and a flag is set. Once
		/// it stops, the window is raised on top once and TopMost is restored. When the countdown
		/// reaches 1, the screen saver is reset. Starting from 50, this happens after 49 ticks
		/// without a screen saver, about every 49 seconds.
		/// </summary>
		private unsafe void tmrScrSaver_Tick(object sender, EventArgs e)
		{
			this.tmrScrSaver.Enabled = false;
			if (!LSAPI.IsScreenSaverWatchOff(this.m_pLSOwner))
			{
				if (LSAPI.IsScreenSaverRunning(this.m_pLSOwner))
				{
					if (!this.m_bTopMostAfterSceenS)
					{
						this.m_bTopMostAfterSceenS = true;
					}
					this.m_dwScreenTO = 50u;
				}
				else
				{
					if (this.m_bTopMostAfterSceenS)
					{
						bool topMost = this.TopMost;
						this.TopMost = true;
						LSAPI.Sleep(50u);
						LSAPI.SetWindowOnTop(this.m_pLSOwner, (HWND__*)this.Handle.ToPointer(), true);
						this.m_bTopMostAfterSceenS = false;
						this.TopMost = topMost;
					}
					this.m_dwScreenTO -= 1U;
				}
				if (this.m_dwScreenTO <= 1U)
				{
					this.m_dwScreenTO = 50U;
					LSAPI.ResetScreenSaver(this.m_pLSOwner, true, 0L);
				}
			}
			this.m_bFirstCall = false;
			this.tmrScrSaver.Enabled = true;
		}

		/// <summary>
		/// F10 opens the certificate manager unless it is already open. Escape goes to the cancel
		/// handler only when allowed but is always marked handled. Enter passes through unhandled.
		/// </summary>
		private void GUIDlgCredLogon_KeyDown(object sender, KeyEventArgs e)
		{
			if (base.Visible && e != null)
			{
				if (e.KeyCode == Keys.F10)
				{
					if (!this.m_bOnCertMgr)
					{
						this.DoCertificateMgr();
					}
					e.Handled = true;
				}
				else
				{
					if (e.KeyCode != Keys.Enter)
					{
						if (e.KeyCode == Keys.Escape)
						{
							if (this.m_bAllowESCKey)
							{
								this.btnCancel_Click(sender, e);
							}
							e.Handled = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// The label and card animation share these handlers, so a drag that starts on them also
		/// moves the form. e.Location is relative to whichever control raised the event.
		/// </summary>
		private void GUIDlgCredLogon_MouseDown(object sender, MouseEventArgs e)
		{
			if (e != null && e.Button == MouseButtons.Left)
			{
				this.m_LocPoint = e.Location;
			}
		}

		private void GUIDlgCredLogon_MouseMove(object sender, MouseEventArgs e)
		{
			if (e != null && e.Button == MouseButtons.Left)
			{
				// Shifting by the offset from the grab point keeps the cursor over the same spot
				// of the window.
				base.Left += e.Location.X - this.m_LocPoint.X;
				base.Top += e.Location.Y - this.m_LocPoint.Y;
			}
		}

		/// <summary>
		/// The try/finally makes base.Dispose(true) run even if releasing native members throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseMembers();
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

		private IContainer components;

		private BackgroundWorker backgroundWorker;

		private Timer tmrStartUp;

		private Timer tmrScrSaver;

		private ToolTip toolTip;

		private Label lblInfo;

		private Label lblStart;

		private CGAnimation cgProgressCard;

		private ProgressBar progressSep;

		private CGAnimation cgProgressWait;

		private Panel pnlButton;

		private Button btnSecureID;

		private Button btnShutdown;

		private Button btnCancel;

		/// <summary>
		/// Native label text buffers, read by DoLogonUpdateGUI on every poll.
		/// </summary>
		public unsafe sbyte* m_plblInfo;

		public unsafe sbyte* m_plblStart;

		public bool m_bCreateNewAccount;

		/// <summary>
		/// Polling loop flag, written from both the worker thread and the UI thread.
		/// </summary>
		public bool m_bUpdateThreadRun;

		public bool m_bNotifyCloseThread;

		public bool m_bUpdateVIAThread;

		public bool m_bGlobalAbort;

		public bool m_bSecureID;

		public unsafe sbyte* m_pPrePassword;

		public bool m_bUsePrePassXML;

		public bool m_bInitGauge;

		public bool m_bWaitAVIVisible;

		public bool m_bRegAccessAdm;

		public bool m_bRegAccessHig;

		public uint m_dwAccessID;

		public unsafe tag_TLSLngFil* m_pLSATRs;

		public uint m_dwATRs;

		public unsafe tag_TLSLogonEvent* m_pLSLogonEvent;

		public unsafe TLSGinaAccount* m_pLSDefAccount;

		public unsafe TRFIDPortConfig* m_pRFIDPortConfig;

		public unsafe TLSReg* m_pLSReg;

		public unsafe void* m_CryptHandle;

		public unsafe TLSSCard* m_pLSScard;

		public unsafe TLSTools* m_pLSTools;

		public unsafe TLSLog* m_pLogonLog;

		public unsafe TLSLog* m_pCSVLog;

		public unsafe sbyte* m_psbInfoLogon;

		public unsafe TLSMemoryCard* m_pMemoryCard;

		public unsafe sbyte* m_pSecureID;

		public unsafe sbyte* m_pDefWinlogonKey;

		public unsafe sbyte* m_pDefPass;

		public unsafe sbyte* m_pMsgStr;

		public unsafe sbyte* m_pRespBuffer;

		public unsafe sbyte* m_pDevices;

		public uint m_dwPostLogonTimeOut;

		public uint m_dwTIMEGETCERTTIMEOUT;

		public uint m_dwWAITINITLOGON;

		public uint m_dwWAITREADCERT;

		public uint m_dwWAITSEARCHCERT;

		/// <summary>
		/// Seconds left before the next screen saver reset.
		/// </summary>
		public uint m_dwScreenTO;

		public uint m_dwLogonCertOpt;

		public uint m_dwSymmMethode;

		public uint m_dwSymmKeySize;

		public uint m_dwProvType;

		public uint m_dwShutdownLeft;

		public uint m_dwSecureIDLeft;

		public unsafe sbyte* m_pDefaultProv;

		public unsafe sbyte* m_pDefReaderName;

		public unsafe sbyte* m_pCurReader;

		public bool m_bOnStartUp;

		public bool m_bUserLoggedOn;

		public bool m_bReinitAccount;

		public bool m_bGenerator;

		public bool m_bDefAccountEnc;

		public bool m_bUseDefPass;

		public bool m_bUseDirectCSP;

		public int m_iDTVCertType;

		public int m_iUsedAccountNo;

		public bool m_bAutoChangePass;

		public bool m_bUnlockFromAdmin;

		public bool m_bOnCertMgr;

		public bool m_bShowCertMgr;

		public bool m_bClass2Reader;

		public bool m_bUseCertCard;

		public bool m_bUseECCard;

		public bool m_bUseKVCard;

		public bool m_bUseMemCard;

		public bool m_bUseCDROM;

		public bool m_bUseRFID;

		public bool m_bUseBluetooth;

		public bool m_bSmartCardInit;

		public bool m_bValidECCard;

		public bool m_bValidKVCard;

		public bool m_bValidMEMCard;

		public bool m_bValidCDROM;

		public bool m_bValidRFID;

		public bool m_bValidBluetooth;

		public bool m_bValidCertCard;

		public bool m_bCloseWindow;

		public bool m_bSystemUser;

		public bool m_bDontAllowCreate;

		public bool m_bResetMyStore;

		public bool m_bShowSelectCert;

		public bool m_bRevocationCheck;

		public bool m_bExtCheckPVK;

		public bool m_bExtCheckSymm;

		public bool m_bFirstCall;

		/// <summary>
		/// Set while a screen saver is seen, so the window is raised again after it ends.
		/// </summary>
		public bool m_bTopMostAfterSceenS;

		public bool m_bAllowESCKeyLock;

		public bool m_bAllowESCKey;

		public bool m_bAllowMemCard;

		public bool m_bAllowUSBCard;

		public bool m_bAlladinETokenOnly;

		public bool m_bSimulate;

		public bool m_bLogonAviValid;

		public bool m_bWaitAviValid;

		public bool m_bValidKey;

		public bool m_bESCPress;

		public bool m_bShutdown;

		public bool m_bShowShutdown;

		public bool m_ClassInitReady;

		public unsafe TLSFile* m_pLSFile;

		public unsafe sbyte* m_pProductID;

		public unsafe sbyte* m_pUsrNam;

		public bool m_bRetVal;

		public unsafe bool* m_pbAbort;

		public unsafe void* m_pvParam;

		public uint m_dwOption;

		public unsafe HWND__* m_hWndOldAltGauge;

		public unsafe HWND__* m_hWndParent;

		public unsafe TLSUserConfig* m_pLSUserConfig;

		public unsafe TLSErrHandler* m_pLSErrHandler;

		public unsafe TLSOwner* m_pLSOwner;

		public unsafe TLSSkin* m_pLSSkin;

		public tag_TLSEvent m_LSEvent;

		/// <summary>
		/// Grab point from the last left-button press, used as the drag origin.
		/// </summary>
		public Point m_LocPoint;

		public FormBorderStyle m_FormBorderStyle;
	}
}
