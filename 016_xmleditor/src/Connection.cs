using System.Text;
[assembly: System.Reflection.AssemblyTitle("XML Editor")]

namespace xmleditor
{
    public class Connection
    {
        public static string CONFIG_PATH { get; set; }

        /// <summary>
        /// Called by the host with the editor window (or null from the start page); the XML editor opens
        /// modelessly, so Startup returns while it stays open.
        /// </summary>
        public static void Startup(Interfaces.IHost objEditor)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            variables.objEditor = objEditor;
            new frmMain().Show();
        }
    }
}
