// Stand-in: the native core's header names used by the shredder (lists, wipe items, Utf8 helpers).
global using TLSStringList = Native.TLSStringList;

public static unsafe class Native
{
	public const int FALSE = 0;

	public struct PAPMWipeItem { }

	public struct TLSList
	{
		public int Count;
		public int Capacity;
		public void** Items;
	}

	// Same layout as TLSList: its items are ANSI strings owned by the list.
	public struct TLSStringList
	{
		public int Count;
		public int Capacity;
		public sbyte** Items;
	}
}

public static unsafe class Utf8
{
	public const int CHAR_SIZE = 8;
	public const int BYTE_SIZE = 8;

	public static sbyte* strcpy(sbyte* dst, sbyte* src) => LSAPI.strcpy(dst, src);
}
