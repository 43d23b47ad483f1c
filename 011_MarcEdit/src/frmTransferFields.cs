/*
 * Copies chosen fields from a pasted source record into the editor record whose text contains a
 * given control number, replacing that record's own fields with the same tags. The Process click
 * collects the matching source lines, saves the editor to one temp file, rewrites it line by line
 * into a second temp file, and passes both to UpdateEditor. Records are split on blank lines, and
 * the target record is buffered so that its existing fields can be swapped for the source lines.
 * Tags the target lacks are inserted in numeric order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace MarcEdit
{
    public partial class frmtransferfields : Form
    {
        /// <summary>
        /// Must be assigned before Process is clicked; its saved text, encoding and the final
        /// update all go through this editor.
        /// </summary>
        internal meEditor gEditor;
        internal string str_source_record = "";
        internal string str_source_001 = "";

        public frmtransferfields()
        {
            InitializeComponent();
        }

        private void frmtransferfields_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string str_transfer = txt_transfer_001.Text;
            Dictionary<string, string> values = new Dictionary<string, string>();
            // RemoveEmptyEntries drops blank entries. Without it, an empty prefix would match
            // every record line.
            string[] str_trans_array = txt_transfer_fields.Text.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
            string[] str_record = txt_record.Text.Split(Environment.NewLine);
            // Sorting together with the break below means that when one entry is a prefix of
            // another, such as "=65" and "=650", the shorter one claims the line.
            Array.Sort(str_trans_array);

            //Let's see if the fields defined exist
            foreach (string s in str_record)
            {
                foreach (string fld in str_trans_array)
                {
                    if (s.StartsWith(fld))
                    {
                        if (!values.ContainsKey(fld))
                        {
                            // Repeated tags in the source are joined with newlines under one key,
                            // so a single replacement later restores every repeat.
                            values.Add(fld, s);
                            break;
                        }
                        else
                        {
                              //Add the repeated field
                              values[fld] += Environment.NewLine + s;
                              break;
                        }
                    }
                }
            }

            if (values.Count > 0)
            {
                //We've found fields to transfer
                string strTempA = cglobal.mglobal.GenerateTempFile("");
                string strTempB = cglobal.mglobal.GenerateTempFile("");
                // Saves the current editor contents to strTempA. That file is read back in the
                // editor's encoding, and the rewritten text goes to strTempB.
                this.gEditor.SaveFile(strTempA, false, false);

                StreamReader sr = new StreamReader(strTempA, gEditor.pEncoding, false);
                StreamWriter sw = new StreamWriter(strTempB, false, gEditor.pEncoding);

                string str = "";
                bool blnFound = false;
                string strBuffer = "";
                string[] sKeys = values.Keys.ToArray();
                List<string> track = new List<string>();
                bool move = false;

                MessageBox.Show(strTempA);
            
                // Scans the saved records line by line; a blank line or the end of the file
                // ends a record and triggers the write-out of the buffered record.
                while (str != null)
                {
                    str = sr.ReadLine();
                    // A null at end of file counts as blank so the last record is still flushed.
                    // The while test then ends the loop.
                    if ((str ?? "").Trim().Length == 0)
                    {
                        if (blnFound)
                        {
                            // Each placeholder sits where the target record's first line of that
                            // tag was. Keys that are replaced are removed from values, so they
                            // cannot be inserted again.
                            foreach (string s in sKeys)
                            {
                                if (strBuffer.IndexOf("{key_" + s + "}") > -1)
                                {
                                    //Replace it and remove from values;
                                    strBuffer = strBuffer.Replace("{key_" + s + "}", values[s]);
                                    values.Remove(s);
                                }
                            }

                                // Keys still left are tags the target record had no line for. They
                                // are placed by comparing numeric tags.
                                if (values.Count > 0)
                                {
                                    //Lets attempt to arrange things
                                    List<string> Compare = new List<string>();
                                    Compare.AddRange(strBuffer.Split(Environment.NewLine));
                                    // Starting at 1 means nothing is ever inserted before the
                                    // first line of the record. Keys whose tag is above every
                                    // line's tag are not inserted.
                                    for (int i = 1; i < Compare.Count; i++)
                                    {
                                        sKeys = values.Keys.ToArray();

                                        try
                                        {
                                            // Lines too short for Substring or with a non-numeric
                                            // tag throw. The empty catch then skips that line.
                                            int iTest = Convert.ToInt32(Compare[i].Substring(1, 3));
                                            foreach (string k in sKeys)
                                            {
                                                // Compares the numeric tag, so "=650" gives 650; a
                                                // key whose tag is lower than the current line's is
                                                // inserted directly before it, e.g. 600 before a 650
                                                // line.
                                                if (Convert.ToInt32(k.Substring(1, 3)) < iTest)
                                                {
                                                    //Need to move this
                                                    Compare.Insert(i, values[k]);
                                                    values.Remove(k);
                                                    break;
                                                }
                                            }
                                        }
                                        catch { }
                                    }

                                    strBuffer = string.Join(Environment.NewLine, Compare.ToArray());
                                }
                                // strBuffer already ends with a newline, so WriteLine adds the
                                // blank line that separates records.
                                sw.WriteLine(strBuffer);
                                strBuffer = "";
                                move = true;


                            blnFound = false;
                        }
                        else
                        {
                            // Records without the control number are written unchanged, as are
                            // runs of blank lines.
                            sw.WriteLine(strBuffer);
                            strBuffer = "";
                        }
                    }
                    else
                    {
                        
                        // Matches the target control number anywhere in the line with an
                        // ordinal-style comparison, so a number that is a substring of another
                        // also matches and starts buffering. An empty Transfer To box matches no
                        // record.
                        if (str_transfer.Trim().Length > 0 && str.Contains(str_transfer, StringComparison.InvariantCulture))
                        {
                            blnFound = true;
                        }

                        if (blnFound)
                        {
                            foreach (string s in sKeys)
                            {
                                if (str.StartsWith(s))
                                {
                                    // Only the first line of a given tag becomes a placeholder,
                                    // because the placeholder's value already holds all source
                                    // repeats. track is never cleared, so the same tag is also
                                    // dropped from any later matching record.
                                    if (track.Contains(s))
                                    {
                                        //Reset the str
                                        str = "";
                                    }
                                    else
                                    {
                                        str = "{key_" + s + "}";
                                        track.Add(s);
                                    }
                                }
                            }
                            // Lines cleared just above are left out of the buffer.
                            if (!(string.IsNullOrEmpty(str)))
                            {
                                strBuffer += str + Environment.NewLine;
                            }
                        }
                        else
                        {
                            // All lines of non-matching records are copied as read. So are
                            // target-record lines that come before the line holding the control
                            // number, since blnFound is only set from that line onward.
                            strBuffer += str + Environment.NewLine;
                        }
                    }
                }

                sr.Close();
                sw.Close();

                // move is set only once a matching record has been flushed. Otherwise the editor
                // is left untouched.
                if (move)
                {
                    cglobal.mglobal.UpdateEditor(gEditor, strTempA, strTempB, 1, true, false);
                }
                else
                {
                    MessageBox.Show("No change");
                }
            }
        }
    }
}
