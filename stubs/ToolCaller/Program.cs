// Stands in for cyravik.DocumentServices.ToolCaller.exe, the OCR program the PDF extractor (006) runs as
// "/task:ocr /sourcefile:<pdf|tif|tiff|jpg|jpeg> /outputpreviewfile:<pdf> /language:<ISO 639-2> [/skippagerotation]".
// The OCR is done by Debian's ocrmypdf (with tesseract); the exit code is an IExtractor.OcrRunnerResult.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using IExtractor;

namespace cyravik.DocumentServices.ToolCaller
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
                return (int)OcrRunnerResult.CalledWithoutArguments;

            var options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string arg in args)
            {
                int colon = arg.IndexOf(':');
                if (colon > 0)
                    options[arg.Substring(0, colon)] = arg.Substring(colon + 1).Trim('"');
                else
                    options[arg] = "";
            }

            options.TryGetValue("/sourcefile", out string source);
            options.TryGetValue("/outputpreviewfile", out string output);
            options.TryGetValue("/language", out string language);
            if (string.IsNullOrEmpty(source))
                return (int)OcrRunnerResult.SourceFileNotSpecified;
            if (!File.Exists(source))
                return (int)OcrRunnerResult.SourceFileNotFound;
            string extension = Path.GetExtension(source).ToUpperInvariant();
            if (extension != ".PDF" && extension != ".TIF" && extension != ".TIFF" && extension != ".JPG" && extension != ".JPEG")
                return (int)OcrRunnerResult.WrongFileFormat;
            if (string.IsNullOrEmpty(output))
                return (int)OcrRunnerResult.OutputPreviewFileNotSpecified;

            string arguments = string.Format("-l {0} {1}\"{2}\" \"{3}\"", string.IsNullOrEmpty(language) ? "eng" : language,
                options.ContainsKey("/skippagerotation") ? "" : "--rotate-pages ", source, output);
            Log("INFO", "ocrmypdf " + arguments);
            var ocr = new Process
            {
                StartInfo = new ProcessStartInfo("ocrmypdf", arguments) { UseShellExecute = false, RedirectStandardError = true }
            };
            ocr.ErrorDataReceived += (s, e) => { if (e.Data != null) Console.Error.WriteLine(e.Data); };
            ocr.Start();
            ocr.BeginErrorReadLine();
            ocr.WaitForExit();

            // ocrmypdf exits with 6 when the PDF already has text: no OCR is needed then.
            if (ocr.ExitCode == 6)
            {
                Log("INFO", "Source already holds text; no OCR needed.");
                return (int)OcrRunnerResult.NoOcrNeeded;
            }
            if (ocr.ExitCode != 0 || !File.Exists(output))
            {
                Log("ERROR", "ocrmypdf failed with exit code " + ocr.ExitCode);
                return (int)OcrRunnerResult.Error;
            }
            Log("INFO", "OCR written to " + output);
            return (int)OcrRunnerResult.Success;
        }

        /// <summary>One line in the form the extractor reads: time|LEVEL|source|message.</summary>
        private static void Log(string level, string message)
        {
            Console.WriteLine("{0:s}|{1}|ToolCaller|{2}", DateTime.Now, level, message);
        }
    }
}
