/*
 * Startup registers legacy code-page encodings, then opens the main window non-modally and returns
 * to its caller.
 */
using System.Buffers;
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using Interfaces;
[assembly: System.Reflection.AssemblyTitle("Internet Archive => HathiTrust Packager")]

namespace ia2hathitrust
{
    public class Connection
    {
        public static string CONFIG_PATH { get; set; }

        public static void Startup(Interfaces.IHost objEditor) 
        {
            // Without this provider, Encoding.GetEncoding cannot resolve Windows code pages on
            // .NET Core and later.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            var frm = new frmMain();
            // Show is non-modal, so Startup returns while the form stays open.
            frm.Show();
        }
    }
}
