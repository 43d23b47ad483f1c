using System;
using System.Diagnostics;
using System.Linq;

namespace mengine60
{
    /// <summary>
    /// Runs Debian's Saxon-HE (package libsaxonhe-java) with the machine's java: the Saxon XSLT
    /// engine and the XQuery processor of MarcXml.
    /// </summary>
    internal static class SaxonHE
    {
        internal static string JarPath = "/usr/share/java/Saxon-HE.jar";

        /// <summary>Runs a Saxon main class (net.sf.saxon.Transform or net.sf.saxon.Query) with
        /// command-line arguments; throws with Saxon's messages when it fails.</summary>
        internal static void Run(string mainClass, params string[] args)
        {
            var psi = new ProcessStartInfo("java")
            {
                Arguments = string.Join(" ", new[] { "-cp", JarPath, mainClass }.Concat(args.Where(a => !string.IsNullOrEmpty(a)))
                                                  .Select(a => "\"" + a.Replace("\"", "\\\"") + "\"")),
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            using (var p = Process.Start(psi))
            {
                var stdout = p.StandardOutput.ReadToEndAsync();
                string err = p.StandardError.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0)
                    throw new Exception(err.Trim().Length > 0 ? err.Trim() : stdout.Result);
            }
        }
    }
}
