/*
 * Sets native structures to their default state by writing fields at fixed byte offsets, drives a
 * progress dialog's stored state, and forwards dialog requests to a wrapped dialog object. Several
 * initializers chain: InitSigInfo runs InitSigInfoInt, which runs InitCertInfoRec on the block at
 * 512, which first runs InitCertInfoRecInt and so InitCertLsPInfo on its own block at 520. The
 * logon-account and single-sign-on INI initializers likewise set up an embedded sub-structure
 * before writing their own fields. SetProgressStatus fills the text buffers and sizes inside a
 * TfrmDlgProgressInt block and calls SetProgressSize, while RefreshProgress shows and enables the
 * window and pumps messages. Each Dlg function forwards only when the wrapper's int at offset 4 is
 * nonzero and otherwise returns false.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


internal partial class LSAPI
{
	internal unsafe static sbyte* strrchr(sbyte* _String, int _Ch)
	{
		return StrRChr(_String, _Ch);
	}

	/// <summary>
	/// Clears the int at 0, the byte at 4, three 8-byte blocks at 8, 16 and 24 and a 12-byte block
	/// at 32; bytes 5 to 7 are not written, so the structure is not fully zeroed. Like the other
	/// Init functions, it returns the same pointer so a call can be nested in an expression.
	/// </summary>
	internal unsafe static TLSFilAttr* InitFilAttr(TLSFilAttr* attr)
	{
		*(int*)attr = 0;
		*((sbyte*)attr + 4) = 0;
		memset((void*)((nint)attr + 8), 0, 8u);
		memset((void*)((nint)attr + 16), 0, 8u);
		memset((void*)((nint)attr + 24), 0, 8u);
		memset((void*)((nint)attr + 32), 0, 12u);
		return attr;
	}

	/// <summary>
	/// Zeroes the counters at 8 to 32 and 2112 to 2120 and sets the int at 2096 to 3. For the text
	/// areas at 40, 551 and 1062 only the first byte is cleared, which makes them empty strings but
	/// leaves the rest of each buffer as it was.
	/// </summary>
	internal unsafe static TLSUpdateData* InitUpdateData(TLSUpdateData* data)
	{
		*(int*)data = 0;
		*(long*)((nint)data + 8) = 0L;
		*(long*)((nint)data + 16) = 0L;
		*(long*)((nint)data + 24) = 0L;
		*(long*)((nint)data + 32) = 0L;
		*((sbyte*)data + 551) = 0;
		*((sbyte*)data + 40) = 0;
		*((sbyte*)data + 1062) = 0;
		*(int*)((nint)data + 2088) = 0;
		*(int*)((nint)data + 2092) = 0;
		*(int*)((nint)data + 2096) = 3;
		*(int*)((nint)data + 2100) = 0;
		*((sbyte*)data + 2104) = 0;
		*((sbyte*)data + 2105) = 0;
		*(long*)((nint)data + 2112) = 0L;
		*(long*)((nint)data + 2120) = 0L;
		return data;
	}

	/// <summary>
	/// Null is skipped, so an unset pointer may be passed. The caller's pointer is not reset
	/// afterwards, so it must not be freed a second time.
	/// </summary>
	internal unsafe static void FreeMem(void* pMem)
	{
		if (pMem != null)
		{
			delete(pMem);
		}
	}

	/// <summary>
	/// Pre-increments the int at 1792 and returns the new value, so a stored 4 becomes 5 and 5 is
	/// returned, and the first call after the field is zeroed returns 1.
	/// </summary>
	internal unsafe static uint NextZipCounter(TLSZip* zip)
	{
		*(int*)((nint)zip + 1792) = *(int*)((nint)zip + 1792) + 1;
		return (uint)*(int*)((nint)zip + 1792);
	}

	/// <summary>
	/// Offsets 0 to 40, 72 to 104 and 144 to 196 get the same values in both modes; bClassic only
	/// selects what goes into 44 to 68, 108 to 140, 176 and 180. Offsets 184, 188 and 192 get 200,
	/// 0 and 1, and the byte at 196 is cleared.
	/// </summary>
	internal unsafe static TLSSkin* InitSkin(TLSSkin* skin, [MarshalAs(UnmanagedType.U1)] bool bClassic)
	{
		*(int*)skin = 6684672;
		*(int*)((nint)skin + 4) = 10040064;
		*(int*)((nint)skin + 8) = 16751001;
		*(int*)((nint)skin + 12) = 13369599;
		*(int*)((nint)skin + 16) = 204;
		*(int*)((nint)skin + 20) = 6684774;
		*(int*)((nint)skin + 24) = 39423;
		*(int*)((nint)skin + 28) = 52479;
		*(int*)((nint)skin + 32) = 6697881;
		*(int*)((nint)skin + 36) = 16751052;
		*(int*)((nint)skin + 40) = 10066176;
		*(int*)((nint)skin + 72) = 8388608;
		*(int*)((nint)skin + 76) = 8421504;
		*(int*)((nint)skin + 80) = -16777208;
		*(int*)((nint)skin + 84) = 255;
		*(int*)((nint)skin + 88) = 32768;
		*(int*)((nint)skin + 92) = 8388736;
		*(int*)((nint)skin + 96) = 8388608;
		*(int*)((nint)skin + 100) = 8421376;
		*(int*)((nint)skin + 104) = 8421504;
		*(int*)((nint)skin + 144) = 0;
		*(int*)((nint)skin + 148) = 0;
		*(int*)((nint)skin + 152) = 0;
		*(int*)((nint)skin + 156) = 255;
		*(int*)((nint)skin + 160) = 32768;
		*(int*)((nint)skin + 164) = 0;
		*(int*)((nint)skin + 168) = 0;
		*(int*)((nint)skin + 172) = 8388608;
		*(int*)((nint)skin + 184) = 200;
		*(int*)((nint)skin + 188) = 0;
		*(int*)((nint)skin + 192) = 1;
		*((sbyte*)skin + 196) = 0;
		// The two branches write the same values except at offsets 60, 68 and 108, so any new
		// mode-specific field has to be added to both.
		if (bClassic)
		{
			*(int*)((nint)skin + 44) = 16777215;
			*(int*)((nint)skin + 48) = 15790320;
			*(int*)((nint)skin + 52) = 16777215;
			*(int*)((nint)skin + 56) = 15790320;
			*(int*)((nint)skin + 60) = 0;
			*(int*)((nint)skin + 64) = 8421504;
			*(int*)((nint)skin + 68) = -16777201;
			*(int*)((nint)skin + 108) = -16777201;
			*(int*)((nint)skin + 112) = 16777215;
			*(int*)((nint)skin + 116) = 16777215;
			*(int*)((nint)skin + 120) = 16777215;
			*(int*)((nint)skin + 124) = 16056319;
			*(int*)((nint)skin + 128) = 0;
			*(int*)((nint)skin + 132) = 8388608;
			*(int*)((nint)skin + 136) = 8388608;
			*(int*)((nint)skin + 140) = 8388608;
			*(int*)((nint)skin + 176) = 13369599;
			*(int*)((nint)skin + 180) = 13369599;
		}
		else
		{
			*(int*)((nint)skin + 44) = 16777215;
			*(int*)((nint)skin + 48) = 15790320;
			*(int*)((nint)skin + 52) = 16777215;
			*(int*)((nint)skin + 56) = 15790320;
			*(int*)((nint)skin + 60) = 8388608;
			*(int*)((nint)skin + 64) = 8421504;
			*(int*)((nint)skin + 68) = 15132390;
			*(int*)((nint)skin + 108) = 15132390;
			*(int*)((nint)skin + 112) = 16777215;
			*(int*)((nint)skin + 116) = 16777215;
			*(int*)((nint)skin + 120) = 16777215;
			*(int*)((nint)skin + 124) = 16056319;
			*(int*)((nint)skin + 128) = 0;
			*(int*)((nint)skin + 132) = 8388608;
			*(int*)((nint)skin + 136) = 8388608;
			*(int*)((nint)skin + 140) = 8388608;
			*(int*)((nint)skin + 176) = 13369599;
			*(int*)((nint)skin + 180) = 13369599;
		}
		return skin;
	}

	/// <summary>
	/// Passes all arguments straight to SendMessageW and returns its result unchanged; lParam is
	/// only 32 bits wide here.
	/// </summary>
	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Flag bytes 4 to 24 get a fixed pattern in which 8, 11, 12, 13, 14, 17 and 24 are 1 and the
	/// rest 0. The counters at 32 and 40, the double at 48 and the ints at 56 and 60 are zeroed.
	/// Only the first byte of the text areas at 64, 129, 194, 1219, 2244 and 2500 is cleared.
	/// </summary>
	internal unsafe static TLSProgressPara* InitProgressPara(TLSProgressPara* para)
	{
		*(int*)para = 0;
		*((sbyte*)para + 4) = 0;
		*((sbyte*)para + 5) = 0;
		*((sbyte*)para + 6) = 0;
		*((sbyte*)para + 7) = 0;
		*((sbyte*)para + 8) = 1;
		*((sbyte*)para + 9) = 0;
		*((sbyte*)para + 10) = 0;
		*((sbyte*)para + 11) = 1;
		*((sbyte*)para + 12) = 1;
		*((sbyte*)para + 13) = 1;
		*((sbyte*)para + 14) = 1;
		*((sbyte*)para + 15) = 0;
		*((sbyte*)para + 16) = 0;
		*((sbyte*)para + 17) = 1;
		*((sbyte*)para + 18) = 0;
		*((sbyte*)para + 19) = 0;
		*((sbyte*)para + 20) = 0;
		*((sbyte*)para + 21) = 0;
		*((sbyte*)para + 22) = 0;
		*((sbyte*)para + 23) = 0;
		*((sbyte*)para + 24) = 1;
		*(int*)((nint)para + 56) = 0;
		*(int*)((nint)para + 60) = 0;
		*(long*)((nint)para + 32) = 0L;
		*(long*)((nint)para + 40) = 0L;
		*(double*)((nint)para + 48) = 0.0;
		*((sbyte*)para + 64) = 0;
		*((sbyte*)para + 129) = 0;
		*((sbyte*)para + 194) = 0;
		*((sbyte*)para + 1219) = 0;
		*((sbyte*)para + 2244) = 0;
		*((sbyte*)para + 2500) = 0;
		*((sbyte*)para + 2756) = 0;
		*((sbyte*)para + 2757) = 0;
		return para;
	}

	/// <summary>
	/// Writes 401 into the first int, then clears the flag at 4, the 12 bytes at 5, the length at
	/// 20, the 1025-byte data area at 24 and the int at 1052.
	/// </summary>
	internal unsafe static CERT_LS_PINFO* InitCertLsPInfo(CERT_LS_PINFO* info, tag_TCERT_LS_PINFOInt* pLSPInfo)
	{
		*(int*)info = 401;
		*((sbyte*)info + 4) = 0;
		memset((void*)((nint)info + 5), 0, 12u);
		*(int*)((nint)info + 20) = 0;
		memset((void*)((nint)info + 24), 0, 1025u);
		*(int*)((nint)info + 1052) = 0;
		// With null the result stays cleared and flag byte 4 stays 0, which is how
		// InitCertInfoRecInt calls it.
		if (pLSPInfo != null)
		{
			*((sbyte*)info + 4) = 1;
			*(int*)((nint)info + 20) = *(int*)((nint)pLSPInfo + 20);
			*(int*)((nint)info + 1052) = *(int*)((nint)pLSPInfo + 1052);
			// The byte count comes from the source's int at 20, so that value must lie between 0
			// and 1025 for the copy to stay inside the area cleared above. For example, a source
			// length of 16 copies 16 bytes and sets flag byte 4 to 1.
			memcpy((void*)((nint)info + 24), (void*)((nint)pLSPInfo + 24), (uint)(*(int*)((nint)pLSPInfo + 20)));
		}
		return info;
	}

	internal unsafe static TCertInfoRec* InitCertInfoRec(TCertInfoRec* rec)
	{
		// This runs InitCertLsPInfo on the block at 520 before the field writes below.
		InitCertInfoRecInt((tag_TCertInfoRecInt*)rec);
		*(int*)rec = 0;
		memset((void*)((nint)rec + 4), 0, 257u);
		memset((void*)((nint)rec + 261), 0, 257u);
		// These 1056 bytes cover the same block at 520, so on return that embedded block is all
		// zero, including the 401 InitCertLsPInfo wrote into its first int.
		memset((void*)((nint)rec + 520), 0, 1056u);
		memset((void*)((nint)rec + 1576), 0, 8u);
		memset((void*)((nint)rec + 1584), 0, 8u);
		*(int*)((nint)rec + 1592) = 0;
		memset((void*)((nint)rec + 1596), 0, 8u);
		memset((void*)((nint)rec + 1604), 0, 65u);
		memset((void*)((nint)rec + 1669), 0, 257u);
		memset((void*)((nint)rec + 1926), 0, 257u);
		memset((void*)((nint)rec + 2183), 0, 257u);
		memset((void*)((nint)rec + 2440), 0, 257u);
		return rec;
	}

	/// <summary>
	/// Only the embedded block at 520 is initialized, with no source; every other byte of the
	/// record is left as it was.
	/// </summary>
	internal unsafe static tag_TCertInfoRecInt* InitCertInfoRecInt(tag_TCertInfoRecInt* rec)
	{
		InitCertLsPInfo((CERT_LS_PINFO*)((nint)rec + 520), null);
		return rec;
	}

	internal unsafe static TSigInfo* InitSigInfo(TSigInfo* sig)
	{
		// The embedded certificate record at 512 is set up first, then the first byte of the
		// signature block is cleared.
		InitSigInfoInt((tag_TSigInfoInt*)sig);
		*(sbyte*)sig = 0;
		return sig;
	}

	internal unsafe static tag_TSigInfoInt* InitSigInfoInt(tag_TSigInfoInt* sig)
	{
		InitCertInfoRec((TCertInfoRec*)((nint)sig + 512));
		return sig;
	}

	/// <summary>
	/// Returns the handle stored at offset 36 only when the owner is non-null, the stored value is
	/// nonzero and IsWindow accepts it, and returns null otherwise. The null check comes first in
	/// the condition, so a null owner is never dereferenced.
	/// </summary>
	internal unsafe static HWND__* LSGetAltGaugeWnd(TLSOwner* pLSOwner)
	{
		HWND__* hWnd = null;
		if (pLSOwner != null && *(int*)((nint)pLSOwner + 36) != 0 && IsWindow(*(int*)((nint)pLSOwner + 36)) != 0)
		{
			hWnd = *(HWND__**)((nint)pLSOwner + 36);
		}
		return hWnd;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsProgressVisible(TfrmDlgProgressInt* dlg)
	{
		// dlg must be non-null; its window handle is read from offset 8, as in RefreshProgress.
		return IsWindowVisible(*(int*)((nint)dlg + 8)) != 0;
	}

	internal unsafe static TLSOwner* GetProgressOwner(TfrmDlgProgressInt* dlg)
	{
		// This is the same owner field that SetProgressStatus passes to the message lookups and
		// FormatFileStr.
		return *(TLSOwner**)((nint)dlg + 7164);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RefreshProgress(TfrmDlgProgressInt* dlg)
	{
		bool result;
		// When byte 9506 is zero, false is returned without touching the window. When byte 3280 is
		// set, true is returned at once, also without showing the window or pumping messages.
		if (*((byte*)dlg + 9506) == 0)
		{
			result = false;
		}
		else if (*((byte*)dlg + 3280) != 0)
		{
			result = true;
		}
		else
		{
			// The window is shown and enabled only when it is not already, so repeated refreshes
			// do not resend these calls.
			if (IsWindowVisible(*(int*)((nint)dlg + 8)) == 0)
			{
				ShowWindow(*(int*)((nint)dlg + 8), 1);
			}
			if (IsWindowEnabled(*(int*)((nint)dlg + 8)) == 0)
			{
				EnableWindow(*(int*)((nint)dlg + 8), 1);
			}
			// Byte 2764 mirrors byte 6424 as a plain 0 or 1 on every refresh that reaches this
			// point.
			if (*((byte*)dlg + 6424) != 0)
			{
				*((sbyte*)dlg + 2764) = 1;
			}
			else
			{
				*((sbyte*)dlg + 2764) = 0;
			}
			// Queued messages are handled here so the window can repaint and respond. Event
			// handlers may run re-entrantly during this call, before it returns true.
			Application.DoEvents();
			ProcessMessages(null, 0u, 0u);
			result = true;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetProgressSize(TfrmDlgProgressInt* dlg, ulong dwCurSize, ulong dwMaxSize)
	{
		bool result = true;
		bool bChanged = false;
		// Each size is stored only when it differs. For example, with 100/1000 stored, a call with
		// 200/1000 changes only the current size and sets bChanged.
		if (*(long*)((nint)dlg + 40) != (long)dwCurSize)
		{
			bChanged = true;
			*(ulong*)((nint)dlg + 40) = dwCurSize;
		}
		if (*(long*)((nint)dlg + 48) != (long)dwMaxSize)
		{
			bChanged = true;
			*(ulong*)((nint)dlg + 48) = dwMaxSize;
		}
		// Byte 29 is sticky: once nonzero it stays set, otherwise it records whether this call
		// changed either size.
		if (*((byte*)dlg + 29) == 0)
		{
			*((byte*)dlg + 29) = (bChanged ? ((byte)1) : ((byte)0));
		}
		// Messages are pumped only on a change, so repeated calls with unchanged sizes do no UI
		// work. The function always returns true.
		if (bChanged)
		{
			Application.DoEvents();
			ProcessMessages(null, 0u, 0u);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SetProgressStatus(TfrmDlgProgressInt* dlg, sbyte* pMsgStr, sbyte* pcSrcFile, sbyte* pcTrgFile, ulong dwDateiNr, ulong dwDateiAnz, ulong dwCurSize, ulong dwMaxSize)
	{
		// The SplitPath output buffers at 4868 and 5379 and the byte at 5890 are emptied first, so
		// a call without a source file leaves them blank.
		bool result = true;
		*((sbyte*)dlg + 4868) = 0;
		*((sbyte*)dlg + 5890) = 0;
		*((sbyte*)dlg + 5379) = 0;
		if (*(long*)((nint)dlg + 48) != (long)dwMaxSize)
		{
			*(ulong*)((nint)dlg + 48) = dwMaxSize;
		}
		// The factor at 56 is updated only for more than 100 files with dwDateiNr between 1 and
		// dwDateiAnz minus 1; otherwise the previous value stays. It is clamped to the range 1.0
		// to 1.3: 50 of 200 gives 1.75 and is clamped to 1.3, while 180 of 200 gives 1.1 and is
		// kept.
		if (dwDateiAnz > 100 && dwDateiNr > 0 && dwDateiAnz > dwDateiNr)
		{
			*(double*)((nint)dlg + 56) = 2.0 - (double)dwDateiNr / (double)dwDateiAnz;
			if (*(double*)((nint)dlg + 56) > 1.3)
			{
				*(double*)((nint)dlg + 56) = 1.3;
			}
			if (*(double*)((nint)dlg + 56) < 1.0)
			{
				*(double*)((nint)dlg + 56) = 1.0;
			}
		}
		// result is still true at this point, so only flag byte 32 decides whether the text is
		// rebuilt.
		if (result && *((byte*)dlg + 32) != 0)
		{
			// While byte 9496 is set, the text changes only when dwDateiNr is 0, and
			// SetProgressSize is not called in this branch.
			if (*((byte*)dlg + 9496) != 0)
			{
				if (dwDateiNr < 1)
				{
					if (pMsgStr != null && *pMsgStr != 0)
					{
						strcpy((sbyte*)((nint)dlg + 1227), pMsgStr);
					}
					else
					{
						strcpy((sbyte*)((nint)dlg + 1227), XLS_INFO_PROCESS_DATA(*(int*)((nint)dlg + 7164)));
					}
					*((sbyte*)dlg + 2252) = 0;
					*((sbyte*)dlg + 2508) = 0;
				}
			}
			else
			{
				if (pcSrcFile != null && *pcSrcFile != 0)
				{
					// SplitPath fills 5379 and 4868 from the source path. The status line at 1227
					// is then formatted from dwDateiNr, dwDateiAnz and the part at 4868, and the
					// source line at 2252 is formatted from the full path.
					SplitPath(pcSrcFile, (sbyte*)((nint)dlg + 5379), (sbyte*)((nint)dlg + 4868), 0);
					sprintf((sbyte*)((nint)dlg + 1227), XLS_INFO_STATUS_MSG(*(int*)((nint)dlg + 7164)), dwDateiNr, dwDateiAnz, (sbyte*)((nint)dlg + 4868));
					FormatFileStr(*(int*)((nint)dlg + 7164), pcSrcFile, (sbyte*)((nint)dlg + 2252));
				}
				else
				{
					*((sbyte*)dlg + 2252) = 0;
					if (pMsgStr != null && *pMsgStr != 0)
					{
						strcpy((sbyte*)((nint)dlg + 1227), pMsgStr);
					}
					else
					{
						strcpy((sbyte*)((nint)dlg + 1227), XLS_INFO_PROCESS_DATA(*(int*)((nint)dlg + 7164)));
					}
				}
				if (pcTrgFile != null && *pcTrgFile != 0)
				{
					FormatFileStr(*(int*)((nint)dlg + 7164), pcTrgFile, (sbyte*)((nint)dlg + 2508));
				}
				else
				{
					*((sbyte*)dlg + 2508) = 0;
				}
				// This stores the current size at 40, so the comparison below only has an effect
				// when the text branch was skipped.
				SetProgressSize(dlg, dwCurSize, dwMaxSize);
			}
		}
		// On that path the size is stored without setting byte 29 or pumping messages.
		if (*(long*)((nint)dlg + 40) != (long)dwCurSize)
		{
			*(ulong*)((nint)dlg + 40) = dwCurSize;
		}
		// Byte 9496 is cleared on every call, so the branch it selects applies to one call only.
		if (*((byte*)dlg + 9496) != 0)
		{
			*((sbyte*)dlg + 9496) = 0;
		}
		return result;
	}

	/// <summary>
	/// Writes 436 into the first int and 1 into the int at 4, clears only the first byte of the
	/// text areas at 8, 264, 329 and 394, and zeroes the ints at 428 and 432.
	/// </summary>
	internal unsafe static TLSPostLogon* InitPostLogon(TLSPostLogon* logon)
	{
		*(int*)logon = 436;
		*(int*)((nint)logon + 4) = 1;
		*((sbyte*)logon + 8) = 0;
		*((sbyte*)logon + 264) = 0;
		*((sbyte*)logon + 329) = 0;
		*((sbyte*)logon + 394) = 0;
		*(int*)((nint)logon + 428) = 0;
		*(int*)((nint)logon + 432) = 0;
		return logon;
	}

	internal unsafe static TLSLogonAccountProp* InitLogonAccountProp(TLSLogonAccountProp* prop)
	{
		// The embedded account block at 1700 is initialized before the outer fields are written.
		InitLogonAccountPropInt((tag_TLSLogonAccountPropInt*)prop);
		*(sbyte*)prop = 0;
		*((sbyte*)prop + 256) = 0;
		*((sbyte*)prop + 769) = 0;
		*((sbyte*)prop + 834) = 0;
		*((sbyte*)prop + 899) = 0;
		*((sbyte*)prop + 932) = 0;
		*((sbyte*)prop + 1188) = 0;
		*((sbyte*)prop + 1444) = 0;
		*((sbyte*)prop + 2076) = 0;
		*((sbyte*)prop + 2077) = 1;
		*((sbyte*)prop + 2078) = 0;
		*((sbyte*)prop + 2079) = 0;
		// Bytes 2076 to 2079 get 0, 1, 0, 0, the 257 bytes at 2080 are zeroed, and the ints at
		// 2340 and 2344 get 57 and 2348.
		memset((void*)((nint)prop + 2080), 0, 257u);
		*(int*)((nint)prop + 2340) = 57;
		*(int*)((nint)prop + 2344) = 2348;
		return prop;
	}

	internal unsafe static tag_TLSLogonAccountPropInt* InitLogonAccountPropInt(tag_TLSLogonAccountPropInt* prop)
	{
		InitGinaAccount((TLSGinaAccount*)((nint)prop + 1700));
		return prop;
	}

	/// <summary>
	/// Clears only the first byte of each text area and the ints at 616 and 620, then writes 1172
	/// into the first int as the last step.
	/// </summary>
	internal unsafe static TLSSingleSignOnAccount* InitSingleSignOnAccount(TLSSingleSignOnAccount* account)
	{
		*((sbyte*)account + 4) = 0;
		*((sbyte*)account + 69) = 0;
		*((sbyte*)account + 326) = 0;
		*((sbyte*)account + 583) = 0;
		*((sbyte*)account + 624) = 0;
		*((sbyte*)account + 880) = 0;
		*((sbyte*)account + 1136) = 0;
		*(int*)((nint)account + 616) = 0;
		*(int*)((nint)account + 620) = 0;
		*(int*)account = 1172;
		return account;
	}

	/// <summary>
	/// As with the account block, text areas lose only their first byte, the ints at 748, 752 and
	/// 756 become 1, those at 760 and 764 become 0, and 1348 goes into the first int.
	/// </summary>
	internal unsafe static TLSSingleSignOnStatus* InitSingleSignOnStatus(TLSSingleSignOnStatus* status)
	{
		*((sbyte*)status + 4) = 0;
		*((sbyte*)status + 69) = 0;
		*((sbyte*)status + 134) = 0;
		*((sbyte*)status + 199) = 0;
		*((sbyte*)status + 328) = 0;
		*((sbyte*)status + 457) = 0;
		*((sbyte*)status + 713) = 0;
		*((sbyte*)status + 768) = 0;
		*((sbyte*)status + 1024) = 0;
		*((sbyte*)status + 1280) = 0;
		*(int*)((nint)status + 748) = 1;
		*(int*)((nint)status + 752) = 1;
		*(int*)((nint)status + 756) = 1;
		*(int*)((nint)status + 760) = 0;
		*(int*)((nint)status + 764) = 0;
		*(int*)status = 1348;
		return status;
	}

	/// <summary>
	/// Only the text areas at 4 and 1029 are emptied, and 2032 is written into the first int.
	/// </summary>
	internal unsafe static TLSSafeExtraInfo* InitSafeExtraInfo(TLSSafeExtraInfo* extra)
	{
		*((sbyte*)extra + 4) = 0;
		*((sbyte*)extra + 1029) = 0;
		*(int*)extra = 2032;
		return extra;
	}

	internal unsafe static TLSSingleSignOnINI* InitSingleSignOnIni(TLSSingleSignOnINI* ini)
	{
		// The embedded account at 3376 is initialized first. Every offset written afterwards ends
		// by 3375, so that account, including the 1172 in its first int, stays intact.
		InitSingleSignOnIniInt((tag_TLSSingleSignOnINIInt*)ini);
		*(sbyte*)ini = 0;
		*((sbyte*)ini + 256) = 0;
		*((sbyte*)ini + 512) = 0;
		*((sbyte*)ini + 1024) = 0;
		*((sbyte*)ini + 1280) = 0;
		*((sbyte*)ini + 1793) = 0;
		*((sbyte*)ini + 2049) = 0;
		*((sbyte*)ini + 2305) = 0;
		*((sbyte*)ini + 2561) = 0;
		*((sbyte*)ini + 2817) = 0;
		*((sbyte*)ini + 3073) = 0;
		*(int*)((nint)ini + 3332) = 1;
		*(int*)((nint)ini + 3336) = 1;
		*(int*)((nint)ini + 3340) = 1;
		*(int*)((nint)ini + 3344) = 0;
		*(int*)((nint)ini + 3348) = 0;
		*(int*)((nint)ini + 3352) = 1;
		*(int*)((nint)ini + 3356) = 0;
		*(int*)((nint)ini + 3360) = 0;
		*(int*)((nint)ini + 3364) = 0;
		*((sbyte*)ini + 768) = 0;
		*((sbyte*)ini + 3368) = 0;
		*((sbyte*)ini + 3369) = 0;
		*(int*)((nint)ini + 3372) = 0;
		return ini;
	}

	internal unsafe static tag_TLSSingleSignOnINIInt* InitSingleSignOnIniInt(tag_TLSSingleSignOnINIInt* ini)
	{
		InitSingleSignOnAccount((TLSSingleSignOnAccount*)((nint)ini + 3376));
		return ini;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgSetOwner(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner)
	{
		bool result = false;
		// The wrapper's int at offset 4 is the inner dialog reference. When it is zero, nothing is
		// called and false is returned, so false can mean either that there is no inner object or
		// that the wrapped call failed.
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			result = DlgWrapper_SetOwner(*(int*)((nint)wrapper + 4), pLSOwner);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgSelectDirectory(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, sbyte* pDirNam, bool* pbAbort, void* pLSStatusHandle)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// When the inner reference is zero, *pbAbort and pDirNam are not written, so callers
			// should set them before the call.
			result = DlgWrapper_SelectDirectory(*(int*)((nint)wrapper + 4), pLSOwner, pDirNam, pbAbort, pLSStatusHandle);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgSelectFiles(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, TLSStringList* pLSStringList, [MarshalAs(UnmanagedType.U1)] bool bMultiSelect, bool* pbAbort, void* pLSStatusHandle)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// All arguments after the wrapper are forwarded in order, including bMultiSelect and
			// the status handle.
			result = DlgWrapper_SelectFiles(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pLSStringList, bMultiSelect, pbAbort, pLSStatusHandle);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgOpenFile(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, sbyte* pFileName, sbyte* pDefFilExt, bool* pbAbort)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// pFileName is passed through as it is and no buffer size travels with it.
			result = DlgWrapper_OpenFile(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pFileName, pDefFilExt, pbAbort);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgSaveFile(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, sbyte* pFileName, sbyte* pDefFil, bool* pbAbort)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// As with DlgOpenFile, false from this call leaves *pbAbort as the caller set it when
			// the inner reference is zero.
			result = DlgWrapper_SaveFile(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pFileName, pDefFil, pbAbort);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgShowCaption(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, sbyte* pCaption)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			result = DlgWrapper_ShowCaption(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pCaption);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgDriveImage(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, TLSDriveImage* pLSDriveImage, uint dwOption, bool* pbAbort)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// dwOption and pLSDriveImage go through unchanged and are not interpreted here.
			result = DlgWrapper_DriveImage(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pLSDriveImage, dwOption, pbAbort);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgSelectedFiles(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, tag_TLSLngFil* pSelFiles, uint dwSelFiles, uint dwOption, bool* pbAbort)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// pSelFiles and its count dwSelFiles are forwarded as a pair and must agree.
			result = DlgWrapper_SelectedFiles(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pSelFiles, dwSelFiles, dwOption, pbAbort);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgOption(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, uint dwOption, bool* pbAbort, void* pvParam)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// pvParam is forwarded untyped, so its meaning depends only on dwOption in the wrapped
			// call.
			result = DlgWrapper_Option(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, dwOption, pbAbort, pvParam);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgPassword(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, sbyte* pPassword, uint dwPasswordSize, [MarshalAs(UnmanagedType.U1)] bool bNew, bool* pbAbort, sbyte* pImageName)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// The password buffer and its size dwPasswordSize are passed together, and no check of
			// the size happens here.
			result = DlgWrapper_Password(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pPassword, dwPasswordSize, bNew, pbAbort, pImageName);
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DlgSelectFromList(TfrmDlgWrapper* wrapper, TLSOwner* pLSOwner, HWND__* hWndOwner, tag_TLSSelFil* pLSInList, uint dwInList, sbyte* pSelected, bool* pbAbort, uint* pdwTimeOut, sbyte* pDefault, sbyte* pAltInfo, bool* pbCancel, void* pvPara, sbyte* pOkCaption, sbyte* pCancelCaption)
	{
		bool result = false;
		if (*(int*)((nint)wrapper + 4) != 0)
		{
			// When the inner reference is zero, *pbCancel, *pdwTimeOut and pSelected are also left
			// as the caller set them.
			result = DlgWrapper_SelectFromList(*(int*)((nint)wrapper + 4), pLSOwner, hWndOwner, pLSInList, dwInList, pSelected, pbAbort, pdwTimeOut, pDefault, pAltInfo, pbCancel, pvPara, pOkCaption, pCancelCaption);
		}
		return result;
	}
}
