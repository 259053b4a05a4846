// Stand-in: the native core's functions that only the self-signed certificate dialog (GUIDlgSelfCert) calls.
internal partial class Module1
{
	// WIP (issue 5)
	internal unsafe static sbyte* XLS_CREATECERTIFICATE_WARNING(TLSOwner* owner, void* reserved) => Text("Create the certificate now?");
	internal unsafe static sbyte* XLS_TXT_BZN_SELF(TLSOwner* owner) => Text("Self-signed certificate");
	internal unsafe static sbyte* XLS_TXT_NEWSLETTERLINK(TLSOwner* owner) => Text("https://www.example.com/news");
	internal unsafe static bool qph(TLSOwner* owner, void* hWnd, sbyte* text, void* p1, void* p2, void* p3, void* p4, void* p5, void* p6) => false;
	internal unsafe static void qpn(TLSOwner* owner, void* hWnd, uint topic, bool bModal) { }
}
