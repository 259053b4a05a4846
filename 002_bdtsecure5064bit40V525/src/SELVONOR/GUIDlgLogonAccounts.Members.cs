using System;
using System.Windows.Forms;

namespace SELVONOR
{
    public delegate bool TNETOnNewAccount(object pUserData);
    public delegate bool TNETOnRmvAccount(object pUserData, int iIndex);
    public delegate bool TNETIsCardInsert(object pUserData);

    public unsafe class TAPPItem
    {
        public bool bValid;
        public int iIndex;
        public TLSPostLogon* pLSPostLogon;
    }

    public partial class GUIDlgLogonAccounts
    {
        // WIP (issue 6)
        public bool DoStartUp() => true;
        public bool DoListAccounts() => true;
        public unsafe TreeNode SetFindRecursive(TreeNode treeNode, TreeNode pFindThisNode, int iThisIndex, bool* pbExist) => null;
        public bool OnNewAccount() => true;
        public bool OnRmvAccount() => true;
        public bool IsCardInsert() => true;
        private void tmrTimeOut_Tick(object sender, EventArgs e) { }
        private void btnMaximize_Click(object sender, EventArgs e) { }
        private void GUIDlgLogonAccounts_Activated(object sender, EventArgs e) { }
        private void GUIDlgLogonAccounts_FormClosing(object sender, FormClosingEventArgs e) { }
    }
}
