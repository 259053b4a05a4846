// Stand-in: the native core's functions that only the smart-card logon screen (GUIDlgCredLogon) calls.
// This machine has no screen saver and no smart-card reader.
using System;
using System.Windows.Forms;

internal partial class LSAPI
{
	// brings the window to the top of the desktop
	internal unsafe static void SetWindowOnTop(TLSOwner* owner, HWND__* hWnd, bool bTop)
	{
		Form form = Control.FromHandle((IntPtr)hWnd) as Form;
		if (form != null && bTop)
		{
			form.BringToFront();
			form.Activate();
		}
	}
	// the screen-saver watch is not switched off for this session
	internal unsafe static bool IsScreenSaverWatchOff(TLSOwner* owner) => false;
	// the screen saver is running: there is none
	internal unsafe static bool IsScreenSaverRunning(TLSOwner* owner) => false;
	// restarts the screen saver's idle time: there is none to restart
	internal unsafe static void ResetScreenSaver(TLSOwner* owner, bool bReset, long reserved) { }
	// a card is in the reader: there is no reader
	internal unsafe static bool IsCardPresent(TLSSCard* card, sbyte* reader, long timeout) => false;
}
