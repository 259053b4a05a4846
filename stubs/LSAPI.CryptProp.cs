// Stand-in: the native core's functions that only the crypto settings window (GUIDlgCryptProp) calls.
// The core's data (crypt drives, shares, logon accounts, SSO users and applications) is kept in memory,
// handed in by the start (InitCryptProp). This machine has no crypt-drive driver, desktop, smart card
// or SSO card; the shared drive plug-in is a setting kept here, whose change asks for a reboot.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SELVONOR;

internal partial class LSAPI
{
	class SSOAccount { public string User; public IntPtr pSSO, pINI; }

	// unmanaged blocks stay for the process: items of the window may still point at them
	static readonly List<string> cryptDrives = new List<string>(), shares = new List<string>(), ssoUsers = new List<string>();
	static readonly List<IntPtr> logonAccounts = new List<IntPtr>(), ssoApps = new List<IntPtr>();
	static readonly Dictionary<string, string[]> logonFiles = new Dictionary<string, string[]>();
	static readonly List<SSOAccount> ssoAccounts = new List<SSOAccount>();
	static bool sharedDrivePlugIn;
	internal static Rectangle g_rcCryptProp;

	// the start's input: drive=<container file> share=<name> account=<user>:<password> sso=<user>:<application>
	internal unsafe static void InitCryptProp(string[] input)
	{
		cryptDrives.Clear(); shares.Clear(); ssoUsers.Clear(); ssoApps.Clear(); ssoAccounts.Clear();
		logonAccounts.Clear(); logonFiles.Clear();
		sharedDrivePlugIn = false;
		foreach (string arg in input)
		{
			string value = arg.Substring(arg.IndexOf('=') + 1), name = value.Split(':')[0];
			string rest = value.Substring(Math.Min(value.Length, name.Length + 1));
			if (arg.StartsWith("drive=")) cryptDrives.Add(value);
			else if (arg.StartsWith("share=")) shares.Add(value);
			else if (arg.StartsWith("sso=")) DoSSOAccount(name, DoSSOApp(rest));
			else if (arg.StartsWith("account="))
			{
				TAPMLogonAccounts* p = (TAPMLogonAccounts*)AllocMem((ulong)sizeof(TAPMLogonAccounts));
				p->dwFlags = 2;
				StrSet(p->aTmplAccount.aAlias, name);
				StrSet(p->aTmplAccount.aCertRecCryptAlg, "AES-256");
				StrSet(p->aTmplAccount.aCertRecCryptFile, name + ".lsa");
				logonFiles[name + ".lsa"] = new[] { name, rest };
				logonAccounts.Add((IntPtr)p);
			}
		}
	}

	internal unsafe static void DoSetLSNotifyEvent(TLSOwner* owner, uint dwEvent, bool bSet) { }
	internal unsafe static bool FLS_IS_CREATEOBJECT(TLSOwner* owner) => true;
	internal unsafe static sbyte* XLS_ASK_SYSTEMREBOOT(TLSOwner* owner) => Text("Restart the computer now?");
	internal unsafe static sbyte* XLS_TXT_PW_HIDE(TLSOwner* owner) => Text("Hide the password");
	internal unsafe static sbyte* XLS_TXT_PW_IN_PLAIN(TLSOwner* owner) => Text("Show the password in plain text");
	internal unsafe static void pjk(TLSOwner* owner, bool bSet) { }
	internal unsafe static void AskSystemReboot(TLSOwner* owner, int reserved, bool bAsk, sbyte* name, sbyte* question)
	{
		if (bAsk) MessageBox.Show(Str(question), Str(name), MessageBoxButtons.YesNo);
	}
	internal unsafe static void SaveCryptPropRect(TLSOwner* owner, Rectangle rc) => g_rcCryptProp = rc;
	internal unsafe static void qpd(TLSOwner* owner, uint dwOption) { }

	// list views: the chosen item (an empty one when none is chosen), its status column
	internal unsafe static ListViewItem GetSelectedItem(TLSGUIProp* prop, ListView lv) => lv.SelectedItems.Count > 0 ? lv.SelectedItems[0] : new ListViewItem();
	static bool DoStatus(ListView lv, string status, bool bReturn)
	{
		if (lv.SelectedItems.Count > 0) lv.SelectedItems[0].SubItems[1].Text = status;
		return bReturn && lv.SelectedItems.Count > 0;
	}
	static void DoList(ListView lv, List<string> items)
	{
		lv.Items.Clear();
		foreach (string item in items) lv.Items.Add(new ListViewItem(new[] { item, "" }));
	}
	static bool DoChange(ListView lv, List<string> items, bool bRemove)
	{
		if (bRemove && lv.SelectedItems.Count > 0) items.RemoveAt(lv.SelectedItems[0].Index);
		return bRemove ? lv.SelectedItems.Count > 0 : DoStatus(lv, "no crypt-drive driver", false);
	}

