/*
 * Tests the logon account chooser that Program.CreateDialog("logonaccounts") builds from a timeout
 * argument and the names alice, bob and carol, one child of m_pRootNode per name. Open sets write
 * protection after the dialog is created, then shows it and pumps messages once. Tests choose
 * nodes by index in tvLogon and check the dialog's result fields, namely m_bGlobalAbort and the
 * index behind m_piSelIndex, or the line that Main prints.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELVONOR.Tests
{
    public unsafe class LogonAccountsTests
    {
        static GUIDlgLogonAccounts Open(uint dwTimeOut = 0, bool bWriteProtected = false)
        {
            var dialog = (GUIDlgLogonAccounts)Program.CreateDialog("logonaccounts", new[] { "timeout=" + dwTimeOut, "alice", "bob", "carol" });
            dialog.m_bWriteProtected = bWriteProtected;
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        static void Choose(GUIDlgLogonAccounts dialog, int i) =>
            FormTest.Get<TreeView>(dialog, "tvLogon").SelectedNode = dialog.m_pRootNode.Nodes[i];

        [Theory]
        [InlineData(true, "account 1 chosen: bob")]
        [InlineData(false, "no account chosen: cancelled")]
        public void TheStartPrintsTheChosenAccountOrTheCancel(bool bChoose, string line)
        {
            string output = FormTest.RunMain(form =>
            {
                // OK starts disabled; choosing index 1 (bob) enables it, and Main then prints
                // "account 1 chosen: bob".
                Assert.False(FormTest.Get<Button>(form, "btnOk").Enabled);
                if (bChoose) Choose((GUIDlgLogonAccounts)form, 1);
                FormTest.Get<Button>(form, bChoose ? "btnOk" : "btnCancel").PerformClick();
            }, "logonaccounts", "alice", "bob", "carol");
            Assert.Equal(line + Environment.NewLine, output);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TimeOutOf1sClosesCancelledUnlessAChoiceStopsIt(bool bChoose)
        {
            // With timeout=1, the loop gives the dialog 2.5 s. Without a choice it is expected to
            // close itself as aborted, and a choice stops that countdown. In both cases
            // *m_piSelIndex stays -1, because OK is never pressed.
            using (var dialog = Open(1))
            {
                if (bChoose) Choose(dialog, 0);
                for (var until = DateTime.Now.AddSeconds(2.5); dialog.Visible && DateTime.Now < until;)
                    Application.DoEvents();
                Assert.Equal(bChoose, dialog.Visible);
                Assert.Equal(!bChoose, dialog.m_bGlobalAbort);
                Assert.Equal(-1, *dialog.m_piSelIndex);
            }
        }

        [Fact]
        public void LogonScreenWithoutCardOrSecureIDCancels()
        {
            using (var dialog = Open())
            {
                // The card counts as inserted at first. Once the card screen behind m_pNetUserData
                // has its SecureID flag cleared, the dialog is expected to abort and hide within
                // 2.5 s.
                Assert.True(dialog.IsCardInsert());
                ((GUIDlgCredLogon)dialog.m_pNetUserData).m_bSecureID = false;
                for (var until = DateTime.Now.AddSeconds(2.5); dialog.Visible && DateTime.Now < until;)
                    Application.DoEvents();
                Assert.True(dialog.m_bGlobalAbort);
                Assert.False(dialog.Visible);
            }
        }

        [Fact]
        public void DeleteRemovesTheChosenAccountAndListsAgain()
        {
            using (var dialog = Open())
            {
                int removed = -1;
                // The host's callback is wrapped, not replaced, so the removal still takes place
                // while the test records the index passed to it.
                TNETOnRmvAccount host = dialog.m_pNetOnRmvAccount;
                dialog.m_pNetOnRmvAccount = (data, i) => host(data, removed = i);
                Choose(dialog, 0);
                FormTest.Call(dialog, "btnDelete_Click", null, null);
                Assert.Equal(0, removed);
                Assert.Equal(new[] { "bob", "carol" }, dialog.m_pRootNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // After a delete nothing is selected, so Delete is disabled again.
                Assert.False(FormTest.Get<Button>(dialog, "btnDelete").Enabled);
            }
        }

        [Fact]
        public void WriteProtectedKeepsCreateAndDeleteDisabled()
        {
            using (var dialog = Open(bWriteProtected: true))
            {
                // Both buttons must stay disabled even with an account chosen.
                Choose(dialog, 0);
                Assert.False(FormTest.Get<Button>(dialog, "btnCreate").Enabled);
                Assert.False(FormTest.Get<Button>(dialog, "btnDelete").Enabled);
            }
        }
    }
}
