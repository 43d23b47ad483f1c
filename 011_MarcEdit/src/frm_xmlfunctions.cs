/*
 * Edits a tab-separated list of XML function definitions kept in a config file, whose name is read
 * from the settings and placed under the config data path. BuildLists loads the file into xmllist
 * and cmbXMLList in step, so one index picks the same entry in both. Modify copies an entry into
 * the editor and records its index in mod_int. cmdSave_Click then either appends a new line or
 * rewrites the line at that index. Delete removes the entry from both lists, rewrites the whole
 * file through SaveLists and reloads it. Every write first copies the file to a ".bak" file,
 * copies it back if the write fails, and lnkBackup_LinkClicked can restore that copy later.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frm_xmlfunctions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds mglobal.xml_funct entries in the same order as the items of cmbXMLList, so a combo
        /// index doubles as an index here and as a non-blank line number in the file.
        /// </summary>
        ArrayList xmllist = new ArrayList();
        /// <summary>
        /// Index of the entry loaded into the editor by Modify. -1 means Save appends a new line
        /// instead of replacing one.
        /// </summary>
        private int mod_int = -1;
        public frm_xmlfunctions() : base()
        {
            InitializeComponent();
            LoadForm();
        }

        internal void LoadForm()
        {


        }

        /// <summary>
        /// Any key pressed on a focused checkbox flips its state; the space bar is left to the
        /// checkbox, which flips itself.
        /// </summary>
        private void CheckBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
                return;
            bool val = ((CheckBox)sender).Checked;
            ((CheckBox)sender).Checked = !val;
        }

        private void Form_Load(object sender, System.EventArgs e)
        {
            // Label sizing runs before the lists are filled; BuildLists only touches the combo's
            // items, not the labels.
            cglobal.mglobal.SizeLabels(this, false);
            string strTempPath = "";
            // The default file name is used only when the setting is absent; the stored value is
            // relative and gets the config data path in front.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat", ref strTempPath);
            strTempPath = cglobal.mglobal.ConfigDataPath() + strTempPath;
            // A ".bak" file exists only if an earlier save or delete made one and no restore has
            // removed it since, so the restore link appears only then.
            if (File.Exists(strTempPath + ".bak")==true)
                this.lnkBackup.Visible = true;
            
            this.BuildLists();
        }

        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        private void SaveLists()
        {
            string strTempPath = "";
            string formatPath = "";
            // Resolves the same file path that BuildLists reads, so the rewrite replaces the list
            // the user sees.
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat", ref strTempPath);
            strTempPath = cglobal.mglobal.ConfigDataPath() + strTempPath;
            string backup = strTempPath + ".bak";
            // The copy is taken before FileMode.Create truncates the file, so the catch below can
            // put the previous contents back.
            System.IO.File.Copy(strTempPath, backup, true);
            try
            {
                System.IO.FileStream objStream = new System.IO.FileStream(strTempPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter stmOut = new System.IO.StreamWriter(objStream, Encoding.GetEncoding(1252));
                // Writes entries in xmllist order, so after a delete the file's lines again match
                // the indices used by the combo.
                foreach (mglobal.xml_funct item in xmllist)
                {
                    // Builds seven tab-separated fields in the order BuildLists reads them.
                    // Example: an entry named A with path p.xsl, formats 0 and 2, flags "yes" and
                    // "no" and engine 1 gives "A\tp.xsl\t0\t2\tyes\tno\t1".
                    formatPath = item.sname + "\t" + item.spath + "\t" + Convert.ToInt32(item.start).ToString() + "\t" + Convert.ToInt32(item.end).ToString() + "\t" + item.toMarc8 + "\t" + item.getRemote + "\t" + Convert.ToInt32(item.lEngine).ToString() + Environment.NewLine;
                    stmOut.Write(formatPath);
                }
                stmOut.Close();
                objStream.Close();
            }
            catch
            {
                // Restores the copy taken above, so a failed write leaves the file as it was
                // before this call.
                System.IO.File.Copy(backup, strTempPath, true);
                cglobal.mglobal.RaiseError("An error occurred while resaving the list.  Last change was not made.");
            }
        }
        private void BuildLists()
        {
            // The array is reused for every line, and each Split result is copied into it from
            // slot 0.
            string[] x = new string[7];
            string strTempPath = "";
            string strLine = "";
            mglobal.xml_funct xmlf;
            xmlf = new mglobal.xml_funct();
            // Clears the list before reading, so calling this again after a save, delete, restore
            // or wizard run never duplicates entries.
            this.xmllist.Clear();
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "", ref strTempPath);
            strTempPath = cglobal.mglobal.ConfigDataPath() + strTempPath;

            if (File.Exists(strTempPath)==true)
            {
                System.IO.FileStream objStream = new System.IO.FileStream(strTempPath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                System.IO.StreamReader stmReader = new System.IO.StreamReader(objStream, Encoding.GetEncoding(1252));
                // The combo is cleared only when the file exists; with no file, its current items
                // stay as they are.
                this.cmbXMLList.Items.Clear();
                while (stmReader.Peek() > -1)
                {
                    strLine = stmReader.ReadLine();
                    // Blank lines are skipped, so the Nth entry is the Nth non-blank line;
                    // cmdSave_Click depends on this numbering.
                    if (strLine.Trim().Length > 0)
                    {
                        strLine.Split("\t".ToCharArray()).CopyTo(x, 0);
                        xmlf.sname = x[0];
                        xmlf.spath = x[1];
                        // The stored integer is cast directly to xml_type; cmdSave_Click writes
                        // the combo's SelectedIndex in this position.
                        xmlf.start = (mglobal.xml_type)Convert.ToInt32(x[2]);
                        xmlf.end = (mglobal.xml_type)Convert.ToInt32(x[3]);
                        // Slots that are still null get defaults: empty flags and engine 0, which
                        // Modify shows as the Default engine.
                        if (x[4] == null) x[4] = "";
                        if (x[5] == null) x[5] = "";
                        if (x[6] == null) x[6] = "0";
                        xmlf.toMarc8 = x[4];
                        xmlf.getRemote = x[5];
                        xmlf.lEngine = Convert.ToInt32(x[6]);
                        this.cmbXMLList.Items.Add(xmlf.sname);
                        this.xmllist.Add(xmlf);
                    };
                };
                stmReader.Close();
                objStream.Close();
            };
        }
        private void cmdSave_Click(object sender, System.EventArgs e)
        {
            string strTempPath = "";
            string formatPath = "";
            int int_start = 0;
            int int_end = 0;
            // The MARC-8 flag stays "no" whenever its checkbox is disabled, whatever its checked
            // state.
            string str_Marc8 = "no";
            string str_remote = "no";
            string xsltEngine = "0";
            if ((this.txtFunctionName.Text.Length == 0) )
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(MarcEdit.cglobal.objDoc, "messages", "general/alias_undefined", "Alias cannot be left undefined."));
                return;
            };
            if ((this.txtXSLTPath.Text.Length == 0) )
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(MarcEdit.cglobal.objDoc, "messages", "general/xslt_undefined", "XSLT Path cannot be left undefined."));
                return;
            };
            if ((this.ck_Marc8.Enabled == true))
            {
                if (this.ck_Marc8.Checked==true)
                {
                    str_Marc8 = "yes";
                }
                else
                {
                    str_Marc8 = "no";
                };
            };
            if ((this.ck_remote.Checked == true))
            {
                str_remote = "yes";
            }
            else
            {
                str_remote = "no";
            };
            // The engine code is 1 for MSXML, 2 for SAXON and 0 otherwise; Modify maps the same
            // codes back to the radio buttons.
            if ((this.opt_msxml.Checked==true))
            {
                xsltEngine = "1";
            }
            else
            {
                if ((this.opt_saxon.Checked == true))
                {
                    xsltEngine = "2";
                }
            };
            // Both formats must be chosen. The combo index is stored as is, and its item order
            // matches the xml_type mapping in Modify.
            if ((this.cmbOriginalFormat.SelectedIndex > -1))
            {
                int_start = this.cmbOriginalFormat.SelectedIndex;
            }
            else
            {
                cglobal.mglobal.RaiseError("You must set an original format");
                return;
            };
            if ((this.cmbFinalFormat.SelectedIndex > -1))
            {
                int_end = this.cmbFinalFormat.SelectedIndex;
            }
            else
            {
                cglobal.mglobal.RaiseError("You must set a final format");
                return;
            };
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat", ref strTempPath);
            strTempPath = cglobal.mglobal.ConfigDataPath() + strTempPath;
            string backup = strTempPath + ".bak";
            // Creating an empty file first gives File.Copy a source, so the first save on a new
            // install still produces a backup.
            if (File.Exists(strTempPath) == false)
                File.WriteAllText(strTempPath, "");
            System.IO.File.Copy(strTempPath, backup, true);
            try
            {
                System.IO.StreamReader rStream = new System.IO.StreamReader(strTempPath, Encoding.GetEncoding(1252));
                string strLine = "";
                string contents = "";

                while (rStream.Peek() > -1)
                {
                    strLine = rStream.ReadLine();
                    if (strLine.Trim().Length > 0)
                    {
                        // Non-blank lines are collected with "\n" after each, so their positions
                        // match the xmllist indices from BuildLists.
                        contents = contents + strLine + "\n";
                    }
                };
                rStream.Close();

                formatPath = this.txtFunctionName.Text + "\t" + this.txtXSLTPath.Text + "\t" + int_start.ToString() + "\t" + int_end.ToString() + "\t" + str_Marc8 + "\t" + str_remote + "\t" + xsltEngine;
                // A new entry is appended to the end and leaves every other line untouched.
                if ((this.mod_int == -1))
                {
                    System.IO.FileStream objStream = new System.IO.FileStream(strTempPath, System.IO.FileMode.Append, System.IO.FileAccess.Write);
                    System.IO.StreamWriter stmOut = new System.IO.StreamWriter(objStream, Encoding.GetEncoding(1252));
                    stmOut.WriteLine(formatPath);
                    stmOut.Close();
                    objStream.Close();
                }
                else
                {
                    System.IO.FileStream objStream = new System.IO.FileStream(strTempPath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter stmOut = new System.IO.StreamWriter(objStream, Encoding.GetEncoding(1252));
                    // The trailing "\n" produces a final empty element. Example: "A\nB\n" splits
                    // into A, B and an empty string; with mod_int 1, B is replaced, and the empty
                    // element is written as a blank line that BuildLists skips.
                    string[] list = contents.Split("\n".ToCharArray());
                    list[this.mod_int] = formatPath;
                    for(int i = 0; i < list.Length; i++)
                    {
                        stmOut.WriteLine(list[i]);
                    }

                    stmOut.Close();
                    objStream.Close();
                }
            }
            catch
            {
                System.IO.File.Copy(backup, strTempPath, true);
                cglobal.mglobal.RaiseError("An error occurred while resaving the list.  Last change was not made.");
            }
            // The form closes after a save attempt, whether or not the write succeeded, and the
            // owner form is shown again.
            this.Close();
            this.Owner.Show();
        }

        private void lnkModify_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            int intindex = this.cmbXMLList.SelectedIndex;
            if (intindex == -1)
            {
                cglobal.mglobal.RaiseError("You must select an item from the Functions list");
                return;
            }

            // Copies the chosen entry into the editor; mod_int makes the next Save replace this
            // entry's line.
            if ((intindex >= 0))
            {
                mglobal.xml_funct xmlf;
                xmlf = (mglobal.xml_funct)this.xmllist[intindex];
                this.mod_int = intindex;
                this.txtFunctionName.Text = xmlf.sname;
                this.txtXSLTPath.Text = xmlf.spath;
                if (xmlf.lEngine == 1)
                {
                    this.opt_msxml.Checked = true;
                }
                else if (xmlf.lEngine == 2)
                {
                    this.opt_saxon.Checked = true;
                }
                else
                {
                    this.opt_default.Checked = true;
                }

                // The MARC-8 checkbox is enabled only when the entry has "yes". Otherwise it is
                // unchecked and keeps its current enabled state.
                if ((xmlf.toMarc8.ToLower() == "yes"))
                {
                    this.ck_Marc8.Enabled = true;
                    this.ck_Marc8.Checked = true;
                }
                else
                {
                    this.ck_Marc8.Checked = false;
                };
                if ((xmlf.getRemote.ToLower() == "yes"))
                {
                    this.ck_remote.Checked = true;
                }
                else
                {
                    this.ck_remote.Checked = false;
                }

                // Maps the stored type to a combo index; any unlisted value falls back to index 0
                // (MARC).
                switch (xmlf.start)
                {
                    case (mglobal.xml_type.marc):
                        {
                            this.cmbOriginalFormat.SelectedIndex = 0;
                            break;
                        }

                    case (mglobal.xml_type.xmlmarc):
                        {
                            this.cmbOriginalFormat.SelectedIndex = 1;
                            break;
                        }

                    case (mglobal.xml_type.other):
                        {
                            this.cmbOriginalFormat.SelectedIndex = 2;
                            break;
                        }
                    case (mglobal.xml_type.json):
                        {
                            this.cmbOriginalFormat.SelectedIndex = 3;
                            break;
                        }

                    default:
                        {
                            this.cmbOriginalFormat.SelectedIndex = 0;
                            break;
                        }
                }

                // The final-format combo has three items, so json has no case here and falls to
                // the default index 0.
                switch (xmlf.end)
                {
                    case (mglobal.xml_type.marc):
                        {
                            this.cmbFinalFormat.SelectedIndex = 0;
                            break;
                        }

                    case (mglobal.xml_type.xmlmarc):
                        {
                            this.cmbFinalFormat.SelectedIndex = 1;
                            break;
                        }

                    case (mglobal.xml_type.other):
                        {
                            this.cmbFinalFormat.SelectedIndex = 2;
                            break;
                        }

                    default:
                        {
                            this.cmbFinalFormat.SelectedIndex = 0;
                            break;
                        }
                }
            }
            else
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(MarcEdit.cglobal.objDoc, "messages", "general/item_undefined", "Operation cannot be completed.  No item was selected."));
            }
        }

        private void lnkDelete_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            int intindex = this.cmbXMLList.SelectedIndex;
            // Both lists drop the same index, so they stay aligned before SaveLists writes xmllist
            // out.
            if ((intindex >= 0))
            {
                this.cmbXMLList.Items.RemoveAt(intindex);
                this.xmllist.RemoveAt(intindex);
                // Keeps mod_int on the same entry after the shift. Example: editing index 3 and
                // deleting index 1 leaves mod_int at 2. Deleting the edited entry resets it to -1,
                // so a later Save appends.
                if (intindex < this.mod_int)
                    this.mod_int--;
                else if (intindex == this.mod_int)
                    this.mod_int = -1;
                this.SaveLists();
                // Reloads from the file just written, so the combo and xmllist reflect exactly
                // what was saved.
                this.BuildLists();
            }
            else
            {
                cglobal.mglobal.RaiseMessage(cglobal.cxmlini.LoadDictionary(MarcEdit.cglobal.objDoc, "messages", "general/item_undefined", "Operation cannot be completed.  No item was selected."));
            }
        }

        private void lnkAdd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Resetting mod_int makes the next Save append. The format combos and the MARC-8
            // enabled state are left as they were.
            this.mod_int = -1;
            this.txtFunctionName.Text = "";
            this.txtXSLTPath.Text = "";
            this.ck_Marc8.Checked = false;
            this.ck_remote.Checked = false;
            this.opt_default.Checked = true;
        }

        private void lnkXMLFunctionWizard_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // ShowDialog blocks until the wizard closes; the list is then reread from the file.
            frmXMLProfilerWizard frmWizard = new frmXMLProfilerWizard();
            frmWizard.ShowDialog();
            BuildLists();
        }

        private void cmdListXSLT_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://xslt-files.example/marcedit_xslt_files");
        }

        private void cmdOpen_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog objOpenFile;
            objOpenFile = new OpenFileDialog();
            objOpenFile.Filter = "XSLT Files (*.xsl)|*.xsl|XQuery Files (*.xqy)|*.xqy|All Files (*.*)|*.*";
            objOpenFile.InitialDirectory = MarcEdit.cglobal.mglobal.XSLTPath();
            // Sets the starting directory for the dialog; the chosen path is only copied into the
            // text box and is saved only by cmdSave_Click.
            objOpenFile.FilterIndex = 0;
            if ((objOpenFile.ShowDialog() == DialogResult.OK))
            {
                this.txtXSLTPath.Text = objOpenFile.FileName;
            };

        }

        private void lnkBackup_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strTemp = "";
            cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(), "configs", "xml_function_list", "function_list.dat", ref strTemp);
            strTemp = cglobal.mglobal.ConfigDataPath() + strTemp;
            string backup = strTemp + ".bak";
            if (File.Exists(backup) == true)
            {
                if (MessageBox.Show("Are you sure you want to restore your XML functions list from backup?", "Restore XML Function List?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        // The backup overwrites the current list and is then reloaded. The ".bak"
                        // file is deleted only after both steps succeed, so a failure keeps it
                        // available.
                        File.Copy(backup, strTemp, true);
                        this.BuildLists();
                        File.Delete(backup);
                        cglobal.mglobal.RaiseMessage("XML list restored.");
                    }
                    catch
                    {
                        cglobal.mglobal.RaiseError("Unable to restore file.  Make sure no other process is accessing these files.");
                    }
                }
            }

        }
    }
}
