using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    public class CharacterValidatorTests
    {
        private static void Text(Form f, string name, string value) => Editor.Field<TextBox>(f, name).Text = value;

        // Character Conversion MARC-8 -> UTF-8, then Character Detection on the result.
        [Fact]
        public void Convert_marc8_file_to_utf8_and_detect_its_encoding()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string marc8 = Editor.MakeMarc(dir, "m8", "=LDR  00000nam a2200000Ia 4500\r\n=001  r1\r\n=245  10$aCaf\u00e9 society\r\n", 3);
                // Read as ISO-8859-1, each byte is one character, so a UTF-8 é (bytes C3 A9) would
                // show as "Ã". Its absence shows the input file is not already UTF-8.
                Assert.DoesNotContain("\u00c3", File.ReadAllText(marc8, Encoding.GetEncoding(28591)));
                string utf8 = Path.Combine(dir, "u8.mrc");
                using (var frm = new frmCharacterConversions())
                {
                    Text(frm, "txtSource", marc8);
                    Text(frm, "txtDest", utf8);
                    Editor.Field<ComboBox>(frm, "cmd_encoding").Text = "MARC8";
                    Editor.Field<ComboBox>(frm, "cmbfinal").Text = "UTF8";
                    Editor.Click(frm, "cmdOK_Click");
                }
                string converted = File.ReadAllText(utf8, Editor.Utf8);
                // The file begins with the leader, so index 9 is leader position 09, the character
                // coding scheme, and 'a' marks Unicode.
                Assert.Equal('a', converted[9]);
                // The text is composed first, so an é written as e plus a combining accent also
                // matches.
                Assert.Contains("Caf\u00e9 society", converted.Normalize(NormalizationForm.FormC));

                using (var detect = new frmCharacterDetection())
                {
                    Text(detect, "txtSource", utf8);
                    Editor.Click(detect, "cmdDetect_Click");
                    Assert.Contains("UTF-8", Editor.Field<TextBox>(detect, "txtResults").Text);
                }
            });
        }

        // Character Conversion MARC-8 -> a Windows code page: every record comes through, its leader no longer marked UTF-8.
        [Fact]
        public void Convert_marc8_file_to_a_code_page()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string marc8 = Editor.MakeMarc(dir, "m8", "=LDR  00000nam a2200000Ia 4500\r\n=001  r1\r\n=245  10$aCaf\u00e9 society\r\n", 3);
                string latin = Path.Combine(dir, "cp.mrc");
                using (var frm = new frmCharacterConversions())
                {
                    Text(frm, "txtSource", marc8);
                    Text(frm, "txtDest", latin);
                    Editor.Field<ComboBox>(frm, "cmd_encoding").Text = "MARC8";
                    Editor.Field<ComboBox>(frm, "cmbfinal").Text = "1252";
                    Editor.Click(frm, "cmdOK_Click");
                }
                string converted = File.ReadAllText(latin, Encoding.GetEncoding(1252));
                // A blank at leader position 09 marks a record that is not Unicode.
                Assert.Equal(' ', converted[9]);
                Assert.Contains("\u001faCaf", converted);
                Assert.Contains(" society\u001e\u001d", converted);
            });
        }

        // MARC Validator window, "validate against rules": a repeated non-repeatable field is reported.
        [Fact]
        public void Validator_window_reports_rule_violations()
        {
            Editor.OnUi(() =>
            {
                string dir = Editor.NewDir();
                string rules = Path.Combine(dir, "rules.txt"), mrk = Path.Combine(dir, "in.mrk");
                File.WriteAllText(rules, "1xx\t1\tMore than one main entry.\n245\t1\tTitle missing or repeated.\n" +
                    "245\tNR|1\tTitle statement\na\tNR|1\tTitle\n", Editor.Utf8);
                File.WriteAllText(mrk, Editor.Mrk.Replace("=245  10$aThird title", "=245  10$aThird$aAgain"), Editor.Utf8);
                using (var frm = new frmvalidator())
                {
                    frm.Show();
                    Text(frm, "txt_Source", mrk);
                    Editor.Field<ComboBox>(frm, "txt_Rules").Text = rules;
                    Editor.Field<RadioButton>(frm, "opt_validate").Checked = true;
                    Editor.Click(frm, "cmd_Ok_Click");
                    // The report is read and its window closed before any assert, so a failing
                    // assert does not leave it open on the shared UI thread.
                    var results = Editor.Open<frmResults>();
                    string report = Editor.Field<Control>(results, "rEdit").Text;
                    results.Close();
                    Assert.Contains("rec3", report);
                    Assert.Contains("245-  $a:  Subfield cannot repeat.", report);
                    // rec1 has a single $a in its 245, so nothing is reported for it.
                    Assert.DoesNotContain("rec1", report);
                }
            });
        }
    }
}
