// Stand-in: the native core's functions that only the smart-card logon screen (GUIDlgCredLogon) calls.
internal partial class Module1
{
	// WIP (issue 7)
	internal unsafe static void qnw(TLSOwner* owner, HWND__* hWnd, bool bTop) { }
	internal unsafe static bool qqu(TLSOwner* owner) => false;
	internal unsafe static bool qrc(TLSOwner* owner) => false;
	internal unsafe static void qrd(TLSOwner* owner, bool bReset, long reserved) { }
	internal unsafe static bool qve(TLSSCard* card, sbyte* reader, long timeout) => false;
}
