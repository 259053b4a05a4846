namespace SELVONOR
{
    using System.Windows.Forms;

    public unsafe partial class GUIDlgSelfCert : Form
    {
    }
}
