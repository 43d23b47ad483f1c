// Stand-in for the Saxon-HE .NET packages (SaxonHE12s9api over IKVM): the work is handed on to Saxon-HE for Java
// from Debian's libsaxonhe-java, run by the machine's java.
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace net.sf.saxon.s9api
{
    internal static class SaxonJava
    {
        private const string JarPath = "/usr/share/java/Saxon-HE.jar";

        /// <summary>Runs the stylesheet on the source file and writes the serialized result to output.</summary>
        public static void Transform(string stylesheetPath, string sourcePath, TextWriter output)
        {
            var startInfo = new ProcessStartInfo("java")
            {
                Arguments = "-cp " + Quote(JarPath) + " net.sf.saxon.Transform " + Quote("-s:" + LocalPath(sourcePath)) + " " + Quote("-xsl:" + LocalPath(stylesheetPath)),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                StandardOutputEncoding = new UTF8Encoding(false),
                StandardErrorEncoding = new UTF8Encoding(false)
            };
            using (var process = Process.Start(startInfo))
            {
                var errors = process.StandardError.ReadToEndAsync();
                string result = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                    throw new InvalidOperationException("Saxon: " + errors.Result.Trim());
                output.Write(result);
            }
        }

        // Callers build paths with Windows separators; Java on this machine needs them as '/'.
        private static string LocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        private static string Quote(string argument)
        {
            return "\"" + argument.Replace("\"", "\\\"") + "\"";
        }
    }
}
