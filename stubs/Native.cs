// Stand-in: the native core's header names used by the shredder (lists, wipe items, FALSE).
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
