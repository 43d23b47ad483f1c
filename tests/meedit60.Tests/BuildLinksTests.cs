using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace meedit60.Tests
{
    public class BuildLinksTests
    {
        /// <summary>
        /// The expected URIs are built from this, so it must match the port passed to
        /// CatalogServices below.
        /// </summary>
        private const string Url = "http://127.0.0.1:18937"; // as App.config names it

        /// <summary>
        /// The bibliographic record below uses only the 400 and 450 forms, so each link has to come
        /// through a variant.
        /// </summary>
        private const string Authorities = "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" +
            "<record><controlfield tag=\"001\">n79021164</controlfield>" +
            "<datafield tag=\"100\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Twain, Mark,</subfield><subfield code=\"d\">1835-1910</subfield></datafield>" +
            "<datafield tag=\"400\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Clemens, Samuel Langhorne,</subfield><subfield code=\"d\">1835-1910</subfield></datafield></record>" +
            "<record><controlfield tag=\"001\">sh85031903</controlfield>" +
            "<datafield tag=\"150\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Cookery</subfield></datafield>" +
            "<datafield tag=\"450\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Cooking</subfield></datafield></record></collection>";

        [Fact]
        public void BuildLinks_AddsTheUriOfEachSelectedHeadingOfAKnownVocabulary()
        {
            string data = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "authorities.xml"), Authorities);
            string src = Path.GetTempFileName(), dest = Path.GetTempFileName();
            File.WriteAllText(src, string.Join(Environment.NewLine, "=LDR  00000nam  2200000   4500", "=100  1\\$aClemens, Samuel Langhorne,$d1835-1910.",
                "=245  10$aTales.", "=650  \\0$aCooking.", "=650  \\2$aCooking.", ""), new UTF8Encoding(false));
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CatalogServices.exe");
            bool onMono = Type.GetType("Mono.Runtime") != null;
            var standIn = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, (onMono ? "\"" + exe + "\" " : "") + "18937 \"" + data + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                standIn.StandardOutput.ReadLine(); // the "listening" line
                var edit = new meedit60("");
                var options = new Hashtable { ["LCID"] = true, ["AUTOSUBJECT"] = true };

                Assert.Equal(dest, edit.BuildLinks(src, dest, options, true));
                var lines = File.ReadAllLines(dest);
                // The heading text is left as written, and only $0 is appended.
                Assert.Contains("=100  1\\$aClemens, Samuel Langhorne,$d1835-1910.$0" + Url + "/authorities/names/n79021164", lines);
                Assert.Contains("=650  \\0$aCooking.$0" + Url + "/authorities/subjects/sh85031903", lines);
                Assert.Contains("=650  \\2$aCooking.", lines); // MeSH: no service for it

                // A missing source gives an empty string instead of the destination path.
                Assert.Equal("", edit.BuildLinks(src + ".missing", dest, options, true));
            }
            finally
            {
                standIn.Kill();
                standIn.WaitForExit(5000);
                Directory.Delete(data, true);
                File.Delete(src);
                File.Delete(dest);
            }
        }
    }
}
