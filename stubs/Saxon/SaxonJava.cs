// Stand-in for the Saxon-HE .NET packages (SaxonHE12s9api over IKVM): the work is handed on to Saxon-HE for Java
// from Debian's libsaxonhe-java, run by the machine's java.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace net.sf.saxon.s9api
{
    internal static class SaxonJava
    {
        private const string JarPath = "/usr/share/java/Saxon-HE.jar";

        /// <summary>Runs the stylesheet on the source file into the serializer's file, or writes the
        /// serialized result to its writer.</summary>
        public static void Transform(string stylesheetPath, string sourcePath, Serializer destination)
        {
            var arguments = new List<string> { "-s:" + LocalPath(sourcePath), "-xsl:" + LocalPath(stylesheetPath) };
            if (destination.OutputPath != null)
                arguments.Add("-o:" + LocalPath(destination.OutputPath));
            string result = Run("net.sf.saxon.Transform", arguments);
            destination.Writer?.Write(result);
        }

        /// <summary>Runs a main class of the jar with the arguments and returns its standard output;
        /// throws with its standard error when it exits non-zero.</summary>
        public static string Run(string mainClass, IEnumerable<string> arguments)
        {
            var startInfo = new ProcessStartInfo("java")
            {
                Arguments = "-cp " + Quote(JarPath) + " " + mainClass + " " + string.Join(" ", arguments.Select(Quote)),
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
                return result;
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