	// crypt drives: the list, check (the container file), shortcut, open/close, modify/remove
	internal unsafe static void ReadCryptDrives(TLSGUIProp* prop, ListView lv) => DoList(lv, cryptDrives);
	internal unsafe static bool CheckCryptDrive(TLSGUIProp* prop, ListView lv, bool bAsk)
	{
		bool bFound = File.Exists(GetSelectedItem(prop, lv).Text);
		return DoStatus(lv, bFound ? "container file found" : "container file not found", bFound);
	}
	internal unsafe static bool CryptDriveShortCut(TLSGUIProp* prop, ListView lv, bool bRemove, bool bAsk, long reserved) => DoStatus(lv, "no desktop for a shortcut", false);
	internal unsafe static bool OpenCryptDrive(TLSGUIProp* prop, ListView lv, long reserved, bool bOpen) => DoStatus(lv, "no crypt-drive driver", false);
	internal unsafe static bool ModifyCryptDrive(TLSGUIProp* prop, ListView lv, bool bRemove) => DoChange(lv, cryptDrives, bRemove);

	// shared drive plug-in and its shares
	internal unsafe static bool IsSharedDrivePlugInActive(TLSOwner* owner) => sharedDrivePlugIn;
	internal unsafe static bool InstallSharedDrivePlugIn(TLSGUIProp* prop, bool bInstall, bool bAsk)
	{
		sharedDrivePlugIn = bInstall;
		// the Explorer plug-in changes after a restart: a reboot is pending
		prop->bRebootPending = 1;
		return true;
	}
	internal unsafe static void ReadShares(TLSGUIProp* prop, ListView lv) => DoList(lv, shares);
	internal unsafe static bool ModifyShare(TLSGUIProp* prop, ListView lv, bool bRemove) => DoChange(lv, shares, bRemove);

	// logon accounts: the list, an account's properties (the password only when asked), remove account or card
	internal unsafe static void ReadLogonAccounts(TLSGUIProp* prop, TreeView tv)
	{
		tv.Nodes.Clear();
		foreach (IntPtr p in logonAccounts)
			tv.Nodes.Add(new TreeNode(Str(((TAPMLogonAccounts*)p)->aTmplAccount.aAlias)) { Tag = new TABYLogonAccountsItem { bValid = true, pAPMLogonAccounts = (TAPMLogonAccounts*)p } });
	}
	internal unsafe static bool ReadLogonAccountProp(TLSOwner* owner, sbyte* file, bool bPassword, TLSLogonAccountProp* prop)
	{
		if (!logonFiles.TryGetValue(Str(file), out string[] account)) return false;
		StrSet(prop->aUser, account[0]);
		StrSet(prop->aPassword, bPassword ? account[1] : "");
		prop->bPasswordValid = (byte)(bPassword ? 1 : 0);
		StrSet(prop->aDomain, Environment.MachineName);
		StrSet(prop->aPath, Str(file));
		StrSet(prop->aVersion, Str(prop->aTmplAccount.aCertRecCryptAlg));
		return true;
	}
	// writes an account's properties back to its file, where ReadLogonAccountProp reads them
	internal unsafe static bool SaveLogonAccountProp(TLSOwner* owner, sbyte* file, TLSLogonAccountProp* prop)
	{
		if (!logonFiles.ContainsKey(Str(file))) return false;
		logonFiles[Str(file)] = new[] { Str(prop->aUser), Str(prop->aPassword) };
		return true;
	}
	internal unsafe static bool RemoveLogonAccount(TLSGUIProp* prop, TreeView tv, bool bCard, bool bAsk) =>
		!bCard && tv.SelectedNode?.Tag is TABYLogonAccountsItem item && logonAccounts.Remove((IntPtr)item.pAPMLogonAccounts);
	internal unsafe static bool LogonCert(TLSGUIProp* prop, bool bAsk, bool bSilent) => false;

