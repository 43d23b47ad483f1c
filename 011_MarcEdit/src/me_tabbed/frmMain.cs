using System.Windows.Forms;
namespace me_tabbed
{
    public class frmMain : Form
    {
        internal string con_008;
        internal string LDR;
        internal bool b_unimarc;
        public frmMain(bool b) { }
    }
}
