/*
 * Lists the caller's post-logon accounts under a root node named after the user, and passes
 * adding, removing and card checks to delegates the caller supplies. DoStartUp fills the tree and
 * starts the countdown and card timers. Each add or remove that reaches a delegate rebuilds the
 * whole list, so node tags are recreated from m_pLSPostLogon after every change. A countdown that
 * reaches zero calls DoCancel. Closing stops both timers and writes m_bGlobalAbort through
 * m_pbAbort when that pointer is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELVONOR
{
    // callbacks of the dialog's caller, each handed the caller's m_pNetUserData
    public delegate bool TNETOnNewAccount(object pUserData);
    /// <summary>
    /// iIndex is the account's position in the caller's TLSPostLogon array, as kept in TAPPItem.
    /// </summary>
    public delegate bool TNETOnRmvAccount(object pUserData, int iIndex);
    public delegate bool TNETIsCardInsert(object pUserData);

    /// <summary>
    ///     Tag of an account node: the index of its TLSPostLogon in the caller's array
    /// </summary>
    public unsafe class TAPPItem
    {
        public bool bValid;
        public int iIndex;
        public TLSPostLogon* pLSPostLogon;
    }

    public partial class GUIDlgLogonAccounts
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoStartUp()
        {
            var ret = true;
            m_bOnStartUp = true;
            btnCreate.Enabled = !m_bWriteProtected;
            // Do List Accounts
            ret = DoListAccounts();
            // Time Out
            lTimer.Text = m_dwTimeOut.ToString();
            // Each timer runs only when it has work: the countdown when m_dwTimeOut is above zero,
            // and the card poll only when a card callback was given.
            lTimer.Visible = m_dwTimeOut > 0;
            tmrTimeOut.Enabled = m_dwTimeOut > 0;
            tmrCardInsert.Enabled = m_pNetIsCardInsert != null;
            tvLogon.Focus();
            m_bOnStartUp = false;
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool DoListAccounts()
        {
            TAPPItem appItem = null;
            DoClearAccounts();
            // The root shows the user name read from m_pUsrNam and has no tag, so it is never
            // taken for an account.
            m_pRootNode = tvLogon.Nodes.Add(new string(m_pUsrNam));
            for (var i = 0; i < m_dwLSPostLogon; i++)
            {
                appItem = new TAPPItem();
                appItem.bValid = true;
                appItem.iIndex = i;
                // Node i points at element i of the caller's array: i = 2 gives m_pLSPostLogon +
                // 2, and iIndex 2 is what OnRmvAccount passes back.
                appItem.pLSPostLogon = m_pLSPostLogon + i;
                m_pChild = m_pRootNode.Nodes.Add(new string(appItem.pLSPostLogon->aAccount));
                m_pChild.ImageIndex = 1;
                m_pChild.SelectedImageIndex = 1;
                m_pChild.Tag = appItem;
            }
            m_pRootNode.Expand();
            // nothing chosen yet
            tvLogon.SelectedNode = m_pRootNode;
            btnDelete.Enabled = false;
            btnOk.Enabled = false;
            return true;
        }

        /// <summary>
        ///     Walks the node and its children for pFindThisNode or, without it, the account of index iThisIndex
        /// </summary>
        public unsafe TreeNode SetFindRecursive(TreeNode treeNode, TreeNode pFindThisNode, int iThisIndex, bool* pbExist)
        {
            TreeNode ret_val = null;
            var appItem = treeNode?.Tag as TAPPItem;
            // A given pFindThisNode is matched by reference; otherwise only a valid TAPPItem tag
            // with iIndex equal to iThisIndex matches, so the root never does.
            if (pFindThisNode != null ? treeNode == pFindThisNode : appItem != null && appItem.bValid && appItem.iIndex == iThisIndex)
            {
                ret_val = treeNode;
            }
            else if (treeNode != null)
            {
                foreach (TreeNode tmpTravNode in treeNode.Nodes)
                {
                    // The search is depth-first and stops at the first hit; inner calls pass null,
                    // so only the outer call writes *pbExist.
                    ret_val = SetFindRecursive(tmpTravNode, pFindThisNode, iThisIndex, null);
                    if (ret_val != null) break;
                }
            }
            if (pbExist != null) *pbExist = ret_val != null;
            return ret_val;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OnNewAccount()
        {
            var ret = false;
            DoCancelOutTimer();
            // Write protection or a missing callback returns false; otherwise the list is rebuilt
            // even when the callback reports failure.
            if (!m_bWriteProtected && m_pNetOnNewAccount != null)
            {
                ret = m_pNetOnNewAccount(m_pNetUserData);
                DoListAccounts();
            }
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool OnRmvAccount()
        {
            TAPPItem appItem = null;
            var ret = false;
            DoCancelOutTimer();
            m_pSelNode = tvLogon.SelectedNode;
            // A null selection or the root is skipped; only account nodes carry the TAPPItem whose
            // index goes to the caller.
            if (!m_bWriteProtected && m_pNetOnRmvAccount != null && m_pSelNode != null && m_pSelNode != m_pRootNode)
            {
                appItem = (TAPPItem) m_pSelNode.Tag;
                if (appItem != null && appItem.bValid)
                {
                    ret = m_pNetOnRmvAccount(m_pNetUserData, appItem.iIndex);
                    DoListAccounts();
                }
            }
            return ret;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsCardInsert()
        {
            return m_pNetIsCardInsert == null || m_pNetIsCardInsert(m_pNetUserData);
        }

        private void tmrTimeOut_Tick(object sender, EventArgs e)
        {
            // The count never drops below zero; from 1, a tick shows 0, stops the timer and
            // cancels once.
            if (m_dwTimeOut > 0) m_dwTimeOut--;
            lTimer.Text = m_dwTimeOut.ToString();
            if (m_dwTimeOut == 0)
            {
                tmrTimeOut.Enabled = false;
                DoCancel();
            }
        }

        private void btnMaximize_Click(object sender, EventArgs e)
        {
            WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void GUIDlgLogonAccounts_Activated(object sender, EventArgs e)
        {
            // keys (Enter, ESC, Del) go to the account list
            tvLogon.Focus();
        }

        private unsafe void GUIDlgLogonAccounts_FormClosing(object sender, FormClosingEventArgs e)
        {
            tmrTimeOut.Enabled = false;
            tmrCardInsert.Enabled = false;
            if (m_pbAbort != null) *m_pbAbort = m_bGlobalAbort;
        }
    }
}
