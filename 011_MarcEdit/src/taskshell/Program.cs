/*
 * Launches MarcEdit to run a task on one file. The file comes from the first argument or, if there
 * is none, from a file dialog. MarcEdit.exe is then started with /etask, the task file and the
 * quoted file path, and cancelling the dialog ends without launching.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace taskshell
{
    static class Program
    {

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The braced tokens are filled in by the build (taskshell.csproj: MeAppPath, MeTaskFile).
            string exepath = "{me_app_path}MarcEdit.exe";
            string arguments = @"/etask ""{me_taskfile}""";
            string file = "";

            if (args.Length > 0)
            {
                file = args[0];
            }
            else
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "MARC Files (*.mrc)|*.mrc|Mnemonic Files (*.mrk)|*.mrk|All Files (*.*)|*.*";
                ofd.FilterIndex = 0;
                DialogResult result = ofd.ShowDialog();
                if (result != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }
                else
                {
                    file = ofd.FileName;
                }
            }

            // The path is quoted so spaces survive: recs.mrc gives /etask "<task file>"
            // "recs.mrc".
            arguments = arguments + " \"" + file + "\"";
            Process p = new Process();
            ProcessStartInfo psi = new ProcessStartInfo();

            psi.Arguments = arguments;
            psi.FileName = exepath;
            p.StartInfo = psi;
            // Start does not wait, so Main returns right after and this launcher exits.
            p.Start();
        }
    }
}
