// Stand-in: the native core's header names used by the shredder (lists, wipe items, FALSE).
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
}

// Same layout as Native.TLSList: its items are ANSI strings owned by the list.
public unsafe struct TLSStringList
{
	public int Count;
	public int Capacity;
	public sbyte** Items;
}
