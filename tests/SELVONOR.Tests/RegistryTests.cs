/*
 * Drives the registry dialog built by Program.CreateDialog through its controls, which are found
 * by designer name with FormTest.Get, and checks what the dialog shows and the state it keeps. The
 * tests cover a refused key, the enabling of the register button, the links opened by the online
 * and homepage actions, and the release of the owner, product ID and skin pointers when the modal
 * dialog closes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace SELVONOR.Tests
{
    public unsafe class RegistryTests
    {
        /// <summary>
        /// Shows the dialog modelessly, so that its controls have handles and their events run
        /// while the test sets them.
        /// </summary>
        static GUIDlgRegistry Open()
        {
            GUIDlgRegistry dialog = (GUIDlgRegistry)Program.CreateDialog("registry", new string[0]);
            dialog.Show();
            return dialog;
        }

        /// <summary>
        /// Short form of FormTest.Get that reaches a control by its designer name.
        /// </summary>
        static T C<T>(Form dialog, string name) => FormTest.Get<T>(dialog, name);

        [Fact]
        public void RegisterWithNameAndKeyIsRefusedAndDialogStaysOpen()
        {
            using (GUIDlgRegistry dialog = Open())
            {
                C<TextBox>(dialog, "edtName").Text = "JOHN DOE";
                C<TextBox>(dialog, "edtKey").Text = "ABCD-1234-EFGH";
                // A name and key that are not accepted leave the XLS_REG_KEY_WRONG text in the
                // rich text box; the dialog stays visible and gets no OK result.
                C<Button>(dialog, "btnReg").PerformClick();
                Assert.Equal(LSAPI.Str(LSAPI.XLS_REG_KEY_WRONG(null, null)), C<RichTextBox>(dialog, "reText").Text);
                Assert.True(dialog.Visible);
                Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            }
        }

        [Fact]
        public void RegisterIsEnabledOnlyWithNameAndKey()
        {
            using (GUIDlgRegistry dialog = Open())
            {
                TextBox name = C<TextBox>(dialog, "edtName"), key = C<TextBox>(dialog, "edtKey");
                Button reg = C<Button>(dialog, "btnReg");
                // The register button's Enabled follows both text boxes on each change: one filled
                // field alone is not enough.
                name.Text = "JOHN DOE";
                key.Text = "KEY";
                Assert.True(reg.Enabled);
                key.Text = "";
                Assert.False(reg.Enabled);
                key.Text = "KEY";
                name.Text = "";
                Assert.False(reg.Enabled);
            }
        }

        [Fact]
        public void OnlineRegistrationOpensDiscountLinkOnlyOnDiscountDayAndHomepageLinkOpensHomepage()
        {
            // The dialog writes each opened link to standard output as a line "open <url>", so
            // output is captured here and restored in finally even if a click throws.
            TextWriter stdout = Console.Out;
            StringWriter opened = new StringWriter();
            Console.SetOut(opened);
            try
            {
                using (GUIDlgRegistry dialog = Open())
                {
                    // The first click runs with m_bRabattDay false and opens the plain order page;
                    // the second click, after the flag is set, opens the discount page.
                    C<Button>(dialog, "btnOnlineReg").PerformClick();
                    dialog.m_bRabattDay = true;
                    C<Button>(dialog, "btnOnlineReg").PerformClick();
                    // The homepage handler is invoked by name through FormTest.Call rather than
                    // through a control.
                    FormTest.Call(dialog, "linkHomepage_Click", dialog, EventArgs.Empty);
                }
            }
            finally
            {
                Console.SetOut(stdout);
            }
            // The three lines appear in the order of the three actions; empty entries are dropped
            // from the split.
            Assert.Equal(new[] { "open https://www.example.com/order", "open https://www.example.com/order-discount", "open https://www.example.com/" },
                opened.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void CloseButtonEndsModalDialogNotRegisteredAndReleasesHostPointersOnce()
        {
            using (GUIDlgRegistry dialog = (GUIDlgRegistry)Program.CreateDialog("registry", new string[0]))
            {
                TLSOwner* owner = dialog.m_pLSOwner;
                // The extra reference keeps the owner alive after the dialog releases it, so its
                // count can still be read afterwards.
                owner->dwRefCount++;
                // Close is pressed once the modal loop runs; Abort is set only if the click left
                // no result, so the loop ends either way and the Cancel assert tells the two cases
                // apart.
                dialog.Shown += (s, e) =>
                {
                    C<ToolStripButton>(dialog, "btnClose").PerformClick();
                    if (dialog.DialogResult == DialogResult.None)
                        dialog.DialogResult = DialogResult.Abort;
                };
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
                // All three host pointers are nulled when the dialog closes.
                Assert.True(dialog.m_pLSOwner == null && dialog.m_pProductID == null && dialog.m_pLSSkin == null);
                // Disposing again must not release the owner a second time: the count is back to
                // 1, the reference this test added, which it then releases itself.
                dialog.Dispose();
                Assert.Equal(1, owner->dwRefCount);
                LSAPI.LSOwner_Release(owner);
            }
        }
    }
}
