// Stand-in: the native core's functions that only the shredder window (GUIDlgSchredder) calls.
using System.Windows.Forms;

internal partial class Module1
{
	// WIP (issue 9)
	internal unsafe static sbyte* XLS_INFO_READY(TLSOwner* owner) => Text("Ready.");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL0(TLSOwner* owner) => Text("Level 0");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL1(TLSOwner* owner) => Text("Level 1");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL2(TLSOwner* owner) => Text("Level 2");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL3(TLSOwner* owner) => Text("Level 3");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL4(TLSOwner* owner) => Text("Level 4");
	internal unsafe static sbyte* XLS_TXT_SCHREDDERLEVEL5(TLSOwner* owner) => Text("Level 5");
	internal unsafe static bool pbd(TLSGUIProp* prop, bool bAsk) => false;
	internal unsafe static void pcj(TLSGUIProp* prop, ListView lv, bool bChecked, uint fid, sbyte* info, bool bReadOnly) { }
	internal unsafe static void pdk(TLSGUIProp* prop, ListView lv, ListViewItem item, bool b1, bool bChecked, bool b3) { }
	internal unsafe static bool pjn(TLSOwner* owner, int reserved, uint d1, uint d2, uint d3, bool b1, bool b2) => false;
	internal unsafe static void pjv(TLSOwner* owner, int reserved, bool bModal) { }
	internal unsafe static void pkq(TLSOwner* owner, int reserved, int topic, bool bModal) { }
	internal unsafe static void pkx(TLSOwner* owner, uint level) { }
	internal unsafe static bool pmr(TLSOwner* owner) => false;
}
