// Example that does a calling program's part for the FTP browse dialog (018): opens the dialog on the FTP address given
// on the command line and prints the path chosen with "Select Folder".
// Usage: mono FtpBrowse.exe <ftp://host:port> [user] [password]   (anonymous when no user is given)
using System;
using ftpbrowseDialog;

namespace FtpBrowse
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var factory = new ftpDialogFactory(args[0], args.Length > 1 ? args[1] : "anonymous", args.Length > 2 ? args[2] : "");
            Console.WriteLine(factory.OpenFtpBrowseFolder());
        }
    }
}