	// single sign-on: the users (nodes without a tag) with their applications (TSSOAccountItem), the applications
	static unsafe string AppName(IntPtr p) => Str(((TLSSingleSignOnINI*)p)->aLSSingleSignOnAccount.aApplication);
	static string DoNewName(List<string> names, string name)
	{
		string s = name;
		for (int i = 2; names.Contains(s); i++) s = name + " " + i;
		return s;
	}
	static unsafe IntPtr DoSSOApp(string name)
	{
		IntPtr p = ssoApps.Find(a => AppName(a) == name);
		if ((p == IntPtr.Zero) && (name != ""))
		{
			p = (IntPtr)AllocMem((ulong)sizeof(TLSSingleSignOnINI));
			StrSet(((TLSSingleSignOnINI*)p)->aLSSingleSignOnAccount.aApplication, name);
			ssoApps.Add(p);
		}
		return p;
	}
	static unsafe void DoSSOAccount(string user, IntPtr pINI)
	{
		if (!ssoUsers.Contains(user)) ssoUsers.Add(user);
		if (pINI != IntPtr.Zero) ssoAccounts.Add(new SSOAccount { User = user, pSSO = (IntPtr)AllocMem(1), pINI = pINI });
	}
	internal unsafe static bool IsSSOConfigFileValid(TLSOwner* owner, long reserved, bool bCheck) => true;
	internal unsafe static bool IsSSOEnvValid(TLSOwner* owner) => true;
	internal unsafe static bool IsSSOEnvWriteProtected(TLSOwner* owner, long reserved1, long reserved2) => false;
	internal unsafe static bool IsSSOAdminCard(TLSOwner* owner, long reserved1, long reserved2, bool b1, bool b2, bool b3) => false;
	internal unsafe static void ResetSSO(TLSOwner* owner, bool bReset) { }
	internal unsafe static void qdk(TLSGUIProp* prop) { }
	internal unsafe static void ReadSSOAccounts(TLSGUIProp* prop, TreeView tv)
	{
		tv.Nodes.Clear();
		foreach (string user in ssoUsers)
		{
			TreeNode node = tv.Nodes.Add(user);
			foreach (SSOAccount a in ssoAccounts.FindAll(x => x.User == user))
				node.Nodes.Add(new TreeNode(AppName(a.pINI)) { Tag = new TSSOAccountItem { bValid = true, pAPMLogonSSO = (TAPMLogonSSO*)a.pSSO } });
		}
		tv.ExpandAll();
	}
	internal unsafe static bool NewSSOUser(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bNew, bool bAsk)
	{
		string from = tv.SelectedNode?.Text, user = DoNewName(ssoUsers, bNew ? "New user" : from + " (copy)");
		if (!bNew && (from == null)) return false;
		DoSSOAccount(user, IntPtr.Zero);
		if (bNew && (ssoApps.Count > 0)) DoSSOAccount(user, ssoApps[0]);
		foreach (SSOAccount a in ssoAccounts.FindAll(x => !bNew && (x.User == from)))
			DoSSOAccount(user, a.pINI);
		return true;
	}
	internal unsafe static bool RemoveSSOUser(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bAsk)
	{
		string user = tv.SelectedNode?.Text;
		ssoAccounts.RemoveAll(a => a.User == user);
		return ssoUsers.Remove(user);
	}
	internal unsafe static bool NewSSOApplication(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bAsk)
	{
		if (tv.SelectedNode?.Parent == null) return false;
		DoSSOAccount(tv.SelectedNode.Parent.Text, DoSSOApp(DoNewName(ssoApps.ConvertAll(AppName), "New application")));
		return true;
	}
	internal unsafe static bool RemoveSSOApplication(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bAsk)
	{
		IntPtr p = (tv.SelectedNode?.Tag is TSSOAccountItem item) ? (IntPtr)item.pAPMLogonSSO : IntPtr.Zero;
		return ssoAccounts.RemoveAll(a => a.pSSO == p) > 0;
	}
	internal unsafe static void ReadSSOApplications(TLSGUIProp* prop, ListView lv)
	{
		lv.Items.Clear();
		foreach (IntPtr p in ssoApps)
			lv.Items.Add(new ListViewItem(AppName(p)) { Checked = ((TLSSingleSignOnINI*)p)->dwActive == 0, Tag = new TSSOItem { bValid = true, pLSSingleSignOnINI = (TLSSingleSignOnINI*)p } });
	}
	internal unsafe static bool DeleteSSOApplication(TLSGUIProp* prop, ListView lv, bool bAsk)
	{
		TSSOItem app = GetSelectedItem(prop, lv).Tag as TSSOItem;
		IntPtr p = (app != null) ? (IntPtr)app.pLSSingleSignOnINI : IntPtr.Zero;
		ssoAccounts.RemoveAll(a => a.pINI == p);
		return ssoApps.Remove(p);
	}
}
