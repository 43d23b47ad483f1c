/*
 * Window with a rich text box, which other code fills through the internal richTextBox1 field, and
 * a button that closes the window.
 */
using System;
using System.Windows.Forms;

namespace oclc_helper
{
    public partial class frmDebugWindow : Form
    {
        public frmDebugWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
