// Stand-in: the native core's structs (the suite's C++ headers are not here).
// Unmanaged structs whose sizes fit the offsets that TLS_DLL_USR_GUI.cs writes and the core's sizes
// (TLSSkin 200 bytes, TLSUserConfig 728); fields are named only where the forms name them.
using System.Runtime.InteropServices;

/// <summary>
/// Declares empty structs that serve only as pointer targets, and explicit-layout structs whose
/// Size attribute alone sets their sizeof, with just a few named fields at fixed byte offsets;
/// TAPMLogonAccounts is the one sequential struct, so its size follows from its three members.
/// </summary>
public struct HWND__ { }
public struct tag_TLSEvent { }
public struct tag_TLSLogonEvent { }
public struct tag_TLSLngFil { }
public struct tag_TLSSelFil { }
public struct TLSDriveImage { }
public struct TLSErrHandler { }
public struct TLSFile { }
public struct TLSSCard { }
public struct TLSTools { }
public struct TLSLog { }
public struct TLSReg { }
public struct TLSMemoryCard { }
public struct TRFIDPortConfig { }
public struct TAPMLogonSSO { }

[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe struct TLSOwner
{
	[FieldOffset(0)] public int dwRefCount;
	// 36: the window handle (8 bytes) that LSGetAltGaugeWnd reads
	[FieldOffset(44)] public byte bEvaMode;
	[FieldOffset(48)] public HWND__* dwReserved3;
}

[StructLayout(LayoutKind.Explicit, Size = 200)]
public struct TLSSkin { }

[StructLayout(LayoutKind.Explicit, Size = 728)]
public struct TLSUserConfig
{
	[FieldOffset(0)] public byte bUSBPluginInstalled;
}

[StructLayout(LayoutKind.Explicit, Size = 16)]
public struct TLSGUIProp
{
	[FieldOffset(0)] public byte bInitialized;
	[FieldOffset(1)] public byte bRebootPending;
}

[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct TLSWipeInfoEnv
{
	[FieldOffset(0)] public int SecureLevel;
}

[StructLayout(LayoutKind.Explicit, Size = 44)]
public struct TLSFilAttr { }

[StructLayout(LayoutKind.Explicit, Size = 2128)]
public struct TLSUpdateData { }

[StructLayout(LayoutKind.Explicit, Size = 1796)]
public struct TLSZip { }

[StructLayout(LayoutKind.Explicit, Size = 2760)]
public struct TLSProgressPara { }

[StructLayout(LayoutKind.Explicit, Size = 1056)]
public struct CERT_LS_PINFO { }

[StructLayout(LayoutKind.Explicit, Size = 2700)]
public struct TCertInfoRec { }

[StructLayout(LayoutKind.Explicit, Size = 2700)]
public struct tag_TCertInfoRecInt { }

[StructLayout(LayoutKind.Explicit, Size = 3212)]
public struct TSigInfo { }

[StructLayout(LayoutKind.Explicit, Size = 3212)]
public struct tag_TSigInfoInt { }

[StructLayout(LayoutKind.Explicit, Size = 436)]
public unsafe struct TLSPostLogon
{
	[FieldOffset(8)] public fixed sbyte aAccount[256];
}

[StructLayout(LayoutKind.Explicit, Size = 376)]
public unsafe struct TLSGinaAccount
{
	[FieldOffset(0)] public fixed sbyte aAlias[65];
	[FieldOffset(65)] public fixed sbyte aCert[65];
	[FieldOffset(130)] public fixed sbyte aCertRecCryptAlg[33];
	[FieldOffset(163)] public fixed sbyte aCertRecCryptFile[209];
}

[StructLayout(LayoutKind.Explicit, Size = 2348)]
public unsafe struct TLSLogonAccountProp
{
	[FieldOffset(0)] public fixed sbyte aUser[256];
	[FieldOffset(256)] public fixed sbyte aPassword[513];
	[FieldOffset(769)] public fixed sbyte aDomain[65];
	[FieldOffset(834)] public fixed sbyte aVersion[65];
	[FieldOffset(932)] public fixed sbyte aPath[256];
	[FieldOffset(1700)] public TLSGinaAccount aTmplAccount;
	[FieldOffset(2076)] public byte bPasswordValid;
}

[StructLayout(LayoutKind.Explicit, Size = 2348)]
public struct tag_TLSLogonAccountPropInt { }

[StructLayout(LayoutKind.Sequential)]
public struct TAPMLogonAccounts
{
	public uint dwFlags;
	public TLSGinaAccount aTmplAccount;
	public TLSLogonAccountProp aLSLogonAccountProp;
}

[StructLayout(LayoutKind.Explicit, Size = 1172)]
public unsafe struct TLSSingleSignOnAccount
{
	[FieldOffset(69)] public fixed sbyte aApplication[257];
}

[StructLayout(LayoutKind.Explicit, Size = 1348)]
public struct TLSSingleSignOnStatus { }

[StructLayout(LayoutKind.Explicit, Size = 2032)]
public struct TLSSafeExtraInfo { }

[StructLayout(LayoutKind.Explicit, Size = 4548)]
public struct TLSSingleSignOnINI
{
	[FieldOffset(3344)] public uint dwActive;
	[FieldOffset(3376)] public TLSSingleSignOnAccount aLSSingleSignOnAccount;
}

[StructLayout(LayoutKind.Explicit, Size = 4548)]
public struct tag_TLSSingleSignOnINIInt { }

[StructLayout(LayoutKind.Explicit, Size = 9512)]
public struct TfrmDlgProgressInt { }

[StructLayout(LayoutKind.Explicit, Size = 8)]
public struct TfrmDlgWrapper { }

[StructLayout(LayoutKind.Explicit, Size = 1056)]
public struct tag_TCERT_LS_PINFOInt { }
