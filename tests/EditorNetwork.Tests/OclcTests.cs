using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using MarcEdit;
using Xunit;

namespace EditorNetwork.Tests
{
    public class OclcTests
    {
        // The OCLC profile as the options window keeps it (integrations.xml, keys encrypted).
        internal static void Profile(string key, string secret)
        {
            string cipher = (string)typeof(mglobal).GetField("PASSWORD_CIPHER", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            File.WriteAllText(Path.Combine(Editor.Configs, "integrations.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><appsettings><oclcapi><metadatakey>" + cglobal.mglobal.Encrypt(key, cipher) + "</metadatakey>" +
                "<secretkey>" + cglobal.mglobal.Encrypt(secret, cipher) + "</secretkey><instcode>TSTLB</instcode><holdingscode>MAIN</holdingscode></oclcapi></appsettings>", Editor.Utf8);
        }

        private static string Send(string records)
        {
            var form = new frmOCLCActions();
            form.Show();
            Editor.Field<TextBox>(form, "txt_Records_Bib").Text = records;
            Editor.Call(form, "RunBib", false);
            var results = Application.OpenForms.OfType<frmResults>().Last();
            string text = Editor.Field<Control>(results, "rEdit").Text;
            results.Close();
            form.Close();
            return text;
        }

        // The WorldCat actions window, bibliographic tab, Send: the records of a MARC text file are added to WorldCat.
        [Fact]
        public void Send_adds_the_records_of_a_marc_text_file_to_worldcat()
        {
            string data = Path.Combine(Editor.Root, "catalog");
            Directory.CreateDirectory(data);
            File.WriteAllText(Path.Combine(data, "keys.txt"), "oclc wskey1 secret1\n");
            string mrk = Path.Combine(Editor.Root, "new.mrk");
            File.WriteAllText(mrk, "=LDR  00000nam  2200000 a 4500\r\n=008  240105s2024    xxu           000 0 eng d\r\n=245  10$aA new book\r\n\r\n", Editor.Utf8);
            using (new Server("CatalogServices.exe", "18942 \"" + data + "\"", 18942))
                Editor.Run(() =>
                {
                    Profile("wskey1", "secret1");
                    Assert.Contains("Record {A new book} has processed successfully {oclc number: 1}", Send(mrk));
                    // A key the service refuses: each record's line gives the service's answer.
                    Profile("wskey1", "wrong");
                    Assert.Contains("WSKey or secret is not valid", Send(mrk));
                });
            XNamespace marc = "http://www.loc.gov/MARC21/slim";
            var stored = XElement.Load(Path.Combine(data, "worldcat.xml")).Elements(marc + "record").Single();
            Assert.Equal("A new book", stored.Descendants(marc + "subfield").First().Value);
        }
    }
}
