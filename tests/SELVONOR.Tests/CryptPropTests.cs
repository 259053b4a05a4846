/*
 * Tests the crypt properties dialog that Program.CreateDialog("cryptprop") builds from key=value
 * arguments such as page=, drive=, account=user:password and sso=user:application. Pages are
 * chosen as a user chooses them: the dialog's own DoFindNode finds the tvProp node whose Tag is a
 * given TabPage, and selecting that node switches the page. The tests therefore expect edits to be
 * saved when one page is left for another. Controls and private handlers are reached by their
 * designer names through FormTest, so renaming any of them breaks these tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SELVONOR.Tests
{
    public unsafe class CryptPropTests
    {
        /// <summary>
        /// A single DoEvents after Show lets queued messages be handled before the test touches any
        /// control.
        /// </summary>
        static Form Open(params string[] input)
        {
            Form dialog = Program.CreateDialog("cryptprop", input);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        static T Get<T>(Form dialog, string name) => FormTest.Get<T>(dialog, name);

        static void Choose(Form dialog, string tab)
        {
            // The third argument to DoFindNode is passed as null; selecting the node found is what
            // switches the page in both tvProp and tabSettings.
            TreeNode node = (TreeNode)FormTest.Call(dialog, "DoFindNode", Get<TreeView>(dialog, "tvProp"), Get<TabPage>(dialog, tab), null);
            Get<TreeView>(dialog, "tvProp").SelectedNode = node;
        }

        // the accounts page with its first account chosen
        static TreeView ChooseFirstAccount(Form dialog)
        {
            // tabLogon1 is the accounts page. An account has to be selected there before its user,
            // alias and password boxes are filled.
            Choose(dialog, "tabLogon1");
            TreeView accounts = Get<TreeView>(dialog, "tvLogonAccounts");
            accounts.SelectedNode = accounts.Nodes[0];
            return accounts;
        }

        [Fact]
        public void OpensAtThePageOfTheExpandOption()
        {
            // page=1024 is expected to select tabCryptDrive in both the tree and the tab control,
            // and the drive path is expected in the list just as it was given.
            using (Form dialog = Open("page=1024", "drive=/nope.img"))
            {
                TabPage page = Get<TabPage>(dialog, "tabCryptDrive");
                Assert.Same(page, Get<TreeView>(dialog, "tvProp").SelectedNode.Tag);
                Assert.Same(page, Get<TabControl>(dialog, "tabSettings").SelectedTab);
                Assert.Equal("/nope.img", Get<ListView>(dialog, "lvCryptDrive").Items[0].Text);
            }
        }

        [Fact]
        public void LeavingALogonPageOrAccountSavesTheAlias()
        {
            using (Form dialog = Open("account=alice:secret", "account=bob:pw"))
            {
                TreeView accounts = ChooseFirstAccount(dialog);
                Get<TextBox>(dialog, "edtLogonAccountAlias").Text = "Work";
                // Leaving the page and coming back is a save point: after this round trip, the
                // first account's node reads "Work".
                Choose(dialog, "tabLogon");
                Choose(dialog, "tabLogon1");
                Assert.Equal("Work", accounts.Nodes[0].Text);
                accounts.SelectedNode = accounts.Nodes[0];
                Get<TextBox>(dialog, "edtLogonAccountAlias").Text = "Home";
                // Selecting another account also saves the alias of the account just left, so the
                // first node becomes "Home" while bob, who has no alias, stays under his user
                // name.
                accounts.SelectedNode = accounts.Nodes[1];
                Choose(dialog, "tabLogon");
                Choose(dialog, "tabLogon1");
                Assert.Equal(new[] { "Home", "bob" }, accounts.Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void PasswordButtonShowsThenHidesThePassword()
        {
            using (Form dialog = Open("account=alice:secret"))
            {
                ChooseFirstAccount(dialog);
                TextBox pass = Get<TextBox>(dialog, "edtLogonAccountPass");
                Assert.Equal("alice", Get<TextBox>(dialog, "edtLogonAccountUser").Text);
                // At first the box holds something other than the stored password and masks it
                // with '*'. The first click shows the plain text with PasswordChar '\0', and the
                // second click masks it again.
                Assert.NotEqual("secret", pass.Text);
                Assert.Equal('*', pass.PasswordChar);
                FormTest.Call(dialog, "btnLogonAccountPass_Click", null, null);
                Assert.Equal("secret", pass.Text);
                Assert.Equal('\0', pass.PasswordChar);
                FormTest.Call(dialog, "btnLogonAccountPass_Click", null, null);
                Assert.Equal('*', pass.PasswordChar);
            }
        }

        [Fact]
        public void EditedPasswordIsShownAgainAfterLeavingThePage()
        {
            using (Form dialog = Open("account=alice:secret"))
            {
                TreeView accounts = ChooseFirstAccount(dialog);
                Button show = Get<Button>(dialog, "btnLogonAccountPass");
                show.PerformClick();
                // The new text is typed while the password is shown. After the page round trip and
                // choosing the account again, a fresh click must show the edited text, not the
                // original "secret".
                Get<TextBox>(dialog, "edtLogonAccountPass").Text = "changed";
                Choose(dialog, "tabLogon");
                Choose(dialog, "tabLogon1");
                accounts.SelectedNode = accounts.Nodes[0];
                show.PerformClick();
                Assert.Equal("changed", Get<TextBox>(dialog, "edtLogonAccountPass").Text);
            }
        }

        [Fact]
        public void ClosingAfterSwitchingThePlugInAsksToRestart()
        {
            // There is no using block, because Close is the call under test. The restart question
            // it raises runs a modal loop on this thread, and the 200 ms timer ticks inside that
            // loop.
            Form dialog = Open("page=8");
            Get<Button>(dialog, "tbSharedDrivePlugInActive").PerformClick();
            string question = null;
            Timer t = new Timer { Interval = 200 };
            // Any open form other than the dialog is taken to be the question: its caption is
            // recorded and the form is closed, which lets dialog.Close return.
            t.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList().ForEach(f => { question = f.Text; f.Close(); });
            t.Start();
            dialog.Close();
            t.Dispose();
            // The expected caption is the program name text, the same caption LSAPI.AskQuestion
            // gives its message boxes.
            Assert.Equal("SELVONOR", question);
        }

        [Fact]
        public void ApplicationCheckboxSetsTheActiveFlag()
        {
            using (Form dialog = Open("sso=bob:Mail"))
            {
                Choose(dialog, "tabSSO3");
                ListViewItem item = Get<ListView>(dialog, "lvSSOApplications").Items[0];
                // The item's Tag is a TSSOItem whose pointer leads to the unmanaged INI record, so
                // the flag is read straight from memory. Unchecking is expected to set dwActive to
                // 1, and checking to set it back to 0.
                TLSSingleSignOnINI* pINI = ((TSSOItem)item.Tag).pLSSingleSignOnINI;
                item.Checked = false;
                Assert.Equal(1u, pINI->dwActive);
                item.Checked = true;
                Assert.Equal(0u, pINI->dwActive);
            }
        }

        [Fact]
        public void NewSSOUserThenRemoveLeavesTheList()
        {
            using (Form dialog = Open("sso=bob:Mail"))
            {
                Choose(dialog, "tabSSO2");
                TreeView users = Get<TreeView>(dialog, "tvSSOAccounts");
                // A new user adds a second root node. Removing it while it is selected must leave
                // only bob with his Mail application.
                FormTest.Call(dialog, "tbSSONewUser_Click", null, null);
                Assert.Equal(2, users.Nodes.Count);
                users.SelectedNode = users.Nodes[1];
                FormTest.Call(dialog, "tbSSORmvUser_Click", null, null);
                Assert.Single(users.Nodes);
                Assert.Equal("bob", users.Nodes[0].Text);
                Assert.Equal("Mail", users.Nodes[0].Nodes[0].Text);
                // Del on an application removes it
                users.SelectedNode = users.Nodes[0].Nodes[0];
                // SendKey follows the ActiveControl chain, so the tree has to hold the focus
                // before Delete reaches it.
                users.Focus();
                FormTest.SendKey(dialog, Keys.Delete);
                Assert.Empty(users.Nodes[0].Nodes);
            }
        }

        [Fact]
        public void NameBoxRenamesTheChosenApplicationOnly()
        {
            using (Form dialog = Open("sso=bob:Mail", "sso=bob:Web"))
            {
                Choose(dialog, "tabSSO3");
                ListView apps = Get<ListView>(dialog, "lvSSOApplications");
                TextBox name = Get<TextBox>(dialog, "edtSSOApplication");
                apps.Items[0].Selected = true;
                // The name box is edited while it has the focus, and the focus then moves back to
                // the list. Selecting the second item must reload the box with "Web" and must not
                // carry "Mail2" over.
                name.Focus();
                name.Text = "Mail2";
                apps.Focus();
                apps.Items[1].Selected = true;
                Assert.Equal("Web", name.Text);
                // Focusing in and out without typing must not rename Web; the page round trip then
                // shows what was saved.
                name.Focus();
                apps.Focus();
                Choose(dialog, "tabSSO2");
                Choose(dialog, "tabSSO3");
                Assert.Equal(new[] { "Mail2", "Web" }, apps.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }
    }
}
