using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MarcEdit.Tests
{
    public class BreakMakeTests
    {
        // "MarcEdit.exe /b file" or "/m file": SubMain opens frmTools pre-filled; the user presses Execute.
        private static void RunSwitch(string sw, string file, Action<frmTools> user)
        {
            Exception failed = null;
            Editor.OnUi(() =>
            {
                EventHandler idle = null;
                idle = (s, e) =>
                {
                    Application.Idle -= idle;
                    var tools = (frmTools)cglobal.hasLoaded;
                    try { user(tools); }
                    catch (Exception ex) { failed = ex; }
                    finally
                    {
                        typeof(frmTools).GetField("bool_exit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(tools, false);
                        tools.Close();
                    }
                };
                Application.Idle += idle;
                typeof(SubMain).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new[] { sw, file } });
            });
            if (failed != null) throw new Exception("window failed", failed);
        }

        [Fact]
        public void Make_switch_compiles_mnemonic_file_to_marc()
        {
            string dir = Editor.NewDir();
            string mrk = Path.Combine(dir, "in.mrk");
            File.WriteAllText(mrk, Editor.Mrk, Editor.Utf8);
            string dest = null;
            RunSwitch("/m", mrk, tools =>
            {
                dest = Editor.Field<TextBox>(tools, "txt_Dest").Text;
                Assert.Equal("MarcMaker", Editor.Field<ComboBox>(tools, "lst_XML").Text);
                Editor.Click(tools, "cmdExecute_Click");
            });
            Assert.Equal(Path.Combine(dir, "in.mrc"), dest);
            string marc = File.ReadAllText(dest, Editor.Utf8);
            Assert.Equal(3, marc.Count(c => c == '\x1d'));
            Assert.Contains("\x1f" + "aFirst title", marc);
        }

        // The user clears the Save As box and presses Execute: the window says the destination is missing.
        [Fact]
        public void Execute_with_an_empty_destination_says_so()
        {
            string dir = Editor.NewDir();
            string mrk = Path.Combine(dir, "in.mrk");
            File.WriteAllText(mrk, Editor.Mrk, Editor.Utf8);
            lock (Editor.Messages) Editor.Messages.Clear();
            RunSwitch("/m", mrk, tools =>
            {
                Editor.Field<TextBox>(tools, "txt_Dest").Text = "";
                Editor.Click(tools, "cmdExecute_Click");
            });
            Assert.Contains("Destination/Output file cannot be left undefined.", Editor.Messages);
        }

        [Fact]
        public void Break_switch_breaks_marc_and_the_window_converts_it_to_marcxml()
        {
            string dir = null, mrc = null;
            Editor.OnUi(() => { dir = Editor.NewDir(); mrc = Editor.MakeMarc(dir, "recs", Editor.Mrk); });
            File.Delete(Path.Combine(dir, "recs.mrk"));
            string xml = Path.Combine(dir, "recs.xml");
            RunSwitch("/b", mrc, tools =>
            {
                Assert.Equal("MarcBreaker", Editor.Field<ComboBox>(tools, "lst_XML").Text);
                Assert.Equal(Path.Combine(dir, "recs.mrk"), Editor.Field<TextBox>(tools, "txt_Dest").Text);
                Editor.Click(tools, "cmdExecute_Click");
                // The user then picks MARC21=>MARC21XML and a new destination.
                Editor.Field<ComboBox>(tools, "lst_XML").SelectedIndex = 2;
                Editor.Field<TextBox>(tools, "txt_Dest").Text = xml;
                Editor.Click(tools, "cmdExecute_Click");
            });
            string[] lines = File.ReadAllLines(Path.Combine(dir, "recs.mrk"), Editor.Utf8);
            Assert.Contains("=001  rec1", lines);
            Assert.Contains("=500  \\\\$aA note", lines);
            Assert.Equal(3, lines.Count(l => l.StartsWith("=LDR")));
            var doc = System.Xml.Linq.XDocument.Load(xml);
            var records = doc.Descendants().Where(e => e.Name.LocalName == "record").ToList();
            Assert.Equal(3, records.Count);
            Assert.Contains(doc.Descendants().Where(e => e.Name.LocalName == "controlfield"), c => c.Value == "rec2");
        }
    }
}
