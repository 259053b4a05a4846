/*
 * Tests the credential logon screen that Program.CreateDialog("credlogon") builds. Each test gets
 * its own dialog from a field, shows it under a WinForms synchronization context, drives it with
 * keys, button clicks or the LSAPI status globals, and pumps the message loop until the expected
 * state shows. Dispose closes the dialog and resets the three LSAPI globals. Those globals are
 * static, and FormTest turns off test parallelization, so tests never share them at the same time.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SELVONOR.Tests
{
    public class CredLogonTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for every test, so each test has a fresh dialog,
        /// which Dispose then closes and disposes.
        /// </summary>
        readonly GUIDlgCredLogon dialog = (GUIDlgCredLogon)Program.CreateDialog("credlogon", new string[0]);

        // shows the screen; its worker reports to the UI thread as under the program's message loop
        void Show()
        {
            // This has to run before Show so the WinForms context is already current when the
            // screen starts.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            dialog.Show();
        }

        public void Dispose()
        {
            dialog.m_bNotifyCloseThread = true;
            dialog.Close();
            dialog.Dispose();
            // These statics outlive the test instance, so a status set in one test would otherwise
            // still be seen by the next.
            LSAPI.g_dwProgressStatus = 0;
            LSAPI.g_bSecureIDVisible = false;
            LSAPI.g_bShutdownVisible = false;
        }

        /// <summary>
        /// Runs the message loop in 10 ms steps until done returns true or ms runs out, so 5000
        /// allows about 500 rounds; a timeout is not a failure here, and the assert that follows
        /// decides.
        /// </summary>
        static void Pump(Func<bool> done, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        [Fact]
        public unsafe void WorkerShowsWaitAnimationTextsAndButtonsForTheStatus()
        {
            Show();
            // The worker is expected to answer status 2, with no shutdown button, by showing the
            // wait animation, hiding the card panel and setting both labels.
            LSAPI.g_dwProgressStatus = 2;
            LSAPI.g_bShutdownVisible = false;
            Control wait = FormTest.Get<Control>(dialog, "cgProgressWait");
            // The worker updates the controls asynchronously, so the test waits up to 5 s instead
            // of asserting at once.
            Pump(() => wait.Visible, 5000);
            Assert.True(wait.Visible);
            Assert.False(FormTest.Get<Control>(dialog, "cgProgressCard").Visible);
            Assert.False(FormTest.Get<Control>(dialog, "btnShutdown").Visible);
            // The labels must show the texts the dialog keeps in its ANSI fields, read back
            // through LSAPI.Str.
            Assert.Equal(LSAPI.Str(dialog.m_plblInfo), FormTest.Get<Label>(dialog, "lblInfo").Text);
            Assert.Equal(LSAPI.Str(dialog.m_plblStart), FormTest.Get<Label>(dialog, "lblStart").Text);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void EscEndsTheLogonOnlyWhenAllowed(bool allow)
        {
            dialog.m_bAllowESCKey = allow;
            Show();
            FormTest.SendKey(dialog, Keys.Escape);
            // When Esc is refused, the test also tries a plain Close and still expects the dialog
            // to stay undisposed, so that close is held back as well.
            if (!allow)
                dialog.Close();
            // A short wait is enough when nothing should happen.
            Pump(() => dialog.IsDisposed, allow ? 5000 : 500);
            Assert.Equal(allow, dialog.m_bESCPress);
            Assert.Equal(allow, dialog.IsDisposed);
        }

        [Theory]
        [InlineData("btnCancel", "logon cancelled")]
        [InlineData("btnShutdown", "logon aborted: shut down the computer")]
        [InlineData("btnSecureID", "logon by SecureID")]
        [InlineData(null, "logon cancelled")]
        public void TheStartPrintsHowTheLogonEnded(string button, string line)
        {
            // no button: the user closes the window
            string output = FormTest.RunMain(form =>
            {
                // Closing the window is expected to print the same line as Cancel; RunMain also
                // requires Main to return 0.
                if (button == null) form.Close();
                else FormTest.Get<Button>(form, button).PerformClick();
            }, "credlogon");
            Assert.Equal(line + Environment.NewLine, output);
        }

        [Fact]
        public void CardIsInsertedOnlyWithSecureID()
        {
            Show();
            // No card counts as inserted until the SecureID button has been clicked.
            Assert.False(GUIDlgCredLogon.IsCardInsert(dialog));
            FormTest.Get<Button>(dialog, "btnSecureID").PerformClick();
            Assert.True(GUIDlgCredLogon.IsCardInsert(dialog));
        }

        [Fact]
        public void F10OpensTheCertificateManagerOnce()
        {
            Show();
            // LSAPI.ShellExecute writes "open <target>" to the console. The finally block restores
            // stdout even if a key send throws.
            TextWriter stdout = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                FormTest.SendKey(dialog, Keys.F10);
                FormTest.SendKey(dialog, Keys.F10);
            }
            finally { Console.SetOut(stdout); }
            // Two F10 presses must give exactly one line, so the second press opens nothing.
            Assert.Equal("open certmgr.msc" + Environment.NewLine, output.ToString());
        }
    }
}
