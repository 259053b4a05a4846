// Stand-in: the native core's functions that only the registration dialog (GUIDlgRegistry) calls.
internal partial class Module1
{
	// WIP (issue 4)
	internal unsafe static sbyte* XLS_PROGRAM_ORDER_URL(TLSOwner* owner, void* reserved) => Text("https://www.example.com/order");
	internal unsafe static sbyte* XLS_PROGRAM_ORDER_RABATTURL(TLSOwner* owner, void* reserved) => Text("https://www.example.com/order-discount");
}
