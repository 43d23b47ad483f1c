/*
 * Startup registers the code-page encoding provider, then creates and shows the main form;
 * CONFIG_PATH is a static setting that stays null until assigned.
 */
using System.Text;
[assembly: System.Reflection.AssemblyTitle("RIS => MARC Plugin")]

namespace ris_to_marc
{
    public class Connection
    {
        #region properties
        #endregion

        #region methods
        public Connection() { }

        public static void Startup(Interfaces.IHost objEditor)
        {
            // Registering this before the form opens lets Encoding.GetEncoding return legacy
            // code-page encodings on .NET Core, which otherwise throws for them.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            frmMain MyMainForm = new();
            MyMainForm.Show();
            return;
        }
        #endregion

        #region properties
        public static string CONFIG_PATH { get; set; }
        #endregion
    }
}
