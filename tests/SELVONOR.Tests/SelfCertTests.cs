/*
 * Fills the fields of the selfcert dialog, runs its DoErstellen step, and loads the written .cer
 * file with X509Certificate2 to check its subject, issuer, serial number, key size and validity. A
 * second test checks that the create button's enabling follows the holder field.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Xunit;

namespace SELVONOR.Tests
{
    public class SelfCertTests
    {
        /// <summary>
        /// Shows the dialog and processes pending messages once, so that its load handlers have run
        /// before the fields are set.
        /// </summary>
        static Form ShowSelfCert()
        {
            Form dialog = Program.CreateDialog("selfcert", new string[0]);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        [Fact]
        public void CertificateFromTypedFieldsHasSubjectSerialKeySizeAndValidity()
        {
            // A fresh GUID keeps repeated or parallel runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "selfcert-" + Guid.NewGuid() + ".cer");
            using (Form dialog = ShowSelfCert())
            {
                FormTest.Get<TextBox>(dialog, "edtZertifikatsinhaber").Text = "Müller, Erika";
                FormTest.Get<TextBox>(dialog, "edtEMailadresse").Text = "erika@example.com";
                FormTest.Get<TextBox>(dialog, "edtOrganisation").Text = "#1 Muster GmbH";
                FormTest.Get<ComboBox>(dialog, "cmbCountry").SelectedItem = "DE";
                FormTest.Get<TextBox>(dialog, "edtSerialNumber").Text = "4660";
                FormTest.Get<TextBox>(dialog, "edtValidDays").Text = "30";
                // Index 1 of the key strength list is expected to give a 2048-bit key.
                FormTest.Get<ComboBox>(dialog, "cmbKeyStrong").SelectedIndex = 1;
                // the save dialog opens with this name; its Save button (or an error's OK) is clicked as soon as it shows
                FormTest.Get<SaveFileDialog>(dialog, "saveFileDialog").FileName = file;
                Timer save = new Timer { Interval = 200 };
                save.Tick += (s, e) =>
                {
                    // The newest open form is taken to be the save or error dialog; the main
                    // dialog is left alone while nothing else is open.
                    Form open = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (open != dialog)
                        open.AcceptButton.PerformClick();
                };
                save.Start();
                // Invoked by name, DoErstellen blocks in the save dialog until the timer accepts
                // it.
                FormTest.Call(dialog, "DoErstellen");
                save.Dispose();
            }
            // The file is read after the dialog is disposed and deleted before the asserts, so it
            // is removed even when one of them fails.
            X509Certificate2 cert = new X509Certificate2(file);
            File.Delete(file);
            Assert.Equal("Müller, Erika", cert.GetNameInfo(X509NameType.SimpleName, false));
            // The organisation keeps its leading "#" in the subject.
            Assert.Contains("O=#1 Muster GmbH", cert.Subject);
            Assert.Contains("C=DE", cert.Subject);
            // The issuer equals the subject because the certificate is self-signed.
            Assert.Equal(cert.Subject, cert.Issuer);
            // SerialNumber is a hex string; parsed back as base 16, it gives the 4660 typed into
            // the field.
            Assert.Equal(4660u, Convert.ToUInt32(cert.SerialNumber, 16));
            Assert.Equal(2048, cert.PublicKey.Key.KeySize);
            // The validity span is exactly the 30 days entered.
            Assert.Equal(30, (cert.NotAfter - cert.NotBefore).TotalDays);
        }

        [Fact]
        public void CreateIsDisabledWithEmptyHolder()
        {
            using (Form dialog = ShowSelfCert())
            {
                TextBox holder = FormTest.Get<TextBox>(dialog, "edtZertifikatsinhaber");
                ToolStripButton create = FormTest.Get<ToolStripButton>(dialog, "btnCreate");
                // Create starts disabled and is enabled only while the holder field has text.
                Assert.False(create.Enabled);
                holder.Text = "Erika Muster";
                Assert.True(create.Enabled);
                holder.Text = "";
                Assert.False(create.Enabled);
            }
        }
    }
}
