/*
 * Converts MARC records in mnemonic text form into records with linked 880 alternate-script
 * fields, or transliterates a plain block of text, using the script converter chosen by gTranType.
 * The Load handler reads three settings lists that decide which tags are converted and which
 * subfields are left as they are. A run works either on the source text box or, when the file
 * checkbox is set, on the editor's whole file saved to a temp file. Each record is streamed line
 * by line: a matching field gets a $6 link and a generated 880 field, and the 880s are appended
 * after the record's other fields. Results go to the destination box and the clipboard, or back
 * into the editor through a second temp file.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using meTransliterate;

namespace MarcEdit
{
    /// <summary>
    /// Dialog that holds the transliteration settings and per-run state. This class never assigns
    /// gEditor, and gTranType keeps its default of none unless it is set from outside. Both must be
    /// set on the instance before Process is pressed for a conversion to take place.
    /// </summary>
    public class frmTransliterate : Form
    {
        /// <summary>
        /// Editor whose contents are saved, read and replaced in file mode. button1_Click calls
        /// SaveFile on it and passes it to UpdateEditor, so it must be set before Process is
        /// pressed with the file checkbox on. Text-box mode never touches it.
        /// </summary>
        internal meEditor gEditor;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        /// <summary>
        /// When checked, button1_Click ignores the source box, runs record mode over the editor's
        /// file and reloads the editor. When clear, input and output stay in the two text boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox ckProcessFile;
        /// <summary>
        /// Input for text-box mode. If its text starts with '=', it is treated as mnemonic MARC
        /// lines; otherwise it is a plain string handed whole to one converter call.
        /// </summary>
        internal RichEdit80 txtSource;
        /// <summary>
        /// Output for text-box mode. It is cleared at the start of each run and, if it ends
        /// non-empty, copied to the clipboard.
        /// </summary>
        internal RichEdit80 txtDest;
        internal int gIndex = -1;
        internal string gLine = "";
        /// <summary>
        /// Conversion direction read by both the record-mode switch and the plain-text switch. The
        /// default none matches no case, so plain text then yields an empty result and the "No
        /// transliteration" message.
        /// </summary>
        internal Transliterate_Type gTranType = Transliterate_Type.none;
        internal string gFile = "";
        /// <summary>
        /// Raw comma-separated tag list as read from settings; only its split form in gFields_List
        /// is used for matching.
        /// </summary>
        internal string gIncludeFields = "";
        /// <summary>
        /// Raw string of subfield codes, one character each. For example, the default
        /// "uvxy0123456789" gives u, v, x, y and the ten digits.
        /// </summary>
        internal string gAlwaysExcludeSubfields = "";
        /// <summary>
        /// Raw comma-separated list of "TAG$code" pairs, such as "260$c", naming subfields that
        /// stay unconverted only within that tag.
        /// </summary>
        internal string gExcludeByTag = "";
        /// <summary>
        /// Tags whose lines get an 880. Each is matched against characters 1-3 of a line with an
        /// exact, case-sensitive IndexOf, so an entry must be exactly the three tag characters.
        /// </summary>
        internal List<string> gFields_List = new List<string>();
        /// <summary>
        /// Single-character subfield codes that are copied into the 880 without conversion in every
        /// converted tag.
        /// </summary>
        internal List<string> gExclude_Subfields_List = new List<string>();
        /// <summary>
        /// Tag-specific exclusions, compared against the string TAG + "$" + code built for each
        /// subfield. For example, "700$e" keeps $e of a 700 as it is, while $e in another tag is
        /// still converted unless it is also excluded globally.
        /// </summary>
        internal List<string> gExclude_By_Tag_List = new List<string>();

        /// <summary>
        /// Conversion directions. Values 0-13 come in script-to-Latin / Latin-to-script pairs, 14
        /// is a single Latin-to-Yiddish direction, and none (-1) means no conversion. button1_Click
        /// maps each value to a converter method in two separate switches, so a new value needs a
        /// case in both.
        /// </summary>
        public enum Transliterate_Type
        {
            /// <summary>
            /// No case in either switch handles this value, so a run with it produces no
            /// transliterated text.
            /// </summary>
            none = -1,
            arabic2latin = 0,
            latin2arabic = 1,
            russian2latin = 2,
            latin2russion = 3,
            bulgarian2latin = 4,
            latin2bulgarian = 5,
            ukrainian2latin = 6,
            latin2ukrainian = 7,
            belorussian2latin = 8,
            latin2belorussian = 9,
            greek2latin = 10,
            latin2greek = 11,
            serbian2latin = 12,
            latin2serbian = 13,
            latin2yiddish = 14
        }

        /// <summary>
        /// Builds the controls only. The settings lists are filled later by the Load handler, so
        /// they stay empty until the form has loaded.
        /// </summary>
        public frmTransliterate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Close button; dismisses the dialog without running a conversion.
        /// </summary>
        void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Fills the three matching lists from the XML settings, using the built-in defaults passed
        /// to GetSettings. The lists are appended to with AddRange rather than cleared first. Each
        /// list is filled only when its setting string is non-empty, so an empty setting leaves
        /// that list empty.
        /// </summary>
        void frmTransliterate_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            // Reused as the ref buffer for all three settings reads below.
            string t = "";

            // Reads the tag list; the default names 24 tags. If this list ends up empty, no line
            // matches in record mode and every field passes through unconverted.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_fields", "100,110,111,130,240,245,246,250,260,264,440,490,600,610,611,630,651,700,710,711,730,740,800,830", ref t);
            if (!(String.IsNullOrEmpty(t)))
            {
                this.gIncludeFields = t;
                // Split on ',' without trimming. For example, "245,246" gives "245" and "246",
                // while "245, 246" gives " 246", which can never equal a three-character tag.
                string[] FieldsTemp = this.gIncludeFields.Split(",".ToCharArray());
                this.gFields_List.AddRange(FieldsTemp);
            }

            // Reads the subfield codes that are never converted, in any tag.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude", "uvxy0123456789", ref t);
            if (!(String.IsNullOrEmpty(t)))
            {
                this.gAlwaysExcludeSubfields = t;
                // Each character becomes one list entry, so IndexOf can compare it with the
                // one-character code taken from each subfield.
                for (int i = 0; i <= gAlwaysExcludeSubfields.Length - 1; i++)
                {
                    gExclude_Subfields_List.Add(gAlwaysExcludeSubfields[i].ToString());
                }
            }

            // Reads the tag-specific exclusions in "TAG$code" form.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "settings", "transliteration_subfields_exclude_by_tag", "100$e,110$e,111$j,246$i,260$c,264$c,650$a,700$e,700$i,710$e,710$i,711$i,711$j,730$i", ref t);
            if (!(String.IsNullOrEmpty(t)))
            {
                this.gExcludeByTag = t;
                // Split as for the tag list, so an entry must match the built "TAG$code" string
                // exactly, with no spaces.
                string[] FieldsTemp = this.gExcludeByTag.Split(",".ToCharArray());
                this.gExclude_By_Tag_List.AddRange(FieldsTemp);
            }
        }

        /// <summary>
        /// Runs the conversion. In record mode it reads lines, copies untouched lines into line
        /// and, for each converted field, writes the original field with a $6 link to 880-NN into
        /// line while it builds the linked 880 field into ExtendedSection. A blank line or the end
        /// of input emits line followed by ExtendedSection. In plain mode the whole source text
        /// goes through one converter call. Afterwards it either shows and copies the result, or
        /// hands both temp files to UpdateEditor and closes the form.
        /// </summary>
        void button1_Click(object sender, EventArgs e)
        {
            // One instance per script is created on each click; the switches below pick which
            // method to call, each taking and returning a string.
            clsArabic Arabic = new clsArabic();
            clsRussian Russian = new clsRussian();
            clsBulgarian Bulgarian = new clsBulgarian();
            clsBelorussian Belorussian = new clsBelorussian();
            clsUkrainian Ukrainian = new clsUkrainian();
            clsGreek Greek = new clsGreek();
            clsSerbian Serbian = new clsSerbian();
            clsYiddish Yiddish = new clsYiddish();
            // Holds the 880 fields built for the current record. It is kept apart from line so
            // that, when the record is emitted, all of its 880s come after the record's other
            // fields.
            string ExtendedSection = "";
            string line = this.txtSource.Text;
            string newline = Environment.NewLine;
            string temp = "";
            // Occurrence number for the $6 link pairs. It starts at 1 for each record and is shown
            // padded to two digits, e.g. 1 gives "01" and 12 gives "12"; PadLeft never truncates,
            // so a 100th field would give "100".
            int Suffix = 1;

            // Two temp paths: original_file receives the editor's saved content and new_file the
            // converted output. Both are passed to UpdateEditor in file mode.
            string original_file = cglobal.mglobal.GenerateTempFile("");
            string new_file = cglobal.mglobal.GenerateTempFile("");
            // Cleared first so that text-box results from an earlier click are not appended to.
            this.txtDest.Text = "";

            // Record mode is chosen when the source text starts with '=', the mnemonic field
            // marker, or when the file checkbox is set. Anything else is treated as plain text.
            if ((line.StartsWith("=")) || (this.ckProcessFile.Checked == true))
            {
                TextReader tr = null;
                TextWriter tw = null;

                if ((this.ckProcessFile.Checked == true))
                {
                    // Saves the editor's current content to original_file, so that it can be
                    // streamed here and UpdateEditor later receives the pre-conversion copy.
                    gEditor.SaveFile(original_file, false, false);
                    // Reads with the editor's pEncoding; the third argument turns off
                    // byte-order-mark detection, so that encoding is used as given.
                    tr = new StreamReader(original_file, gEditor.pEncoding, false);
                    // Output is UTF-8; UTF8Encoding(false) writes no byte-order mark.
                    tw = new StreamWriter(new_file, false, new System.Text.UTF8Encoding(false));
                }
                else
                {
                    // Text-box record mode reads from the source string. tw stays null here, and
                    // output goes to txtDest instead.
                    tr = new StringReader(line);
                }

                // From here on, line no longer holds the source; it accumulates the current
                // record's output fields.
                line = "";
                string fileline = "";
                string Field = "";


                // Peek returns -1 at the end of input for both reader types, which ends the loop.
                while (tr.Peek() > -1)
                {
                    fileline = tr.ReadLine();
                    // A whitespace-only line ends a record: the accumulated fields and then their
                    // 880s are emitted, and the per-record state is reset.
                    if (fileline.Trim().Length == 0)
                    {
                        if (this.ckProcessFile.Checked == true)
                        {
                            // line ends with a newline, ExtendedSection ends with one, and
                            // WriteLine adds another, so each record is followed by an empty line
                            // as in the input. For example: "=245  10$6880-01$aX", newline, "=880
                            // 10$6245-01$aY", newline, then the empty line.
                            tw.WriteLine(line + ExtendedSection);
                            line = "";
                            ExtendedSection = "";
                            // Resetting Suffix here restarts the 880-NN numbering at 01 for the
                            // next record.
                            Suffix = 1;
                        }
                        else
                        {
                            // Same record output for the text box; the explicit NewLine does the
                            // job that WriteLine does in file mode.
                            this.txtDest.AppendText(line + ExtendedSection + Environment.NewLine);
                            line = "";
                            ExtendedSection = "";
                            Suffix = 1;
                        }
                        continue;
                    }
                    else if (fileline.StartsWith("=880"))
                    {
                        // Existing 880 lines are dropped. Together with the $6 removal below, this
                        // means a second run over the same record regenerates the links instead of
                        // adding a second set.
                        continue;
                    }
                    else
                    {
                        try
                        {
                            // Characters 1-3 are the tag in the "=TAG  II..." mnemonic layout,
                            // e.g. "=245  10$aTitle" gives "245".
                            Field = fileline.Substring(1, 3);
                        }
                        catch
                        {
                            // A line shorter than four characters makes Substring throw; such a
                            // line is skipped and does not reach the output.
                            continue;
                        }
                        // A tag that is not in gFields_List passes through unchanged and gets no
                        // 880.
                        if (this.gFields_List.IndexOf(Field) == -1)
                        {
                            line = line + fileline + newline;
                            continue;
                        }
                        else
                        {
                            // From Russian: a field with no Cyrillic letter is copied unchanged
                            // and gets no 880, so records without Cyrillic stay as they are.
                            if (this.gTranType == Transliterate_Type.russian2latin && !Regex.IsMatch(fileline, "\\p{IsCyrillic}"))
                            {
                                line = line + fileline + newline;
                                continue;
                            }

                            // Any existing $6 is removed before the new link is inserted, so the
                            // field carries only the newly generated $6.
                            if (fileline.IndexOf("$6") > -1)
                            {
                                // The pattern removes "$6" and everything up to the next '$' or
                                // the end of the line, e.g. "=245  10$6880-01$aTitle" becomes
                                // "=245  10$aTitle".
                                fileline = Regex.Replace(fileline, "\\$6[^$]*", "");
                            }

                            // Each case below repeats the same steps with a different converter
                            // method. The arabic2latin case carries the detailed notes, and a
                            // change to the shared pattern has to be made in every case.
                            switch (this.gTranType)
                            {
                                // Arabic to Latin for one field line; the other cases differ from
                                // this one only where noted.
                                case Transliterate_Type.arabic2latin:
                                    {
                                        // Blank lines were already handled above, so this test
                                        // holds for every line that reaches it.
                                        if (fileline.Trim().Length > 0)
                                        {
                                            // Splitting on '$' puts the tag and indicator part at
                                            // index 0 and one entry per subfield, each starting
                                            // with its code. For example, "=245  10$aTitle$cBy"
                                            // gives "=245  10", "aTitle" and "cBy".
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            // Only a line with at least one subfield delimiter
                                            // gets a linked 880.
                                            if (subfields.Length > 1)
                                            {
                                                // Starts the 880: tag 880, two blanks, the original
                                                // indicators from positions 6-7, then $6 pointing
                                                // back at the source tag with the occurrence number.
                                                // With the example above and Suffix 1 this gives
                                                // "=880  10$6245-01". It assumes index 0 is at least
                                                // eight characters long.
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                // The source field keeps its first eight characters
                                                // ("=245  10") and gets "$6880-01" inserted before
                                                // its subfields, so both fields carry the same
                                                // occurrence number.
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                // Incremented only after both halves of the link are
                                                // written, so the next converted field in this
                                                // record gets the next number.
                                                Suffix++;
                                                // Walks the subfields after index 0. Each one is
                                                // copied unchanged into the source field and,
                                                // converted or not, into the 880.
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    // A subfield is converted only when its code is in
                                                    // neither the global exclusion list nor the list for
                                                    // this tag. With the defaults, $u is kept as it is
                                                    // in any tag, and $e is kept in a 100 but converted
                                                    // in a 245.
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        // Only the text after the subfield code is
                                                        // converted. Trailing newline characters in the
                                                        // converter's result are trimmed so that the 880
                                                        // stays on one line.
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Arabic.Arabic2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        // The source field's subfield is copied exactly as
                                                        // read, whichever branch runs.
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        // Excluded subfields go into the 880 as read, apart
                                                        // from trimming trailing newline characters.
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                // Both the 880 and the source field are ended here,
                                                // so each is a separate line in the emitted record.
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                // continue skips the break below and moves on to the
                                                // next input line.
                                                continue;
                                            }
                                            else
                                            {
                                                // Without a '$', the whole text after the first six
                                                // characters is converted and kept with the line's
                                                // own "=TAG  " prefix instead of an 880 tag, and no
                                                // $6 link is made or Suffix incremented.
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Arabic.Arabic2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Arabic follows the arabic2latin steps, but calls
                                // Transliterated2Arabic and adds extra text to the 880's $6.
                                case Transliterate_Type.latin2arabic:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                // Here the $6 value ends with "/(3/r" after the
                                                // occurrence number, e.g. "=880  10$6245-01/(3/r".
                                                // In MARC linkage, text after the occurrence number
                                                // carries script information; only this case and
                                                // latin2greek append any.
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0') + "/(3/r";
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Arabic.Transliterated2Arabic(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }

                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                // In this no-delimiter branch, the converted text
                                                // and its newline go into ExtendedSection in one
                                                // statement, and line is left unchanged.
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Arabic.Transliterated2Arabic(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Russian to Latin with Russian2Transliterated. Lines without
                                // Cyrillic were already passed through above, so each line here
                                // has at least one Cyrillic character somewhere, possibly only in
                                // an excluded subfield.
                                case Transliterate_Type.russian2latin:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Russian.Russian2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Russian.Russian2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Russian with Transliterated2Russian. No script
                                // pre-check applies here, so every listed field containing '$'
                                // gets an 880.
                                case Transliterate_Type.latin2russion:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Russian.Transliterated2Russian(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Russian.Transliterated2Russian(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Bulgarian to Latin with Bulgarian2Transliterated, using the same
                                // steps as arabic2latin. No Cyrillic pre-check applies, unlike
                                // russian2latin.
                                case Transliterate_Type.bulgarian2latin:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Bulgarian.Bulgarian2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Bulgarian.Bulgarian2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Bulgarian with Transliterated2Bulgarian. As in the
                                // other Latin-source cases, the no-'$' branch leaves line
                                // unchanged.
                                case Transliterate_Type.latin2bulgarian:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Bulgarian.Transliterated2Bulgarian(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Bulgarian.Transliterated2Bulgarian(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Ukrainian to Latin with Ukrainian2Transliterated, using the same
                                // steps as arabic2latin.
                                case Transliterate_Type.ukrainian2latin:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Ukrainian.Ukrainian2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Ukrainian.Ukrainian2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Ukrainian with Transliterated2Ukrainian, using the same
                                // steps.
                                case Transliterate_Type.latin2ukrainian:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Ukrainian.Transliterated2Ukrainian(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Ukrainian.Transliterated2Ukrainian(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Belorussian to Latin with Belorussian2Transliterated, using the
                                // same steps as arabic2latin.
                                case Transliterate_Type.belorussian2latin:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Belorussian.Belorussian2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Belorussian.Belorussian2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Belorussian with Transliterated2Belorussian, using the
                                // same steps.
                                case Transliterate_Type.latin2belorussian:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Belorussian.Transliterated2Belorussian(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Belorussian.Transliterated2Belorussian(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Greek to Latin with Greek2Transliterated, using the same steps
                                // as arabic2latin.
                                case Transliterate_Type.greek2latin:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Greek.Greek2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Greek.Greek2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Greek with Transliterated2Greek; the 880's $6 gets
                                // extra text, as in latin2arabic.
                                case Transliterate_Type.latin2greek:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                // The $6 value ends with "/(S" after the occurrence
                                                // number, e.g. "=880  10$6245-01/(S".
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0') + "/(S";
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Greek.Transliterated2Greek(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Greek.Transliterated2Greek(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Serbian to Latin with Serbian2Transliterated, using the same
                                // steps as arabic2latin.
                                case Transliterate_Type.serbian2latin:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Serbian.Serbian2Transliterated(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Serbian.Serbian2Transliterated(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray());
                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Serbian with Transliterated2Serbian, using the same
                                // steps.
                                case Transliterate_Type.latin2serbian:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Serbian.Transliterated2Serbian(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Serbian.Transliterated2Serbian(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                                // Latin to Yiddish is the only Yiddish direction. Unlike
                                // latin2arabic, its $6 has no text after the occurrence number.
                                case Transliterate_Type.latin2yiddish:
                                    {
                                        if (fileline.Trim().Length > 0)
                                        {
                                            string[] subfields = fileline.Split("$".ToCharArray());
                                            if (subfields.Length > 1)
                                            {
                                                ExtendedSection = ExtendedSection + "=880  " + subfields[0].Substring(6, 2) + "$6" + subfields[0].Substring(1, 3) + "-" + Suffix.ToString().PadLeft(2, '0');
                                                line = line + fileline.Substring(0, 8) + "$6880-" + Suffix.ToString().PadLeft(2, '0');
                                                Suffix++;
                                                for (int i = 1; i <= subfields.Length - 1; i++)
                                                {
                                                    if ((this.gExclude_Subfields_List.IndexOf(subfields[i].Substring(0, 1)) == -1) && (this.gExclude_By_Tag_List.IndexOf(fileline.Substring(1, 3) + "$" + subfields[i].Substring(0, 1)) == -1))
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + (Yiddish.Transliterated2Yiddish(subfields[i].Substring(1))).TrimEnd(Environment.NewLine.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                    else
                                                    {
                                                        ExtendedSection = ExtendedSection + "$" + subfields[i].Substring(0, 1) + subfields[i].Substring(1).TrimEnd(newline.ToCharArray());
                                                        line = line + "$" + subfields[i];
                                                    }
                                                }

                                                ExtendedSection = ExtendedSection + newline;
                                                line = line + newline;
                                                continue;
                                            }
                                            else
                                            {
                                                ExtendedSection = ExtendedSection + fileline.Substring(0, 6) + Yiddish.Transliterated2Yiddish(fileline.Substring(6)).TrimEnd(Environment.NewLine.ToCharArray()) + newline;
                                            }
                                        }
                                        break;
                                    }
                            }




                        }
                    }
                }


                // Emits a last record that was not followed by a blank line; WriteLine adds the
                // terminating line break.
                if ((this.ckProcessFile.Checked == true) && (line.Length > 0))
                {
                    tw.WriteLine(line + ExtendedSection);
                    line = "";
                    ExtendedSection = "";
                }

                // Text-box version of the final flush, without the extra line break.
                if ((this.ckProcessFile.Checked == false) && (line.Length > 0))
                {
                    this.txtDest.AppendText(line + ExtendedSection);
                }


                // tw exists only in file mode. Closing it flushes new_file before that file is
                // passed to UpdateEditor.
                if (tw != null)
                {
                    tw.Close();
                }
            }
            else
            {
                // Plain mode: the whole source text, line breaks included, goes through a single
                // converter call, with no field or subfield handling. Each case replaces txtDest's
                // text; with none, no case runs and txtDest stays empty.
                switch (this.gTranType)
                {
                    case Transliterate_Type.arabic2latin:
                        temp = Arabic.Arabic2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2arabic:
                        temp = Arabic.Transliterated2Arabic(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.russian2latin:
                        temp = Russian.Russian2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2russion:
                        temp = Russian.Transliterated2Russian(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.bulgarian2latin:
                        temp = Bulgarian.Bulgarian2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2bulgarian:
                        temp = Bulgarian.Transliterated2Bulgarian(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.belorussian2latin:
                        temp = Belorussian.Belorussian2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2belorussian:
                        temp = Belorussian.Transliterated2Belorussian(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.ukrainian2latin:
                        temp = Ukrainian.Ukrainian2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2ukrainian:
                        temp = Ukrainian.Transliterated2Ukrainian(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.greek2latin:
                        temp = Greek.Greek2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2greek:
                        temp = Greek.Transliterated2Greek(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.serbian2latin:
                        temp = Serbian.Serbian2Transliterated(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2serbian:
                        temp = Serbian.Transliterated2Serbian(line);
                        this.txtDest.Text = temp;
                        break;

                    case Transliterate_Type.latin2yiddish:
                        temp = Yiddish.Transliterated2Yiddish(line);
                        this.txtDest.Text = temp;
                        break;
                }
            }

            // Copies only when there is text, since Clipboard.SetText throws on an empty string.
            if ((this.txtDest.Text.Length > 0) && (this.ckProcessFile.Checked == false))
            {
                System.Windows.Forms.Clipboard.SetText(this.txtDest.Text );
                cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
            }
            else if ((this.txtDest.Text.Length == 0) && (this.ckProcessFile.Checked == false))
            {
                // Reached in text-box mode when nothing was produced, for example from empty input
                // or with gTranType left at none.
                cglobal.mglobal.RaiseMessage("No transliteration could be generated");
            }
            else if (this.ckProcessFile.Checked == true)
            {
                // File mode: the editor and both temp files go to UpdateEditor, and then the
                // dialog closes. txtDest is not used on this path.
                cglobal.mglobal.UpdateEditor(gEditor, original_file, new_file, 1, true, false);
                cglobal.mglobal.RaiseMessage("Updated file has been loaded.");
                this.Close();
            }




        }

        /// <summary>
        /// Both boxes are disabled in file mode because input comes from the editor and the output
        /// returns to it. Unchecking enables them again.
        /// </summary>
        void ckProcessFile_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckProcessFile.Checked == true)
            {
                this.txtSource.Enabled = false;
                this.txtDest.Enabled = false;
            }
            else
            {
                this.txtDest.Enabled = true;
                this.txtSource.Enabled = true;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the source box on top, the destination box below it, the file checkbox
        /// between them, and the Process and Close buttons at the bottom. It also wires the button
        /// clicks, the checkbox's CheckedChanged and the form's Load handler.
        /// </summary>
        void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSource = new RichEdit80();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDest = new RichEdit80();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.ckProcessFile = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            //groupBox1
            //
            this.groupBox1.BackColor = System.Drawing.Color.Ivory;
            this.groupBox1.Controls.Add(this.txtSource);
            this.groupBox1.Location = new System.Drawing.Point(13, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(620, 196);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Source Text";
            //
            //txtSource
            //
            this.txtSource.DetectUrls = false;
            this.txtSource.HighlightColor = System.Drawing.Color.Yellow;
            this.txtSource.Location = new System.Drawing.Point(13, 26);
            this.txtSource.Name = "txtSource";
            this.txtSource.ShouldHighlightLine = false;
            this.txtSource.Size = new System.Drawing.Size(596, 156);
            this.txtSource.TabIndex = 0;
            this.txtSource.Text = "";
            //
            //groupBox2
            //
            this.groupBox2.BackColor = System.Drawing.Color.Ivory;
            this.groupBox2.Controls.Add(this.txtDest);
            this.groupBox2.Location = new System.Drawing.Point(12, 268);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(620, 196);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Destination Text";
            //
            //txtDest
            //
            this.txtDest.DetectUrls = false;
            this.txtDest.HighlightColor = System.Drawing.Color.Yellow;
            this.txtDest.Location = new System.Drawing.Point(13, 26);
            this.txtDest.Name = "txtDest";
            this.txtDest.ShouldHighlightLine = false;
            this.txtDest.Size = new System.Drawing.Size(596, 155);
            this.txtDest.TabIndex = 0;
            this.txtDest.Text = "";
            //
            //button1
            //
            this.button1.Location = new System.Drawing.Point(188, 493);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 36);
            this.button1.TabIndex = 2;
            this.button1.Text = "Process";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            //button2
            //
            this.button2.Location = new System.Drawing.Point(329, 493);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(115, 36);
            this.button2.TabIndex = 3;
            this.button2.Text = "Close";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            //ckProcessFile
            //
            this.ckProcessFile.AutoSize = true;
            this.ckProcessFile.Location = new System.Drawing.Point(21, 212);
            this.ckProcessFile.Name = "ckProcessFile";
            this.ckProcessFile.Size = new System.Drawing.Size(153, 24);
            this.ckProcessFile.TabIndex = 4;
            this.ckProcessFile.Text = "Process the File";
            this.ckProcessFile.UseVisualStyleBackColor = true;
            this.ckProcessFile.CheckedChanged += new System.EventHandler(this.ckProcessFile_CheckedChanged);
            //
            //frmTransliterate
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(10.0f, 20.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(658, 541);
            this.Controls.Add(this.ckProcessFile);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.Name = "frmTransliterate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MarcEdit Transliteration Utility";
            this.Load += new System.EventHandler(this.frmTransliterate_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
