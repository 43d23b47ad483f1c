using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MarcEdit;
using Xunit;

namespace EditorNetwork.Tests
{
    public class HeadingsTests
    {
        private const string Authority = "<record><leader>00000cz  a2200000n  4500</leader>";

        // Validate Headings on a MARC text file, with URIs embedded: each name and subject heading is looked up at the
        // LC linked data service (the setting "melinked_data.lc_service"), found headings get their URI as $0 and the
        // summary counts found and missing headings.
        [Fact]
        public void Validation_counts_found_and_missing_headings_and_embeds_their_uris()
        {
            string data = Path.Combine(Editor.Root, "lcauth");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "authorities.xml"), "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" +
                Authority + "<controlfield tag=\"001\">n79021164</controlfield><datafield tag=\"100\" ind1=\"1\" ind2=\" \"><subfield code=\"a\">Twain, Mark,</subfield>" +
                "<subfield code=\"d\">1835-1910</subfield></datafield></record>" +
                Authority + "<controlfield tag=\"001\">sh85031903</controlfield><datafield tag=\"150\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Cookery</subfield></datafield></record>" +
                "</collection>");
            string mrk = Path.Combine(Editor.Root, "headings.mrk");
            File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=100  1\\$aTwain, Mark,$d1835-1910.\r\n=245  10$aA tramp abroad.\r\n=650  \\0$aCookery.\r\n\r\n" +
                                   "=LDR  00000nam  2200000 a 4500\r\n=100  1\\$aNobody, Nemo.\r\n=245  10$aNothing.\r\n\r\n", Editor.Utf8);
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    var form = new frmValidateHeadings();
                    form.Show();
                    Editor.Field<TextBox>(form, "txt_Source").Text = mrk;
                    Editor.Field<CheckBox>(form, "ckAddURIs").Checked = true;
                    Editor.Call(form, "cmdProcess_Click", form, EventArgs.Empty);
                    var results = Application.OpenForms.OfType<frmResults>().Last();
                    string summary = Editor.Field<Control>(results, "rEdit").Text;
                    results.Close();
                    form.Close();
                    Assert.Contains("1xx Headings Found: 1", summary);
                    Assert.Contains("1xx Headings Not Found: 1", summary);
                    Assert.Contains("6xx Headings Found: 1", summary);
                    Assert.Contains("Heading not found for: Nobody, Nemo", summary);
                });
            string[] lines = File.ReadAllLines(mrk);
            Assert.Contains("=100  1\\$aTwain, Mark,$d1835-1910.$0http://127.0.0.1:18942/authorities/names/n79021164", lines);
            Assert.Contains("=650  \\0$aCookery.$0http://127.0.0.1:18942/authorities/subjects/sh85031903", lines);
            Assert.Contains("=100  1\\$aNobody, Nemo.", lines);
        }

        // Validate Headings on a MARC text file (made into a binary MARC file first if asked) with the given options set,
        // against the stand-in's authorities: the summary and the file's lines afterwards.
        private static (string summary, string[] lines) Validate(string text, string authorities, Action<frmValidateHeadings> options, bool binary = false)
        {
            string data = Path.Combine(Editor.Root, "lcauth_" + Guid.NewGuid().ToString("N")), mrk = Path.Combine(data, "source.mrk"), summary = null;
            string source = binary ? Path.Combine(data, "source.mrc") : mrk;
            int status = 0;
            Directory.CreateDirectory(data);
            File.WriteAllText(mrk, text, Editor.Utf8);
            File.WriteAllText(Path.Combine(data, "authorities.xml"), "<collection xmlns=\"http://www.loc.gov/MARC21/slim\">" + authorities + "</collection>");
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    if (binary)
                        cglobal.mglobal.CreateMARCEngine().ReadMnemonic(ref mrk, ref source, ref status);
                    var form = new frmValidateHeadings();
                    form.Show();
                    Editor.Field<TextBox>(form, "txt_Source").Text = source;
                    options(form);
                    using (Editor.Dismiss())
                        Editor.Call(form, "cmdProcess_Click", form, EventArgs.Empty);
                    var results = Application.OpenForms.OfType<frmResults>().Last();
                    summary = Editor.Field<Control>(results, "rEdit").Text;
                    results.Close();
                    form.Close();
                    if (binary)
                        cglobal.mglobal.CreateMARCEngine().ReadMarc(ref source, ref mrk, ref status);
                });
            return (summary, File.ReadAllLines(mrk));
        }

        private const string Twain = Authority + "<controlfield tag=\"001\">n79021164</controlfield><datafield tag=\"100\" ind1=\"1\" ind2=\" \">" +
                                     "<subfield code=\"a\">Twain, Mark,</subfield><subfield code=\"d\">1835-1910</subfield></datafield></record>";

        // URIs embedded in a file whose last line is a field, not a blank line: the rewritten file keeps that field.
        [Fact]
        public void Validation_with_uris_keeps_the_last_field_of_the_source()
        {
            var (_, lines) = Validate("=LDR  00000nam  2200000 a 4500\r\n=100  1\\$aTwain, Mark,$d1835-1910.\r\n=500  \\\\$aLast note.\r\n", Twain,
                form => Editor.Field<CheckBox>(form, "ckAddURIs").Checked = true);
            Assert.Contains("=500  \\\\$aLast note.", lines);
        }

        // URIs embedded in a binary MARC file: its headings are looked up and the file gets their URIs.
        [Fact]
        public void Validation_with_uris_of_a_binary_file_embeds_them_in_it()
        {
            var (summary, lines) = Validate("=LDR  00000nam  2200000 a 4500\r\n=100  1\\$aTwain, Mark,$d1835-1910.\r\n=245  10$aA tramp abroad.\r\n\r\n", Twain,
                form => Editor.Field<CheckBox>(form, "ckAddURIs").Checked = true, binary: true);
            Assert.Contains("1xx Headings Found: 1", summary);
            Assert.Contains("=100  1\\$aTwain, Mark,$d1835-1910.$0http://127.0.0.1:18942/authorities/names/n79021164", lines);
        }

        // Brief authorities generated for a name heading that is not found: the leader and the 008 have blanks
        // where their codes have none, and each code at its place.
        [Fact]
        public void Brief_authority_of_a_missing_name_has_a_whole_leader_and_008()
        {
            string brief = Path.Combine(Editor.Root, "brief.mrk");
            Validate("=LDR  00000nam a2200000 a 4500\r\n=100  1\\$aNobody, Nemo.\r\n=245  10$aNothing.\r\n\r\n", Twain, form =>
            {
                Editor.Field<CheckBox>(form, "ckGenerateBriefHeadings").Checked = true;
                Editor.Field<TextBox>(form, "txt_Authorities").Text = brief;
            });
            string[] lines = File.ReadAllLines(brief);
            Assert.Equal("=LDR  00000nz  a2200000o  4500", lines[0]);
            Assert.Equal("=008  " + DateTime.Now.ToString("yyMMdd") + "n|\\acannaabn\\\\\\\\\\\\\\\\\\\\|n\\a|d\\\\\\\\||", lines[1]);
        }

        // Variants corrected, a subject whose authority (a geographic 151) has no 150 heading to take: the subject stays as it was.
        [Fact]
        public void Variant_correction_keeps_a_subject_without_a_replacement_heading()
        {
            var (summary, lines) = Validate("=LDR  00000nam  2200000 a 4500\r\n=245  10$aTravels.\r\n=650  \\0$aPersia.\r\n\r\n",
                Authority + "<controlfield tag=\"001\">sh85067958</controlfield><datafield tag=\"151\" ind1=\" \" ind2=\" \">" +
                "<subfield code=\"a\">Iran</subfield></datafield><datafield tag=\"451\" ind1=\" \" ind2=\" \"><subfield code=\"a\">Persia</subfield></datafield></record>",
                form => Editor.Field<CheckBox>(form, "ckVariant").Checked = true);
            Assert.Contains("LC Preferred Term: Iran", summary);
            Assert.Contains("=650  \\0$aPersia.", lines);
        }

        // Download LC Authorities checked but its save dialog cancelled: the run goes on without downloading.
        [Fact]
        public void Validation_runs_when_the_authority_file_dialog_is_cancelled()
        {
            var (summary, _) = Validate("=LDR  00000nam  2200000 a 4500\r\n=100  1\\$aTwain, Mark,$d1835-1910.\r\n=245  10$aA tramp abroad.\r\n\r\n", Twain,
                form => Editor.Field<CheckBox>(form, "ck_download_authorities").Checked = true);
            Assert.Contains("1xx Headings Found: 1", summary);
        }

        // Generate LCSH on a MARC text file that ends with a field line, not a blank line: a record without a call
        // number is written as it came, its last field included.
        [Fact]
        public void Generated_subjects_file_keeps_the_last_field_of_the_source()
        {
            string src = Path.Combine(Editor.Root, "lcsh.mrk"), dst = Path.Combine(Editor.Root, "lcsh_out.mrk");
            File.WriteAllText(src, "=LDR  00000nam  2200000 a 4500\r\n=245  10$aA tramp abroad.\r\n=500  \\\\$aLast note.\r\n", Editor.Utf8);
            Editor.Run(() =>
            {
                using (var form = new frmGenerateLCSH())
                {
                    form.Show();
                    Editor.Field<TextBox>(form, "txt_Source").Text = src;
                    Editor.Field<TextBox>(form, "txtDest").Text = dst;
                    Editor.Call(form, "button1_Click", form, EventArgs.Empty);
                }
            });
            Assert.Contains("=500  \\\\$aLast note.", File.ReadAllLines(dst));
        }
    }
}
