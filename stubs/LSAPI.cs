// Stand-in: the other half of LSAPI, the suite's native core (not here). Memory, strings, lists
// and sleeping are done for real; the shell prints "open <target>"; the language texts come from one
// small English table; the licence is never registered; there are no devices and no core dialogs
// beyond message boxes. Members shared by several forms live here, the rest in LSAPI.<Form>.cs.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

internal partial class LSAPI
{
	internal static uint g_dwProgressStatus;
	internal static bool g_bSecureIDVisible;
	internal static bool g_bShutdownVisible;

	// memory: zeroed unmanaged blocks
	internal unsafe static void* AllocMem(ulong size)
	{
		// Unlike Win32 ShowWindow, which returns whether the window was visible before, this
		// returns whether the handle is a control of this process; any nCmdShow other than 0 shows
		// it.
		void* p = (void*)Marshal.AllocHGlobal((IntPtr)(long)Math.Max(size, 1UL));
		new Span<byte>(p, (int)size).Clear();
		return p;
	}
	internal unsafe static void delete(void* p) { if (p != null) Marshal.FreeHGlobal((IntPtr)p); }
	internal unsafe static void delete(void* p, ulong size) => delete(p);
	internal unsafe static void memset(void* p, int value, uint size) => new Span<byte>(p, (int)size).Fill((byte)value);
	/// <summary>
	/// Unlike C memcpy, overlapping blocks are copied as if through a temporary buffer.
	/// </summary>
	internal unsafe static void memcpy(void* dst, void* src, uint size) => Buffer.MemoryCopy(src, dst, size, size);

	// ANSI strings
	internal unsafe static string Str(sbyte* s) => s == null ? null : new string(s);
	internal unsafe static sbyte* NewStr(string s) => (sbyte*)Marshal.StringToHGlobalAnsi(s ?? "");
	internal unsafe static sbyte* strcpy(sbyte* dst, sbyte* src)
	{
		int i = 0;
		do { dst[i] = src[i]; } while (src[i++] != 0);
		return dst;
	}
	// copies s as an ANSI string into dst, a field of size bytes: what does not fit is cut off
	internal unsafe static void StrSet(sbyte* dst, string s, int size = int.MaxValue)
	{
		for (s = s ?? ""; Encoding.Default.GetByteCount(s) >= size; ) s = s.Substring(0, s.Length - 1);
		byte[] bytes = Encoding.Default.GetBytes(s);
		Marshal.Copy(bytes, 0, (IntPtr)dst, bytes.Length);
		dst[bytes.Length] = 0;
	}
	internal unsafe static int _stricmp(sbyte* a, sbyte* b) => string.Compare(Str(a), Str(b), StringComparison.OrdinalIgnoreCase);
	internal unsafe static sbyte* StrRChr(sbyte* s, int ch)
	{
		sbyte* found = null;
		for (; *s != 0; s++) if (*s == ch) found = s;
		return ch == 0 ? s : found;
	}
	// sprintf for the one format the core hands in: two 64-bit numbers and a string
	internal unsafe static int sprintf(sbyte* buffer, sbyte* format, ulong n1, ulong n2, sbyte* s)
	{
		object[] args = { n1, n2, Str(s) };
		int next = 0;
		// Only %u, %d and %s with an optional I64, ll or l prefix are replaced, in argument order;
		// widths, flags and other conversions stay in the text unchanged.
		string text = System.Text.RegularExpressions.Regex.Replace(Str(format), "%(I64|ll|l)?[uds]", m => Convert.ToString(args[next++]));
		StrSet(buffer, text);
		// Counts UTF-16 characters, not the ANSI bytes written as C sprintf would, and the buffer
		// size is not checked.
		return text.Length;
	}

	// lists of ANSI strings (Native.TLSList layout); the list owns copies of its strings
	internal unsafe static uint LSList_Count(Native.TLSList* list) => list == null ? 0u : (uint)list->Count;
	internal unsafe static sbyte* LSStringList_Get(TLSStringList* list, uint index) => index < (uint)list->Count ? list->Items[index] : null;
	internal unsafe static bool LSStringList_Exists(TLSStringList* list, sbyte* s)
	{
		for (int i = 0; i < list->Count; i++) if (_stricmp(list->Items[i], s) == 0) return true;
		return false;
	}
	internal unsafe static void LSStringList_Add(TLSStringList* list, sbyte* s)
	{
		if (list->Count == list->Capacity)
		{
			list->Capacity = Math.Max(8, list->Capacity * 2);
			IntPtr size = (IntPtr)(list->Capacity * sizeof(sbyte*));
			list->Items = (sbyte**)(list->Items == null ? Marshal.AllocHGlobal(size) : Marshal.ReAllocHGlobal((IntPtr)list->Items, size));
		}
		list->Items[list->Count++] = NewStr(Str(s));
	}
	internal unsafe static void LSStringList_Release(TLSStringList* list)
	{
		for (int i = 0; i < list->Count; i++) FreeMem(list->Items[i]);
		FreeMem(list->Items);
		FreeMem(list);
	}

