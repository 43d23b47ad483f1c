/*
 * Registers extra text encodings and then opens the main window when the host calls Startup.
 */
using System.Text;
using System.Windows.Forms;
using System.Web;
using System.Net.Http;
using Interfaces;
[assembly: System.Reflection.AssemblyTitle("Homosaurus Vocabulary Processor")]

namespace homosaurus
{
    public class Connection
    {
        public static string CONFIG_PATH { get; set; }
        public static void Startup(IHost objEditor)
        {
            // Makes legacy code-page encodings available through Encoding.GetEncoding before the
            // form opens.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            new frmMain().Show();
        }

    }
}
