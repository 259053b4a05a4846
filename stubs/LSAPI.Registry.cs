// Stand-in: the native core's functions that only the registration dialog (GUIDlgRegistry) calls.
internal partial class LSAPI
{
	internal unsafe static sbyte* XLS_PROGRAM_ORDER_URL(TLSOwner* owner, void* reserved) => Text("https://www.example.com/order");
	internal unsafe static sbyte* XLS_PROGRAM_ORDER_RABATTURL(TLSOwner* owner, void* reserved) => Text("https://www.example.com/order-discount");
	internal unsafe static sbyte* XLS_REG_TITLE(TLSOwner* owner, void* reserved) => Text("SELVONOR registration");
	internal unsafe static sbyte* XLS_REG_INFO(TLSOwner* owner, void* reserved) => Text("Info");
	internal unsafe static sbyte* XLS_REG_TEXT(TLSOwner* owner, void* reserved) => Text("This copy of SELVONOR is not registered and runs in evaluation mode. Order a licence at https://www.example.com/shop and enter the name and the registration key you receive.");
	internal unsafe static sbyte* XLS_REG_ONLINE(TLSOwner* owner, void* reserved) => Text("Click here to register ONLINE");
	internal unsafe static sbyte* XLS_REG_NAME(TLSOwner* owner, void* reserved) => Text("Name or CD key (as given when ordering):");
	internal unsafe static sbyte* XLS_REG_KEY(TLSOwner* owner, void* reserved) => Text("Registration key:");
	internal unsafe static sbyte* XLS_REG_LATER(TLSOwner* owner, void* reserved) => Text("Register later");
	internal unsafe static sbyte* XLS_REG_SUPPORT(TLSOwner* owner, void* reserved) => Text("Support");
	internal unsafe static sbyte* XLS_REG_SHOP(TLSOwner* owner, void* reserved) => Text("Shop");
	internal unsafe static sbyte* XLS_REG_NOW(TLSOwner* owner, void* reserved) => Text("Register now");
	internal unsafe static sbyte* XLS_REG_KEY_WRONG(TLSOwner* owner, void* reserved) => Text("The registration key is not valid for this name. SELVONOR stays in evaluation mode.");
}
