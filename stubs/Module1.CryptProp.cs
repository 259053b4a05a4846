// Stand-in: the native core's functions that only the crypto settings window (GUIDlgCryptProp) calls.
using System.Windows.Forms;

internal partial class Module1
{
	// WIP (issue 8)
	internal unsafe static void DoSetLSNotifyEvent(TLSOwner* owner, uint dwEvent, bool bSet) { }
	internal unsafe static bool FLS_IS_CREATEOBJECT(TLSOwner* owner) => true;
	internal unsafe static sbyte* XLS_ASK_SYSTEMREBOOT(TLSOwner* owner) => Text("Restart the computer now?");
	internal unsafe static sbyte* XLS_TXT_PW_HIDE(TLSOwner* owner) => Text("Hide the password");
	internal unsafe static sbyte* XLS_TXT_PW_IN_PLAIN(TLSOwner* owner) => Text("Show the password in plain text");
	internal unsafe static ListViewItem oxd(TLSGUIProp* prop, ListView lv) => lv.SelectedItems.Count > 0 ? lv.SelectedItems[0] : null;
	internal unsafe static bool oyk(TLSGUIProp* prop, TreeView tv, bool bCard, bool bAsk) => false;
	internal unsafe static void pjk(TLSOwner* owner, bool bSet) { }
	internal unsafe static bool pka(TLSOwner* owner, sbyte* file, bool bPassword, TLSLogonAccountProp* prop) => false;
	internal unsafe static void pkm(TLSOwner* owner, int reserved, bool bAsk, sbyte* name, sbyte* question) { }
	internal unsafe static bool qcj(TLSGUIProp* prop, bool bInstall, bool bAsk) => false;
	internal unsafe static bool qct(TLSGUIProp* prop, ListView lv, long reserved, bool bOpen) => false;
	internal unsafe static bool qcz(TLSGUIProp* prop, ListView lv, bool bRemove, bool bAsk, long reserved) => false;
	internal unsafe static bool qda(TLSGUIProp* prop, ListView lv, bool bAsk) => false;
	internal unsafe static bool qde(TLSGUIProp* prop, bool bAsk, bool bSilent) => false;
	internal unsafe static void qdk(TLSGUIProp* prop) { }
	internal unsafe static bool qdo(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bAsk) => false;
	internal unsafe static bool qdp(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bAsk) => false;
	internal unsafe static bool qdr(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bNew, bool bAsk) => false;
	internal unsafe static bool qds(TLSGUIProp* prop, TreeView tv, TreeNode node, bool bAsk) => false;
	internal unsafe static void qnf(void* hWnd, uint wParam, uint lParam) => Application.DoEvents();
	internal unsafe static void qou(TLSOwner* owner, bool bReset) { }
	internal unsafe static void qpd(TLSOwner* owner, uint dwOption) { }
	internal unsafe static bool qqk(TLSOwner* owner) => false;
	internal unsafe static bool qxg(TLSOwner* owner, long reserved, bool bCheck) => false;
	internal unsafe static bool qxh(TLSOwner* owner) => false;
	internal unsafe static bool qxi(TLSOwner* owner, long reserved1, long reserved2) => false;
	internal unsafe static bool qxj(TLSOwner* owner, long reserved1, long reserved2, bool b1, bool b2, bool b3) => false;
}
