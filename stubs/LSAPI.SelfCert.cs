// Stand-in: the native core's functions that only the self-signed certificate dialog (GUIDlgSelfCert) calls.
// The certificate itself is made for real by BouncyCastle (Mono 6.8 has no CertificateRequest).
using System;
using System.IO;
using System.Windows.Forms;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

internal partial class LSAPI
{
	internal unsafe static sbyte* XLS_CREATECERTIFICATE_WARNING(TLSOwner* owner, void* reserved) => Text("Create the certificate now?");
	internal unsafe static sbyte* XLS_TXT_BZN_SELF(TLSOwner* owner) => Text("Self-signed certificate");
	internal unsafe static sbyte* XLS_TXT_NEWSLETTERLINK(TLSOwner* owner) => Text("https://www.example.com/news");
	internal unsafe static sbyte* XLS_TXT_ANDROIDSHOPLINK(TLSOwner* owner) => Text("https://play.google.com/store");

	// ask: Yes answers true
	internal unsafe static bool AskQuestion(TLSOwner* owner, void* hWnd, sbyte* text, void* p1, void* p2, void* p3, void* p4, void* p5, void* p6) =>
		MessageBox.Show(Str(text), Str(XLS_PROGRAM_NAME(owner, 0)), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
	// help on a topic
	internal unsafe static void ShowHelp(TLSOwner* owner, void* hWnd, uint topic, bool bModal) => MessageBox.Show("Help topic " + topic, Str(XLS_PROGRAM_NAME(owner, 0)));

	// run as administrator: this machine can't elevate
	internal unsafe static bool LSRunAsAdmin(TLSOwner* owner, sbyte* productID) => false;
	// check for an update: the update page
	internal unsafe static void LSCheckForUpdate(TLSOwner* owner, sbyte* productID) => ShellExecute(owner, Text("https://www.example.com/update"), false);

	// a self-signed certificate (RSA 1024 << rsaKeyIndex bits, SHA-256) written DER-encoded to fileName;
	// the alias names the key in the core's key store, which this stand-in has not
	internal unsafe static bool LSCreateSelfCert(TLSOwner* owner, sbyte* subject, sbyte* email, sbyte* alias, uint serial, uint rsaKeyIndex, uint validDays, sbyte* fileName)
	{
		try
		{
			RsaKeyPairGenerator keys = new RsaKeyPairGenerator();
			keys.Init(new KeyGenerationParameters(new SecureRandom(), 1024 << (int)rsaKeyIndex));
			AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
			X509Name name = new X509Name(Str(subject));
			DateTime now = DateTime.UtcNow;
			X509V3CertificateGenerator cert = new X509V3CertificateGenerator();
			cert.SetSerialNumber(BigInteger.ValueOf(serial));
			cert.SetIssuerDN(name);
			cert.SetSubjectDN(name);
			cert.SetNotBefore(now);
			cert.SetNotAfter(now.AddDays(validDays));
			cert.SetPublicKey(pair.Public);
			if (*email != 0)
				cert.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new GeneralName(GeneralName.Rfc822Name, Str(email))));
			File.WriteAllBytes(Str(fileName), cert.Generate(new Asn1SignatureFactory("SHA256WithRSA", pair.Private)).GetEncoded());
			return true;
		}
		catch (Exception e)
		{
			MessageBox.Show(e.Message, Str(XLS_TXT_BZN_SELF(owner)));
			return false;
		}
	}
}
