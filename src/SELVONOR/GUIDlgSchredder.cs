/*
 * Runs a Windows Forms dialog where the user picks a wiping function from the tvFunc tree and
 * works on the matching tab page. Each tree node carries its TabPage in Tag. BeforeSelect saves
 * the page being left through DoSaveTabToReg. AfterSelect clears tabWipe, inserts the new page and
 * loads it through DoReadTabFromReg. DoStartUp chooses the first node from m_dwOption and from
 * counts in native lists, and OnDropFiles merges dropped paths before the same save-then-reload
 * refresh. The field m_bGlobalAbort is shared: several methods set or clear it, and DoStartUp
 * returns false while it is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Runtime.ExceptionServices;
using System.Collections;
using System.Security;


namespace SELVONOR
{
    public partial class GUIDlgSchredder : Form
    {
        #region Interaction with the application itself

        /// <summary>
        /// OnMsgApp sees each window message first, and a message reaches the default Form handling
        /// only when OnMsgApp returns false. A message it claims is therefore never passed to
        /// base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if (!OnMsgApp(m)) {
                base.WndProc(ref m);
            }
        }

        #endregion

        /// <summary>
        /// Runs the designer's InitializeComponent and turns any exception into a false result
        /// instead of letting it escape. On .NET Framework the attribute lets the bare catch also
        /// receive corrupted-state exceptions such as access violations. On false, the controls may
        /// be only partly created, so the caller has to check the result before using the form.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public bool LSInitializeComponent() {
            bool           bReturn = true;

            try {
                InitializeComponent();
            }
            catch {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Returns the entry at Index from a native list, cast to a wipe-item pointer. It returns
        /// null when the list pointer is null or when Index is not below Count. Nothing checks for
        /// a lower bound, so Index must be zero or more.
        /// </summary>
        protected unsafe Native.PAPMWipeItem* GetWipeItem(Native.TLSList* pList, int Index) {
            if (pList == null) {
                return (null);
            }

            if (Index < pList->Count) {
                return (Native.PAPMWipeItem*)pList->Items[Index];
            }

            return (null);
        }

        /// <summary>
        /// Walks the list view's selection and returns the first entry that is not null. It returns
        /// null when the view is null, has no items or has no selection. The loop exits through the
        /// return as soon as it meets a usable item.
        /// </summary>
        public ListViewItem GetFirstSelcted(ListView pLV) {
            IEnumerator  eSelcetedItems;
            ListViewItem pItem          = null;
            bool         bFound         = false;


            pItem = null;
            if ((pLV != null) && (pLV.Items.Count > 0) && (pLV.SelectedItems != null) && (pLV.SelectedItems.Count > 0)) {
                eSelcetedItems = pLV.SelectedItems.GetEnumerator();

                while ((eSelcetedItems.MoveNext()) && (bFound == false)) {
                    pItem = (ListViewItem)eSelcetedItems.Current;
                    if (pItem != null) {
                        return (pItem);
                    }
                }
            }
            return (null);
        }
        /// <summary>
        /// Finds the tree node whose Tag is the given tab page and reports the result through
        /// pbExist, which may be null because every write through it is guarded. The flag is
        /// cleared before anything else, so a skipped or failed search leaves it false. The search
        /// is delegated only when both arguments are non-null, because CallFindRecursive reads
        /// treeView.Nodes without a null check of its own.
        /// </summary>
        public unsafe TreeNode DoFindNode(TreeView ptvFunc, TabPage pFindThisTab, bool* pbExist) {
            bool      bProceed      = true;
            TreeNode  pTreeNodeFound= null;

            pTreeNodeFound = null;

            if ((ptvFunc != null) && (pFindThisTab != null)) {
                bProceed = true;
            }
            else {
                bProceed = false;
            }

            if (pbExist != null) {
                *pbExist = false;
            }
            if (bProceed) {
                pTreeNodeFound = CallFindRecursive(ptvFunc, pFindThisTab, pbExist);
            }

            return (pTreeNodeFound);
        }
        /// <summary>
        /// Searches depth-first in pre-order. It compares this node's Tag with pFindThisTab by
        /// reference, then searches each child subtree in order and returns the first hit. Example:
        /// in a tree Overview → [Files → [WipeFiles, DupeFiles]], a search for DupeFiles visits
        /// Overview, Files, WipeFiles and then DupeFiles. Only a match writes true to *pbExist.
        /// </summary>
        public unsafe TreeNode SetFindRecursive(TreeNode treeNode, TabPage pFindThisTab, bool* pbExist) {
            TabPage               pTabPage       = null;
            TreeNode              pFoundTreeNode = null;
            TreeNode              pFoundNode     = null;
            bool                  bProceed       = false;
            IEnumerator           eNodes         = null;

            if ((treeNode != null) && (pFindThisTab != null)) {
                bProceed = true;
                // A null Tag passes through this direct cast. A Tag of any other type throws
                // InvalidCastException here and ends the search.
                pTabPage = (TabPage)treeNode.Tag;

                if ((pTabPage != null) && (pTabPage == pFindThisTab)) {
                    bProceed = true;
                }
                else {
                    bProceed = false;
                }

                if ((bProceed)) {
                    if (pbExist != null) {
                        *pbExist = true;
                    }
                    return (treeNode);
                }

                // look deeper
                //
                eNodes = treeNode.Nodes.GetEnumerator();
                // Each child subtree is searched recursively. The first non-null result returns at
                // once, so later siblings are never visited.
                while (eNodes.MoveNext()) {
                    pFoundNode = (TreeNode)eNodes.Current;
                    pFoundTreeNode = SetFindRecursive(pFoundNode, pFindThisTab, pbExist);
                    if (pFoundTreeNode != null) {
                        return (pFoundTreeNode);
                    }
                }
            }
            return (null);
        }
        /// <summary>
        /// Runs SetFindRecursive over the root nodes in order and returns the first match, which
        /// covers the whole tree. treeView must be non-null; DoFindNode checks this before it calls
        /// here.
        /// </summary>
        public unsafe TreeNode CallFindRecursive(TreeView treeView, TabPage pFindThisTab, bool* pbExist) {
            IEnumerator     eNodes          = null;
            TreeNode        pFoundNode      = null;
            TreeNode        pNode           = null;
            TreeNodeCollection  pNodesList  = null;

            pFoundNode = null;
            pNodesList = treeView.Nodes;

            eNodes = pNodesList.GetEnumerator();
            while (eNodes.MoveNext()) {
                pNode = (TreeNode)eNodes.Current;
                pFoundNode = SetFindRecursive(pNode, pFindThisTab, pbExist);
                if (pFoundNode != null) {
                    return (pFoundNode);
                }
            }

            return (null);
        }

        /// <summary>
        /// Returns true when the view shows check boxes and at least one item is checked. The loop
        /// condition stops the scan at the first checked item. A null view, an empty view or a view
        /// without check boxes gives false, even if some items have Checked set.
        /// </summary>
        public bool IsOneChecked(ListView pListView) {
            int       iCounter     = 0;
            bool      bChecked     = false;

            if ((pListView != null) && (pListView.CheckBoxes == true) && (pListView.Items != null) && (pListView.Items.Count > 0)) {
                for (iCounter = 0; ((iCounter < pListView.Items.Count) && (bChecked == false)); iCounter++) {
                    if (pListView.Items != null) {
                        if ((pListView.Items[iCounter] != null) && (pListView.Items[iCounter].Checked == true)) {
                            bChecked = true;
                        }
                    }
                }
            }

            return (bChecked);
        }
        /// <summary>
        /// Prepares the dialog once it exists. It shows all tool strips, shows the first progress
        /// list, sizes the overview panels and selects a starting function node. Setting
        /// tvFunc.SelectedNode raises tvFunc_AfterSelect, which puts that node's page into tabWipe
        /// and loads it. The result depends only on m_bGlobalAbort, which that page load may set.
        /// </summary>
        public unsafe bool DoStartUp() {
            TreeNode    pFunc;
            bool        bReturn = true;

            toolStripOverview.Visible       = true;
            toolStripWipeComplete.Visible   = true;
            toolStripWipeFiles.Visible      = true;
            toolStripDupeFiles.Visible      = true;
            toolStripWipeFreeSpace.Visible  = true;
            toolStripDestroyDrives.Visible  = true;
            toolStripScanDrives.Visible     = true;
            toolStripTempFiles.Visible      = true;
            toolStripTempDirs.Visible       = true;
            toolStripWipeInternet.Visible   = true;
            toolStripWipeBackground.Visible = true;
            toolStripWipeFreeBAT.Visible    = true;

            // set start ListView visible
            lvProgress1.Visible = true;
            // Only one of the two progress lists is visible at start, and the second stays hidden
            // until other code shows it.
            lvProgress2.Visible = false;

            // set panel sizes
            pnlOverviewComplete.Width   = this.Width - 336;
            // Every overview panel gets the form width minus a fixed 336 pixels. A form 1000
            // pixels wide therefore gives panels 664 pixels wide. The value is read once, here.
            pnlOverviewFiles.Width      = this.Width - 336;
            pnlOverviewDrives.Width     = this.Width - 336;
            pnlOverviewTemp.Width       = this.Width - 336;
            pnlOverviewInternet.Width   = this.Width - 336;
            pnlOverviewBackground.Width = this.Width - 336;

            // The node search runs only when the tree has nodes. Otherwise nothing is selected,
            // and the method goes straight to the abort check.
            if ((tvFunc != null) && (tvFunc.Nodes.Count > 0)) {
                pFunc = null;

                // m_dwOption chooses the start page. Options 1 and 4 prefer the duplicate-file
                // page when m_pDupeFileList has entries, and otherwise the wipe-file page when
                // m_pWipeFileList has entries. Only option 4 falls back further to the overview.
                // Options 5 and 16 share the temp page. Options 7 and 19 pick free-space wiping,
                // and option 9 picks drive destruction, but only when drives are given. Example:
                // option 4 with both lists empty selects tsOverview.
                switch (m_dwOption) {
                case 1: {
                        // Both native list pointers are dereferenced without a null check, so they
                        // must be allocated before DoStartUp runs.
                        if (m_pDupeFileList->Count > 0) {
                            pFunc = DoFindNode(tvFunc, tsDupeFiles, null);
                            if (pFunc != null) {
                                tvFunc.SelectedNode = pFunc;
                                pFunc.EnsureVisible();
                            }
                        }
                        else
                        if (m_pWipeFileList->Count > 0) {
                            pFunc = DoFindNode(tvFunc, tsWipeFiles, null);
                            if (pFunc != null) {
                                tvFunc.SelectedNode = pFunc;
                                pFunc.EnsureVisible();
                            }
                        }
                    }
                    break;
                case 2: {
                        pFunc = DoFindNode(tvFunc, tsInternet, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 3: {
                        pFunc = DoFindNode(tvFunc, tsWipeDrives, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 4: {
                        if (m_pDupeFileList->Count > 0) {
                            pFunc = DoFindNode(tvFunc, tsDupeFiles, null);
                            if (pFunc != null) {
                                tvFunc.SelectedNode = pFunc;
                                pFunc.EnsureVisible();
                            }
                        }
                        else
                        if (m_pWipeFileList->Count > 0) {
                            pFunc = DoFindNode(tvFunc, tsWipeFiles, null);
                            if (pFunc != null) {
                                tvFunc.SelectedNode = pFunc;
                                pFunc.EnsureVisible();
                            }
                        }
                        else {
                            pFunc = DoFindNode(tvFunc, tsOverview, null);
                            if (pFunc != null) {
                                tvFunc.SelectedNode = pFunc;
                                pFunc.EnsureVisible();
                            }
                        }
                    }
                    break;
                case 5:
                case 16: {
                        pFunc = DoFindNode(tvFunc, tsWipeTemp, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 7: {
                        // pFunc was set to null before the switch, so this test passes, and only
                        // the drive check below decides the outcome.
                        if (pFunc == null) {
                            // A null m_pDrives, or one whose first element is zero, means no
                            // drives were given. In that case this option selects nothing and
                            // leaves the choice to the fallback after the switch.
                            if ((m_pDrives != null) && (*m_pDrives != 0)) {
                                pFunc = DoFindNode(tvFunc, tsWipeFreeSpace, null);
                                if (pFunc != null) {
                                    tvFunc.SelectedNode = pFunc;
                                    pFunc.EnsureVisible();
                                }
                            }
                        }
                    }
                    break;
                case 9: {
                        if (pFunc == null) {
                            if ((m_pDrives != null) && (*m_pDrives != 0)) {
                                pFunc = DoFindNode(tvFunc, tsDestroyDrive, null);
                                if (pFunc != null) {
                                    tvFunc.SelectedNode = pFunc;
                                    pFunc.EnsureVisible();
                                }
                            }
                        }
                    }
                    break;
                case 11: {
                        pFunc = DoFindNode(tvFunc, tsWipeBackground, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 12: {
                        pFunc = DoFindNode(tvFunc, tsDupeFiles, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 17: {
                        pFunc = DoFindNode(tvFunc, tsComplete, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 18: {
                        pFunc = DoFindNode(tvFunc, tsFreeBAT, null);
                        if (pFunc != null) {
                            tvFunc.SelectedNode = pFunc;
                            pFunc.EnsureVisible();
                        }
                    }
                    break;
                case 19: {
                        pFunc = null;
                        if ((m_pDrives != null) && (*m_pDrives != 0)) {
                            pFunc = DoFindNode(tvFunc, tsWipeFreeSpace, null);
                            if (pFunc != null) {
                                tvFunc.SelectedNode = pFunc;
                                pFunc.EnsureVisible();
                            }
                        }
                    }
                    break;
                default: {
                    }
                    break;
                }

                // This fallback covers an unknown option, empty lists, missing drives, or a page
                // whose node is not in the tree. In each of these cases the first root node is
                // selected, so the tree never starts without a selection.
                if ((tvFunc.SelectedNode == null) && (tvFunc.Nodes.Count > 0)) {
                    tvFunc.SelectedNode = tvFunc.Nodes[0];
                }
            }

            if ((bReturn == true) && (m_bGlobalAbort == false)) {
                return (true);
            }
            return (false);
        }
        /// <summary>
        /// Merges dropped paths into m_pDropFileList, skipping any that are already present, and
        /// then refreshes the current page through btnUpdate_Click. m_bGlobalAbort is set when
        /// there is no target list, or when the target is still empty after the merge; otherwise it
        /// is cleared. The method returns true on every path, so the flag, not the return value,
        /// tells whether a refresh ran.
        /// </summary>
        public unsafe bool OnDropFiles(TLSStringList* pLSDropFiles) {
            uint    dwCounter;
            bool    bReturn = true;

            // there is nothing to do ...
            if (m_pDropFileList != null) {
                m_bGlobalAbort = false;
            }
            else {
                m_bGlobalAbort = true;
            }
            if ((bReturn == true) && (m_bGlobalAbort == false)) {
                // The count is read from the native list on every pass. Example: dropping "a",
                // "b", "a" onto a list that already holds "b" adds "a" once. The second "a"
                // already exists by then and is skipped.
                for (dwCounter = 0; (dwCounter < LSAPI.LSList_Count((Native.TLSList*)pLSDropFiles)); dwCounter++) {
                    if (LSAPI.LSStringList_Exists(m_pDropFileList, LSAPI.LSStringList_Get(pLSDropFiles, dwCounter)) == false) {
                        LSAPI.LSStringList_Add(m_pDropFileList, LSAPI.LSStringList_Get(pLSDropFiles, dwCounter));
                    }
                }
                // This checks the target list, not the dropped list. Dropping only duplicates onto
                // a list that already has entries still leads to a refresh.
                if (LSAPI.LSList_Count((Native.TLSList*)m_pDropFileList) > 0) {
                    m_bGlobalAbort = false;
                }
                else {
                    m_bGlobalAbort = true;
                }
            }
            if ((bReturn == true) && (m_bGlobalAbort == false)) {
                // btnUpdate_Click flags the wipe or dupe list for rebuilding when that list is the
                // drop target, then saves and reloads the selected page.
                btnUpdate_Click(null, null);
            }
            return (bReturn);
        }

        /// <summary>
        /// Sets toolbar button visibility from registration and admin state, then sends the page to
        /// its loader; several pages share one loader. Before loading, the current tree node is
        /// stored in m_pLastFuncNode unless the page is tsProgress. m_bGlobalAbort is cleared at
        /// the start and set again on failure. With bIntern true the enabled state of the controls
        /// is left alone, for callers that have already disabled them.
        /// </summary>
        public unsafe bool DoReadTabFromReg(TabPage pTabPage, bool bIntern) {
            bool      bReturn        = true;

            if (LSAPI.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false) {
                btnReg.Visible = true;
            }
            else {
                btnReg.Visible = false;
            }

            tbbtnHelp.Visible = true;

            // Run-as-admin is offered only when the process lacks admin access and LSCanRunAsAdmin
            // reports that elevation is possible.
            if ((m_bRegAccessAdm == false) && (LSAPI.LSCanRunAsAdmin(m_pLSOwner) == true)) {
                tbbtnRunAsAdmin.Visible = true;
            }
            else {
                tbbtnRunAsAdmin.Visible = false;
            }

            if (LSAPI.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false) {
                btnReg.Visible = true;
            }
            else {
                btnReg.Visible = false;
            }

            if (m_pLSOwner != null) {
                // The update check is shown only outside eval mode and with admin access. A null
                // owner hides it as well.
                if ((m_pLSOwner->bEvaMode == (byte)Native.FALSE) && (m_bRegAccessAdm == true)) {
                    tbbtnChkUpdate.Visible = true;
                }
                else {
                    tbbtnChkUpdate.Visible = false;
                }
            }
            else {
                tbbtnChkUpdate.Visible = false;
            }
            // The separator follows the update button's visibility, so it disappears together with
            // that button.
            toolStripSeparator4.Visible = tbbtnChkUpdate.Visible;

            tbbtnAbout.Visible = true;
            tbbtnUpdate.Visible = true;

            m_bGlobalAbort = false;
            m_pGUIProp->bInitialized = (byte)Native.FALSE;

            if (pTabPage != null) {
                bReturn = true;
            }
            else {
                bReturn = false;
            }

            if ((tvFunc != null) && (pTabPage != tsProgress)) {
                m_pLastFuncNode = tvFunc.SelectedNode;
            }

            // The status buffer is reset to the ready text. strcpy writes into m_psbInfoWipeFile,
            // which must be large enough to hold that text.
            LSAPI.strcpy(m_psbInfoWipeFile, LSAPI.XLS_INFO_READY(m_pLSOwner));

            // show we are alive
            if (bIntern == false) {
                // Controls are disabled while the page loads. They are enabled again at the end
                // only when this call disabled them, which is when bIntern was false on entry.
                DoSetEnable(false, true);
            }

            if (bReturn == true) {
                // Pages are matched by reference. A page not listed here leaves bReturn true and
                // loads nothing.
                if (pTabPage == tsOverview) {
                    bReturn = DoReadTabOverview(pTabPage, false);
                }
                else if (pTabPage == tsComplete) {
                    bReturn = DoReadTabComplete(pTabPage, false);
                }
                else if (pTabPage == tsFiles) {
                    bReturn = DoReadTabFiles(pTabPage, false);
                }
                else if (pTabPage == tsWipeFiles) {
                    bReturn = DoReadTabFiles(pTabPage, false);
                }
                else if (pTabPage == tsDupeFiles) {
                    bReturn = DoReadTabFiles(pTabPage, false);
                }
                else if (pTabPage == tsWipeDrives) {
                    bReturn = DoReadTabWipeDrives(pTabPage, false);
                }
                else if (pTabPage == tsWipeFreeSpace) {
                    bReturn = DoReadTabWipeDrives(pTabPage, false);
                }
                else if (pTabPage == tsDestroyDrive) {
                    bReturn = DoReadTabWipeDrives(pTabPage, false);
                }
                else if (pTabPage == tsScanDrive) {
                    bReturn = DoReadTabWipeDrives(pTabPage, false);
                }
                else if (pTabPage == tsWipeTemp) {
                    bReturn = DoReadTabWipeTemp(pTabPage, false);
                }
                else if (pTabPage == tsTempFiles) {
                    bReturn = DoReadTabWipeTemp(pTabPage, false);
                }
                else if (pTabPage == tsTempDirs) {
                    bReturn = DoReadTabWipeTemp(pTabPage, false);
                }
                else if (pTabPage == tsInternet) {
                    bReturn = DoReadTabWipeInternet(pTabPage, false);
                }
                else if (pTabPage == tsWipeInternet) {
                    bReturn = DoReadTabWipeInternet(pTabPage, false);
                }
                else if (pTabPage == tsWipeBackground) {
                    bReturn = DoReadTabWipeBackground(pTabPage, false);
                }
                else if (pTabPage == tsFreeBAT) {
                    bReturn = DoReadTabFreeBAT(pTabPage, false);
                }
                else if (pTabPage == tsExecuteAsAdmin) {
                    // Setting bIntern skips the re-enable at the end of the method. The controls
                    // therefore stay disabled after DoSetEnable(false, true) while
                    // btnAdminCall_Click runs and after this method returns.
                    bIntern = true;
                    DoSetEnable(false, true);
                    btnAdminCall_Click(null, null);
                }
                else if (pTabPage == tsProgress) {
                    // The progress page only hides the wipe button; no loader runs for it.
                    btnWipe.Visible = false;
                }
            }

            if (bIntern == false) {
                DoSetEnable(true, true);
            }
            // A failed load sets the shared abort flag, so DoStartUp reports false afterwards.
            if (bReturn == false) {
                m_bGlobalAbort = true;
            }
            return (bReturn);
        }

        /// <summary>
        /// Handles leaving the overview page. It hides the wipe button and stops the USB and
        /// background timers, which tmrInsertUSB_Tick only restarts from its own tick. A null page
        /// returns false and changes nothing. The 4098-byte native buffer is allocated and freed
        /// within the call, on every path.
        /// </summary>
        public unsafe bool DoSaveTabOverview(TabPage pTabPage) {
            bool    bReturn;
            sbyte*  psbBuffer;


            bReturn = true;
            psbBuffer = (sbyte*)LSAPI.AllocMem(4098);
            if (pTabPage != null) {
                bReturn = true;
            }
            else {
                bReturn = false;
            }

            if (bReturn) {
                btnWipe.Visible = false;
                if (pTabPage == tsOverview) {
                    tmrInsertUSB.Enabled = false;
                    tmrWipeBackground.Enabled = false;
                }
            }

            if (psbBuffer != null) {
                LSAPI.FreeMem(psbBuffer);
            }
            psbBuffer = null;

            return (bReturn);
        }
        /// <summary>
        /// Handles leaving the temp pages. For tsTempDirs, each row's check state is written back
        /// through SaveTempDir, with the fifth argument true for checked rows and false otherwise.
        /// BeginUpdate and EndUpdate hold back redrawing of the list view while the loop runs. A
        /// null page returns false.
        /// </summary>
        public unsafe bool DoSaveTabWipeTemp(TabPage pTabPage) {
            int 			i;
            bool            bReturn;
            sbyte*          psbBuffer;


            bReturn = true;
            psbBuffer = (sbyte*)LSAPI.AllocMem(4098);
            if (pTabPage != null) {
                bReturn = true;
            }
            else {
                bReturn = false;
            }

            if (bReturn) {
                btnWipe.Visible = false;
                if (pTabPage == tsTempDirs) {
                    lvTempDirs.BeginUpdate();

                    for (i = 0; i < lvTempDirs.Items.Count; i++) {
                        if (lvTempDirs.Items[i].Checked == true) {
                            LSAPI.SaveTempDir(m_pGUIProp, lvTempDirs, lvTempDirs.Items[i], false, true, false);
                        }
                        else {
                            LSAPI.SaveTempDir(m_pGUIProp, lvTempDirs, lvTempDirs.Items[i], false, false, false);
                        }
                    }

                    lvTempDirs.EndUpdate();
                }
            }

            if (psbBuffer != null) {
                LSAPI.FreeMem(psbBuffer);
            }
            psbBuffer = null;

            return (bReturn);
        }

        /// <summary>
        /// Handles leaving the FreeBAT page. It only hides the wipe button, and a null page returns
        /// false. The buffer is freed before return.
        /// </summary>
        public unsafe bool DoSaveTabFreeBAT(TabPage pTabPage) {
            bool    bReturn;
            sbyte*  psbBuffer;


            bReturn = true;
            psbBuffer = (sbyte*)LSAPI.AllocMem(4098);
            if (pTabPage != null) {
                bReturn = true;
            }
            else {
                bReturn = false;
            }

            if (bReturn) {
                btnWipe.Visible = false;
            }

            if (psbBuffer != null) {
                LSAPI.FreeMem(psbBuffer);
            }
            psbBuffer = null;

            return (bReturn);
        }

        #region Button events

        private unsafe void btnAbout_Click(object sender, EventArgs e) {
            LSAPI.CSLib_ShowAboutBox(m_pLSOwner, 0, LSAPI.XLS_PROGRAM_NAME(m_pLSOwner, 0), false);
        }
        /// <summary>
        /// Marks the wipe or dupe list for rebuilding when m_pDropFileList is that same native
        /// list, compared by pointer. It then saves the selected page before reloading it, so
        /// current edits are written before the page is read back. A node whose Tag is null makes
        /// DoReadTabFromReg return false and set m_bGlobalAbort.
        /// </summary>
        private unsafe void btnUpdate_Click(object sender, EventArgs e) {
            if (m_pDropFileList == m_pWipeFileList) {
                m_bUpdateFileList = true;
            }
            if (m_pDropFileList == m_pDupeFileList) {
                m_bUpdateDupeList = true;
            }
            if ((tvFunc != null) && (tvFunc.SelectedNode != null)) {
                DoSaveTabToReg((TabPage)tvFunc.SelectedNode.Tag);
                DoReadTabFromReg((TabPage)tvFunc.SelectedNode.Tag, false);
            }
        }

        /// <summary>
        /// Opens the link text from XLS_TXT_FACEBOOKLINK through ShellExecute.
        /// </summary>
        private unsafe void btnFacebook_Click(object sender, EventArgs e) {
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_FACEBOOKLINK(m_pLSOwner), false);
        }

        /// <summary>
        /// Opens the link text from XLS_TXT_TWITTERLINK through ShellExecute.
        /// </summary>
        private unsafe void btnTwitter_Click(object sender, EventArgs e) {
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_TWITTERLINK(m_pLSOwner), false);
        }
        /// <summary>
        /// The help button is disabled for the whole ShowHelp call, so it cannot be pressed again
        /// until that call returns.
        /// </summary>
        private unsafe void btnHelp_Click(object sender, EventArgs e) {
            tbbtnHelp.Enabled = false;
            LSAPI.ShowHelp(m_pLSOwner, 0, 51, false);
            tbbtnHelp.Enabled = true;
        }
        /// <summary>
        /// After the registration dialog, the same visibility rules as in DoReadTabFromReg are
        /// applied again. The toolbar then matches any change in registration state at once.
        /// </summary>
        private unsafe void btnReg_Click(object sender, EventArgs e) {
            LSAPI.ShowRegistration(m_pLSOwner, 0, true);

            if (LSAPI.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false) {
                btnReg.Visible = true;
            }
            else {
                btnReg.Visible = false;
            }

            if ((m_bRegAccessAdm == false) && (LSAPI.LSCanRunAsAdmin(m_pLSOwner) == true)) {
                tbbtnRunAsAdmin.Visible = true;
            }
            else {
                tbbtnRunAsAdmin.Visible = false;
            }

            if (LSAPI.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == false) {
                btnReg.Visible = true;
            }
            else {
                btnReg.Visible = false;
            }

            if (m_pLSOwner != null) {
                if ((m_pLSOwner->bEvaMode == (byte)Native.FALSE) && (m_bRegAccessAdm == true)) {
                    tbbtnChkUpdate.Visible = true;
                }
                else {
                    tbbtnChkUpdate.Visible = false;
                }
            }
            else {
                tbbtnChkUpdate.Visible = false;
            }
            toolStripSeparator4.Visible = tbbtnChkUpdate.Visible;

            tbbtnAbout.Visible = true;
            tbbtnUpdate.Visible = true;
        }

        private unsafe void btnSupport_Click(object sender, EventArgs e) {
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_MAIL_Support(m_pLSOwner, 0), false);
        }

        private unsafe void btnShop_Click(object sender, EventArgs e) {
            LSAPI.ShellExecute(m_pLSOwner, LSAPI.XLS_TXT_REGISTRATIONSPAGE(m_pLSOwner, 0), false);
        }

        /// <summary>
        /// Close is disabled while Form.Close runs and enabled again afterwards, so the button
        /// works again if a FormClosing handler cancels the close.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e) {
            btnClose.Enabled = false;
            this.Close();
            btnClose.Enabled = true;
        }

        #endregion Button events

        #region Main menu events

        /// <summary>
        /// Shows only the selected node's page: tabWipe is emptied, then the node's TabPage is
        /// added and loaded. A node without a Tag leaves tabWipe empty.
        /// </summary>
        private void tvFunc_AfterSelect(object sender, TreeViewEventArgs e) {
            tabWipe.TabPages.Clear();

            if ((e != null) && (e.Node != null) && (e.Node.Tag != null)) {
                tabWipe.TabPages.Add((TabPage)(e.Node.Tag));
                DoReadTabFromReg((TabPage)e.Node.Tag, false);
            }
        }

        /// <summary>
        /// Saves the page that is about to be left. Together with AfterSelect this gives the
        /// save-then-load order each time the selection changes.
        /// </summary>
        private void tvFunc_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            if ((tvFunc != null) && (tvFunc.SelectedNode != null) && (tvFunc.SelectedNode.Tag != null)) {
                DoSaveTabToReg((TabPage)tvFunc.SelectedNode.Tag);
            }
        }

        /// <summary>
        /// The install button stays disabled after the call. It is enabled again only by
        /// tmrInsertUSB_Tick, and only when the plug-in is still not installed. On a successful
        /// install the overview is reloaded.
        /// </summary>
        private unsafe void tbUSBInstall_Click(object sender, EventArgs e) {
            tbUSBInstall.Enabled = false;
            if (LSAPI.InstallUSBPlugIn(m_pGUIProp, true) == true) {
                DoReadTabOverview(tsOverview, false);
            }
        }

        /// <summary>
        /// Stops the timer while it works. Outside eval mode the install button is enabled only
        /// when a USB device is inserted, registration is valid and the plug-in is not installed,
        /// and then the timer restarts. In eval mode the timer stays off after one tick.
        /// m_pLSUserConfig is dereferenced without a null check.
        /// </summary>
        private unsafe void tmrInsertUSB_Tick(object sender, EventArgs e) {
            bool        bEvaMode    = false;

            if (m_pLSOwner != null) {
                bEvaMode = (m_pLSOwner->bEvaMode != (byte)Native.FALSE);
            }

            tmrInsertUSB.Enabled = false;
            if (bEvaMode == false) {
                if ((bEvaMode == false) && (LSAPI.IsUSBInserted(m_pLSOwner) == true) && (LSAPI.XLS_IsRegOK(m_pLSOwner, m_pProductID, true) == true) && (m_pLSUserConfig->bUSBPluginInstalled == (byte)Native.FALSE)) {
                    tbUSBInstall.Enabled = true;
                }
                else {
                    tbUSBInstall.Enabled = false;
                }
            }
            if (bEvaMode == false) {
                tmrInsertUSB.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the extended settings dialog with the arguments shown. A true result reloads the
        /// overview page so that it reflects the new settings.
        /// </summary>
        private unsafe void tbExtendedSettings_Click(object sender, EventArgs e) {
            tbExtendedSettings.Enabled = false;
            if (LSAPI.ShowExtendedSettings(m_pLSOwner, 0, 4481, 4096, 0, false, true) == true) {
                DoReadTabOverview(tsOverview, false);
            }
            tbExtendedSettings.Enabled = true;
        }
        #endregion Main menu events

        #region Wipe files

        /// <summary>
        /// The second argument of DoAddFileToList is false here, for adding files, and true in
        /// tbAddWipeDir_Click, for adding a directory.
        /// </summary>
        private void tbAddWipeFile_Click(object sender, EventArgs e) {
            DoAddFileToList(lvWipeFiles, false);
        }

        private void tbAddWipeDir_Click(object sender, EventArgs e) {
            DoAddFileToList(lvWipeFiles, true);
        }

        private void tbRemoveWipeFile_Click(object sender, EventArgs e) {
            DoRemoveFileFromList(lvWipeFiles);
        }

        private unsafe void tbOpenWipeFile_Click(object sender, EventArgs e) {
            DoOpenFile(lvWipeFiles, 0);
        }

        /// <summary>
        /// Disables all controls, pauses through LSAPI.Sleep(250), and then lets DoClearRecycle
        /// fill the wipe, work and remove lists from the recycle bin and update lvWipeFiles. The
        /// controls are enabled again once it returns.
        /// </summary>
        private unsafe void tbWindowsTrash_Click(object sender, EventArgs e) {
            tbWindowsTrash.Enabled = false;

            DoSetEnable(false, true);
            LSAPI.Sleep(250);
            DoClearRecycle(lvWipeFiles, m_pWipeFileList, m_pWorkFileList, m_pRemoveFileList);
            DoSetEnable(true, true);

            tbWindowsTrash.Enabled = true;
        }

        /// <summary>
        /// The track bar value becomes m_dwSecureLevel. It is copied into m_pWipeInfoEnv when that
        /// pointer is set, and passed to LSAPI.SetSecureLevel. The label shows the text for levels
        /// 0 to 5, and any other value shows the level 0 text while the stored level keeps the real
        /// value. Example: a value of 7 stores 7 but displays level 0 text.
        /// </summary>
        private unsafe void tbRmvLevel_ValueChanged(object sender, EventArgs e) {
            string        infoStr = null;

            infoStr = null;

            m_dwSecureLevel = (uint)tbWipeFilesRmvLevel.Value;
            if (m_pWipeInfoEnv != null) {
                m_pWipeInfoEnv->SecureLevel = (int)m_dwSecureLevel;
            }

            LSAPI.SetSecureLevel(m_pLSOwner, m_dwSecureLevel);

            switch (m_dwSecureLevel) {
            case 0: {
                    // new string(sbyte*) copies the native null-terminated text into a managed
                    // string before it is shown in the label.
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL0(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            case 1: {
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL1(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            case 2: {
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL2(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            case 3: {
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL3(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            case 4: {
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL4(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            case 5: {
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL5(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            default: {
                    infoStr = new string(LSAPI.XLS_TXT_SCHREDDERLEVEL0(m_pLSOwner));
                    lblWipeFilesLevelInfo.Text = infoStr;
                    infoStr = null;
                }
                break;
            }
        }

        /// <summary>
        /// The hover handlers for the progress buttons switch the whole form's cursor to a hand,
        /// and the matching leave handlers restore the default cursor.
        /// </summary>
        private void btnCancelProgress_MouseHover(object sender, EventArgs e) {
            this.Cursor = Cursors.Hand;
        }

        private void btnCancelProgress_MouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }

        private void btnPauseProgress_MouseHover(object sender, EventArgs e) {
            this.Cursor = Cursors.Hand;
        }

        private void btnPauseProgress_MouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }

        private void btnStartProgress_MouseHover(object sender, EventArgs e) {
            this.Cursor = Cursors.Hand;
        }

        private void btnStartProgress_MouseLeave(object sender, EventArgs e) {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Open needs exactly one selected file, while remove works on one or more. Example: two
        /// selected rows enable remove and disable open.
        /// </summary>
        private void lvWipeFiles_SelectedIndexChanged(object sender, EventArgs e) {
            if ((lvWipeFiles.SelectedItems != null) && (lvWipeFiles.SelectedItems.Count == 1)) {
                tbOpenWipeFile.Enabled = true;
            }
            else {
                tbOpenWipeFile.Enabled = false;
            }
            if ((lvWipeFiles.SelectedItems != null) && (lvWipeFiles.SelectedItems.Count >= 1)) {
                tbRemoveWipeFile.Enabled = true;
            }
            else {
                tbRemoveWipeFile.Enabled = false;
            }
        }

        private unsafe void lvWipeFiles_DoubleClick(object sender, EventArgs e) {
            DoOpenFile(lvWipeFiles, 0);
        }

        /// <summary>
        /// Keyboard shortcuts: Enter opens, Escape closes, Delete removes and F5 refreshes, each
        /// only when the matching button is enabled. Every recognised key is marked handled, even
        /// when its action is skipped.
        /// </summary>
        private void lvWipeFiles_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                lvWipeFiles_DoubleClick(sender, null);
                e.Handled = true;
            }
            else
            if (e.KeyCode == Keys.Escape) {
                if (btnClose.Enabled == true) {
                    btnClose_Click(sender, null);
                }
                e.Handled = true;
            }
            else
            if (e.KeyCode == Keys.Delete) {
                if (tbRemoveWipeFile.Enabled == true) {
                    tbRemoveWipeFile_Click(sender, null);
                }
                e.Handled = true;
            }
            else
            if (e.KeyCode == Keys.F5) {
                if (tbbtnUpdate.Enabled == true) {
                    btnUpdate_Click(sender, null);
                }
                e.Handled = true;
            }
        }

        #endregion Wipe files

        #region tabWipeDupeFiles

        private void tbAddDupeFile_Click(object sender, EventArgs e) {
            DoAddFileToList(lvDupeFiles, false);
        }

        private void tbAddDupeDir_Click(object sender, EventArgs e) {
            DoAddFileToList(lvDupeFiles, true);
        }

        private unsafe void tbOpenDupeFile_Click(object sender, EventArgs e) {
            DoOpenFile(lvDupeFiles, 0);
        }


        private unsafe void lvDupeFiles_DoubleClick(object sender, EventArgs e) {
            DoOpenFile(lvDupeFiles, 0);
        }

        /// <summary>
        /// Uses the same shortcuts as the wipe list, except that Delete is marked handled but
        /// removes nothing from the duplicate list.
        /// </summary>
        private void lvDupeFiles_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Enter) {
                lvDupeFiles_DoubleClick(sender, null);
                e.Handled = true;
            }
            else
            if (e.KeyCode == Keys.Escape) {
                if (btnClose.Enabled == true) {
                    btnClose_Click(sender, null);
                }
                e.Handled = true;
            }
            else
            if (e.KeyCode == Keys.Delete) {
                e.Handled = true;
            }
            else
            if (e.KeyCode == Keys.F5) {
                if (tbbtnUpdate.Enabled == true) {
                    btnUpdate_Click(sender, null);
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Opening a duplicate file needs exactly one selected row.
        /// </summary>
        private void lvDupeFiles_SelectedIndexChanged(object sender, EventArgs e) {
            if ((lvDupeFiles.SelectedItems != null) && (lvDupeFiles.SelectedItems.Count == 1)) {
                tbOpenDupeFile.Enabled = true;
            }
            else {
                tbOpenDupeFile.Enabled = false;
            }
        }

        /// <summary>
        /// Each change to a check box makes GetCheckedInfo write a summary of the checked
        /// duplicates into m_psbInfoWipeFile. That text is then copied to the status label. The
        /// handler runs once per changed item, so checking many items recomputes the summary each
        /// time.
        /// </summary>
        private unsafe void lvDupeFiles_ItemChecked(object sender, ItemCheckedEventArgs e) {
            string        infoStr = null;

            LSAPI.GetCheckedInfo(m_pGUIProp, lvDupeFiles, true, m_FIDDupeList, m_psbInfoWipeFile, m_bReadOnlyDupeList);

            infoStr = new string(m_psbInfoWipeFile);
            lblStatusInfo.Text = infoStr;

            infoStr = null;
        }
        #endregion tabWipeDupeFiles
    }
}