	// owner: the host hands it in with one reference; each holder adds and releases its own
	internal unsafe static void LSOwner_AddRef(TLSOwner* owner) => owner->dwRefCount++;
	internal unsafe static void LSOwner_Release(TLSOwner* owner)
	{
		if (--owner->dwRefCount <= 0) FreeMem(owner);
	}
	internal unsafe static void LSFile_Release(TLSFile* file) => FreeMem(file);

	// sleeping
	internal static void Sleep(uint ms) => Thread.Sleep((int)ms);

	// the shell: this machine has no desktop shell
	internal unsafe static void ShellExecute(TLSOwner* owner, sbyte* target, bool bWait) => Console.WriteLine("open " + Str(target));

	// core dialogs
	internal unsafe static void CSLib_ShowAboutBox(TLSOwner* owner, void* reserved, sbyte* name, bool bModal) => MessageBox.Show(Str(name), Str(name));
	internal unsafe static void CSLib_ShowAboutBox(TLSOwner* owner, int reserved, sbyte* name, bool bModal) => CSLib_ShowAboutBox(owner, null, name, bModal);

	// licence: not registered; no key exists, so every registration is refused
	internal unsafe static bool XLS_IsRegOK(TLSOwner* owner, sbyte* productID, bool bCheck) => false;
	internal unsafe static bool XLS_RegisterKey(TLSOwner* owner, sbyte* productID, sbyte* name, sbyte* key) => false;

	// admin elevation: this machine can't elevate
	internal unsafe static bool LSCanRunAsAdmin(TLSOwner* owner) => false;

