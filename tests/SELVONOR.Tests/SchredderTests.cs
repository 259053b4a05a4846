/*
 * Opens the wipe dialog through Program.CreateDialog with an "option=" argument followed by file
 * paths. The tests check which page the startup code shows, how the list views react to keys and
 * checks, and what reaches the core. Start shows the dialog and pumps messages until tabWipe holds
 * a page, because the startup step runs from the Shown event. Select changes pages by choosing the
 * tvFunc tree node whose Tag is the wanted TabPage.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SELVONOR.Tests.FormTest;

namespace SELVONOR.Tests
{
    public unsafe class SchredderTests
    {
        // started as the program starts it; shown, so that Shown runs DoStartUp
        static GUIDlgSchredder Start(uint option, params string[] files)
        {
            // The option is passed first, ahead of the files, as one "option=N" argument.
            GUIDlgSchredder d = (GUIDlgSchredder)Program.CreateDialog("schredder", files.Prepend("option=" + option).ToArray());
            d.Show();
            // Pumps at most 200 times; if no page appears, the loop does not hang, and Page later
            // fails in Single instead.
            for (int i = 0; i < 200 && Get<TabControl>(d, "tabWipe").TabPages.Count == 0; i++)
                Application.DoEvents();
            return d;
        }

        /// <summary>
        /// The tests expect exactly one page in tabWipe; Single fails if there are none or several.
        /// </summary>
        static TabPage Page(Form d) => Get<TabControl>(d, "tabWipe").TabPages.Cast<TabPage>().Single();

        /// <summary>
        /// Searches the tree depth-first for the node tagged with the page; a subtree without it
        /// yields null, and FirstOrDefault skips those results.
        /// </summary>
        static TreeNode Node(TreeNodeCollection nodes, object page) =>
            nodes.Cast<TreeNode>().Select(n => n.Tag == page ? n : Node(n.Nodes, page)).FirstOrDefault(n => n != null);

        static void Select(Form d, string page) =>
            Get<TreeView>(d, "tvFunc").SelectedNode = Node(Get<TreeView>(d, "tvFunc").Nodes, Get<TabPage>(d, page));

        /// <summary>
        /// Returns the item texts in list order.
        /// </summary>
        static string[] Items(Form d, string lv) => Get<ListView>(d, lv).Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        [Fact]
        public void HandedInFilesAreListedDelRemovesOneEscCloses()
        {
            // Option 1 with two files shows the file page, listing both paths in the order given.
            using (GUIDlgSchredder d = Start(1, "/tmp/a.txt", "/tmp/b.txt"))
            {
                Assert.Same(Get<TabPage>(d, "tsWipeFiles"), Page(d));
                Assert.Equal(new[] { "/tmp/a.txt", "/tmp/b.txt" }, Items(d, "lvWipeFiles"));

                ListView lv = Get<ListView>(d, "lvWipeFiles");
                lv.Items[0].Selected = true;
                // Delete removes the selected item from the view and from the native list
                // m_pWipeFileList, which leaves a count of 1.
                Call(d, "lvWipeFiles_KeyDown", lv, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { "/tmp/b.txt" }, Items(d, "lvWipeFiles"));
                Assert.Equal(1u, LSAPI.LSList_Count((Native.TLSList*)d.m_pWipeFileList));

                // Escape in the list hides the dialog.
                Call(d, "lvWipeFiles_KeyDown", lv, new KeyEventArgs(Keys.Escape));
                Assert.False(d.Visible);
            }
        }

        [Fact]
        public void CheckedDuplicatesShowInTheStatusLine()
        {
            using (GUIDlgSchredder d = Start(0))
            {
                // Entries go straight into m_pDupeFileList, and m_bUpdateDupeList makes the page
                // refill its view when it is selected.
                foreach (string file in new[] { "/tmp/a.txt", "/tmp/b.txt" })
                    LSAPI.LSStringList_Add(d.m_pDupeFileList, LSAPI.Text(file));
                d.m_bUpdateDupeList = true;
                Select(d, "tsDupeFiles");
                // Checking the second of two items gives "1 of 2 files checked" in the status
                // label.
                Get<ListView>(d, "lvDupeFiles").Items[1].Checked = true;
                Assert.Equal("1 of 2 files checked", Get<Label>(d, "lblStatusInfo").Text);
            }
        }

        [Fact]
        public void Level3ShowsItsTextAndGoesToTheCore()
        {
            using (GUIDlgSchredder d = Start(1, "/tmp/a.txt"))
            {
                // Moving the track bar to 3 shows the level-3 text and also writes 3 to
                // g_dwSecureLevel.
                Get<TrackBar>(d, "tbWipeFilesRmvLevel").Value = 3;
                Assert.Equal(LSAPI.Str(LSAPI.XLS_TXT_SCHREDDERLEVEL3(null)), Get<Label>(d, "lblWipeFilesLevelInfo").Text);
                Assert.Equal(3u, LSAPI.g_dwSecureLevel);
            }
        }

        [Fact]
        public void Option2OpensTheInternetPage()
        {
            // Option 2 starts on the internet page.
            using (GUIDlgSchredder d = Start(2))
                Assert.Same(Get<TabPage>(d, "tsInternet"), Page(d));
        }

        [Fact]
        public void UncheckedTempFolderStaysUncheckedAfterLeavingThePage()
        {
            using (GUIDlgSchredder d = Start(0))
            {
                Select(d, "tsTempDirs");
                ListView lv = Get<ListView>(d, "lvTempDirs");
                // The entry is found again by its text rather than by index, so the check still
                // holds if selecting the page again rebuilds the list.
                string dir = lv.Items[0].Text;
                lv.Items[0].Checked = false;
                Select(d, "tsOverview");
                Select(d, "tsTempDirs");
                Assert.False(lv.Items.Cast<ListViewItem>().Single(i => i.Text == dir).Checked);
                // The entry is checked again and the page is left once more.
                lv.Items[0].Checked = true;
                Select(d, "tsOverview");
            }
        }

        [Fact]
        public void RegisterOpensTheRegistrationAndTheWindowStaysUnregistered()
        {
            using (GUIDlgSchredder d = Start(0))
            {
                // Option 0 starts on the overview page with the tmrInsertUSB timer stopped.
                Assert.Same(Get<TabPage>(d, "tsOverview"), Page(d));
                Assert.False(Get<Timer>(d, "tmrInsertUSB").Enabled);

                bool bShown = false;
                // The click blocks while the registration dialog is open, so a timer ticking
                // inside that loop closes any open GUIDlgRegistry and records that one was shown.
                Timer t = new Timer { Interval = 200 };
                t.Tick += (s, e) => Application.OpenForms.OfType<GUIDlgRegistry>().ToList().ForEach(f => { bShown = true; f.Close(); });
                t.Start();
                Get<ToolStripButton>(d, "btnReg").PerformClick();
                t.Dispose();
                Assert.True(bShown);
                // Closing without registering leaves btnReg visible.
                Assert.True(Get<ToolStripButton>(d, "btnReg").Visible);
            }
        }
    }
}
