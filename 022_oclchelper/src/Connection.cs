/*
 * Entry point the host editor calls to launch the plug-in. Startup registers the code-page
 * encoding provider, stores the host in variables.objEditor for later use, and opens the query
 * form. With no host, it shows an error and opens nothing.
 */
using System.Text;
using System.Windows.Forms;
using System.Data.Odbc;
[assembly: System.Reflection.AssemblyTitle("OCLC Connexion Bib File Reader")]

namespace oclc_helper
{
    public class Connection
    {
        public static string CONFIG_PATH { get; set; }

        public static void Startup(Interfaces.IHost objEditor)
        {
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            if (objEditor != null) { variables.objEditor = objEditor; }
            else
            {
                MessageBox.Show("This plug-in must be run from the MarcEditor Window.  Please open the MarcEditor, and run the plug-in again.", "MarcEdit", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            frmQuery frm = new frmQuery();
            frm.Show();
        }
    }
}
