// Stand-in: the native core's functions that only the shredder window (GUIDlgSchredder) calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

internal partial class LSAPI
{
	// the secure level the core wipes with, and the checked state of the temp folders it keeps
	internal static uint g_dwSecureLevel;
	static readonly Dictionary<string, bool> tempDirs = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

	internal unsafe static sbyte* XLS_INFO_READY(TLSOwner* owner) => Text("Ready.");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL0(TLSOwner* owner) => Text("Level 0: delete the file and overwrite it once with zeros.");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL1(TLSOwner* owner) => Text("Level 1: overwrite once with random data.");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL2(TLSOwner* owner) => Text("Level 2: overwrite 3 times (DoD 5220.22-M E).");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL3(TLSOwner* owner) => Text("Level 3: overwrite 7 times (DoD 5220.22-M ECE).");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL4(TLSOwner* owner) => Text("Level 4: overwrite 7 times, rename and shorten to zero.");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL5(TLSOwner* owner) => Text("Level 5: overwrite 35 times (Gutmann).");

	// the USB plug-in: this machine has none
	internal unsafe static bool InstallUSBPlugIn(TLSGUIProp* prop, bool bAsk)
	{
		MessageBox.Show(Str(Text("No USB stick with the plug-in was found.")), Str(XLS_PROGRAM_NAME(null, 0)));
		return false;
	}
	internal unsafe static bool IsUSBInserted(TLSOwner* owner) => false;

	// the status text of a list's checked items
	internal unsafe static void GetCheckedInfo(TLSGUIProp* prop, ListView lv, bool bChecked, uint fid, sbyte* info, bool bReadOnly)
	{
		int count = lv.Items.Cast<ListViewItem>().Count(item => item.Checked == bChecked);
		StrSet(info, count + " of " + lv.Items.Count + " files checked");
	}

	// temp folders: ReadTempDirs lists those that exist with the state SaveTempDir keeps (checked unless unchecked once)
	internal unsafe static void ReadTempDirs(TLSGUIProp* prop, ListView lv)
	{
		string[] dirs = {
			Path.GetTempPath(),
			Environment.GetFolderPath(Environment.SpecialFolder.InternetCache),
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp"),
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cache") };
		lv.Items.Clear();
		foreach (string dir in dirs.Where(d => d != "" && Directory.Exists(d)).Select(d => d.TrimEnd(Path.DirectorySeparatorChar)).Distinct())
			lv.Items.Add(dir).Checked = !tempDirs.TryGetValue(dir, out bool bChecked) || bChecked;
	}
	internal unsafe static void SaveTempDir(TLSGUIProp* prop, ListView lv, ListViewItem item, bool b1, bool bChecked, bool b3) => tempDirs[item.Text] = bChecked;

	// the recycle bin belongs to the desktop shell, which this machine lacks: it prints what it would do
	internal unsafe static bool EmptyRecycleBin(TLSOwner* owner, uint level)
	{
		Console.WriteLine("empty recycle bin");
		return true;
	}

	// extended settings and help: the core's dialogs as message boxes; registering: the project's own dialog
	internal unsafe static bool ShowExtendedSettings(TLSOwner* owner, int reserved, uint d1, uint d2, uint d3, bool b1, bool b2)
	{
		MessageBox.Show(Str(Text("There are no extended settings on this machine.")), Str(XLS_PROGRAM_NAME(owner, 0)));
		return false;
	}
	internal unsafe static void ShowRegistration(TLSOwner* owner, int reserved, bool bModal)
	{
		using (Form dialog = SELVONOR.Program.CreateDialog("registry", new string[0]))
			dialog.ShowDialog();
	}
	internal unsafe static void ShowHelp(TLSOwner* owner, int reserved, int topic, bool bModal) =>
		MessageBox.Show(Str(Text("Choose a function on the left, add what it shall wipe and start it.")), Str(XLS_PROGRAM_NAME(owner, 0)));
	internal unsafe static void SetSecureLevel(TLSOwner* owner, uint level) => g_dwSecureLevel = level;

	// list removal: frees the item's string and closes the gap
	internal unsafe static void LSStringList_Delete(TLSStringList* list, uint index)
	{
		FreeMem(list->Items[index]);
		for (int i = (int)index + 1; i < list->Count; i++) list->Items[i - 1] = list->Items[i];
		list->Count--;
	}
}
