/*
 * Checks, for the shredder and the properties window, that Program.MessageFilter takes message
 * 2035 when it is sent to a minimized dialog and reports it as handled.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace SELVONOR.Tests
{
    public class MessageFilterTests
    {
        [Theory]
        [InlineData("schredder")]
        [InlineData("cryptprop")]
        public void MinimizedMainWindowComesBackNormalOnMessage2035(string name)
        {
            using (Form dialog = Program.CreateDialog(name, new string[0]))
            {
                dialog.Show();
                dialog.WindowState = FormWindowState.Minimized;
                Message m = Message.Create(dialog.Handle, 2035, IntPtr.Zero, IntPtr.Zero);
                // The message goes straight to the filter, with no message loop, and the window
                // must come back in the Normal state and visible.
                Assert.True(Program.MessageFilter.PreFilterMessage(ref m));
                Assert.Equal(FormWindowState.Normal, dialog.WindowState);
                Assert.True(dialog.Visible);
            }
        }
    }
}