	// windows: handles of this process's controls
	internal static Control Wnd(int hWnd) => Control.FromHandle((IntPtr)hWnd);
	internal static int IsWindow(int hWnd) => Wnd(hWnd) != null ? 1 : 0;
	internal static int IsWindowVisible(int hWnd) => Wnd(hWnd)?.Visible == true ? 1 : 0;
	internal static int IsWindowEnabled(int hWnd) => Wnd(hWnd)?.Enabled == true ? 1 : 0;
	internal static int ShowWindow(int hWnd, int nCmdShow)
	{
		if (Wnd(hWnd) != null) Wnd(hWnd).Visible = nCmdShow != 0;
		return IsWindow(hWnd);
	}
	internal static int EnableWindow(int hWnd, int bEnable)
	{
		// Unlike Win32 EnableWindow, which returns whether the window was disabled before, this
		// returns whether the handle is a control of this process.
		if (Wnd(hWnd) != null) Wnd(hWnd).Enabled = bEnable != 0;
		return IsWindow(hWnd);
	}
	/// <summary>
	/// Every message is dropped and answers 0, whatever Windows would return for it.
	/// </summary>
	internal unsafe static int SendMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam) => 0;
	internal unsafe static void ProcessMessages(void* hWnd, uint wParam, uint lParam) => Application.DoEvents();

	// progress texts and file names
	internal unsafe static void SplitPath(sbyte* path, sbyte* dir, sbyte* name, int option)
	{
		string p = Str(path);
		StrSet(dir, System.IO.Path.GetDirectoryName(p) ?? "", 511);
		StrSet(name, System.IO.Path.GetFileName(p), 511);
	}
	internal unsafe static void FormatFileStr(int owner, sbyte* file, sbyte* result)
	{
		// at most 254 bytes: the end of a longer name after "..."
		string s = Str(file), text = s;
		for (int i = 0; Encoding.Default.GetByteCount(text) > 254; i++) text = "..." + s.Substring(Math.Max(0, s.Length - 251) + i);
		StrSet(result, text);
	}
	internal unsafe static sbyte* XLS_INFO_PROCESS_DATA(int owner) => Text("Processing data ...");
	internal unsafe static sbyte* XLS_INFO_STATUS_MSG(int owner) => Text("File %I64u of %I64u: %s");

	// the core's dialogs behind a TfrmDlgWrapper: this stand-in has none to forward to, so none is done
	internal unsafe static bool DlgWrapper_SetOwner(int hDlg, TLSOwner* owner) => false;
	internal unsafe static bool DlgWrapper_SelectDirectory(int hDlg, TLSOwner* owner, sbyte* dir, bool* pbAbort, void* status) => false;
	internal unsafe static bool DlgWrapper_SelectFiles(int hDlg, TLSOwner* owner, HWND__* hWnd, TLSStringList* list, bool bMulti, bool* pbAbort, void* status) => false;
	internal unsafe static bool DlgWrapper_OpenFile(int hDlg, TLSOwner* owner, HWND__* hWnd, sbyte* file, sbyte* ext, bool* pbAbort) => false;
	internal unsafe static bool DlgWrapper_SaveFile(int hDlg, TLSOwner* owner, HWND__* hWnd, sbyte* file, sbyte* def, bool* pbAbort) => false;
	internal unsafe static bool DlgWrapper_ShowCaption(int hDlg, TLSOwner* owner, HWND__* hWnd, sbyte* caption) => false;
	internal unsafe static bool DlgWrapper_DriveImage(int hDlg, TLSOwner* owner, HWND__* hWnd, TLSDriveImage* image, uint option, bool* pbAbort) => false;
	internal unsafe static bool DlgWrapper_SelectedFiles(int hDlg, TLSOwner* owner, HWND__* hWnd, tag_TLSLngFil* files, uint count, uint option, bool* pbAbort) => false;
	internal unsafe static bool DlgWrapper_Option(int hDlg, TLSOwner* owner, HWND__* hWnd, uint option, bool* pbAbort, void* param) => false;
	internal unsafe static bool DlgWrapper_Password(int hDlg, TLSOwner* owner, HWND__* hWnd, sbyte* password, uint size, bool bNew, bool* pbAbort, sbyte* image) => false;
	internal unsafe static bool DlgWrapper_SelectFromList(int hDlg, TLSOwner* owner, HWND__* hWnd, tag_TLSSelFil* list, uint count, sbyte* selected, bool* pbAbort, uint* pdwTimeOut, sbyte* def, sbyte* alt, bool* pbCancel, void* para, sbyte* ok, sbyte* cancel) => false;
	internal unsafe static void InitGinaAccount(TLSGinaAccount* account) => memset(account, 0, (uint)sizeof(TLSGinaAccount));

	// language texts: one English table, each text kept as one ANSI string
	static readonly Dictionary<string, IntPtr> texts = new Dictionary<string, IntPtr>();
	internal unsafe static sbyte* Text(string text)
	{
		lock (texts)
		{
			if (!texts.TryGetValue(text, out IntPtr p)) texts[text] = p = (IntPtr)NewStr(text);
			return (sbyte*)p;
		}
	}
	internal unsafe static sbyte* XLS_PROGRAM_NAME(TLSOwner* owner, int reserved) => Text("SELVONOR");
	internal unsafe static sbyte* XLS_PROGRAM_NAME(TLSOwner* owner, void* reserved) => XLS_PROGRAM_NAME(owner, 0);
	internal unsafe static sbyte* XLS_PROGRAM_HOMEPAGE_URL(TLSOwner* owner, void* reserved) => Text("https://www.example.com/");
	internal unsafe static sbyte* XLS_TXT_FACEBOOKLINK(TLSOwner* owner) => Text("https://www.facebook.com/");
	internal unsafe static sbyte* XLS_TXT_TWITTERLINK(TLSOwner* owner) => Text("https://twitter.com/");
	internal unsafe static sbyte* XLS_MAIL_Support(TLSOwner* owner, long reserved) => Text("mailto:support@example.com");
	internal unsafe static sbyte* XLS_MAIL_Support(TLSOwner* owner, void* reserved) => XLS_MAIL_Support(owner, 0L);
	internal unsafe static sbyte* XLS_TXT_REGISTRATIONSPAGE(TLSOwner* owner, long reserved) => Text("https://www.example.com/shop");
	internal unsafe static sbyte* XLS_TXT_REGISTRATIONSPAGE(TLSOwner* owner, void* reserved) => XLS_TXT_REGISTRATIONSPAGE(owner, 0L);
}
