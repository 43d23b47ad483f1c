using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace NetworkLibraries.Tests
{
    /// <summary>
    /// Starts the catalogue services stand-in (stubs/CatalogServices) on the port the test settings (App.config) name,
    /// over a data folder the test fills.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The constructor passes the port 18931 as a literal too, so this URL and that argument
        /// must change together.
        /// </summary>
        public const string Url = "http://127.0.0.1:18931";
        private static readonly XNamespace Marc = "http://www.loc.gov/MARC21/slim";
        private readonly Process _process;
        public readonly string Data;

        public StandIn(string keys, params (string file, string[][] records)[] stores)
        {
            // Each instance gets its own Guid-named folder, so tests never share keys or stores;
            // Dispose deletes it with everything in it.
            Data = Path.Combine(Path.GetTempPath(), "catalog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, "keys.txt"), keys);
            foreach (var store in stores)
                new XElement(Marc + "collection", store.records.Select(r => XElement.Parse(Record(r)))).Save(Path.Combine(Data, store.file));

            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatalogServices.exe");
            // Under Mono the executable is run through "mono", with its path as the first
            // argument.
            var onMono = Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + "18931 \"" + Data + "\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true
            });
            _process.StandardOutput.ReadLine(); // the "listening" line
        }

        /// <summary>A MARCXML record from mnemonic lines ("=LDR  ...", "=001  ...", "=245  10$aTitle").</summary>
        public static string Record(params string[] lines)
        {
            var rec = new XElement(Marc + "record");
            foreach (string line in lines)
            {
                // Each line must start "=TAG  ": the tag is characters 1 to 3 and the data starts
                // at 6. A shorter line throws.
                string tag = line.Substring(1, 3), data = line.Substring(6);
                if (tag == "LDR") rec.Add(new XElement(Marc + "leader", data));
                else if (string.CompareOrdinal(tag, "010") < 0) rec.Add(new XElement(Marc + "controlfield", new XAttribute("tag", tag), data));
                else rec.Add(new XElement(Marc + "datafield", new XAttribute("tag", tag),
                    new XAttribute("ind1", data[0] == '\\' ? ' ' : data[0]), new XAttribute("ind2", data[1] == '\\' ? ' ' : data[1]),
                    data.Substring(3).Split('$').Select(s => new XElement(Marc + "subfield", new XAttribute("code", s.Substring(0, 1)), s.Substring(1)))));
            }
            return rec.ToString();
        }

        /// <summary>The records of a store file as the stand-in keeps it.</summary>
        public XElement[] Stored(string file)
        {
            return XElement.Load(Path.Combine(Data, file)).Elements(Marc + "record").ToArray();
        }

        public void Dispose()
        {
            // Waiting for the exit before deleting keeps the folder from being in use by the
            // process.
            _process.Kill();
            _process.WaitForExit(5000);
            Directory.Delete(Data, true);
        }
    }
}
