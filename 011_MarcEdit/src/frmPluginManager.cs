/*
 * Lets the user pick bundled plugins with checkboxes and lists the third-party DLLs found in the
 * plugin folder. On load, boxes named in plugins75.txt under the config data path are ticked. Each
 * .dll in the plugin folder is then loaded and shown with its title, assembly name and version. It
 * is also registered in the shared mglobal.domains table. Save rewrites plugins75.txt from the
 * ticked boxes, asks the global object to reload plugins and closes with OK. Remove records the
 * ticked installed rows in _remove.txt in the plugin folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace MarcEdit
{
    public class frmPluginManager : Form
    {
        private IContainer components;
        private Button cmddownload;
        private Button cmdClose;
        private Button cmdRemove;
        /// <summary>
        /// Shows CheckBoxes, and the checked rows, not the selected ones, are what cmdRemove_Click
        /// writes out.
        /// </summary>
        private ListView lstInstalled;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label label2;
        private ColumnHeader columnHeader4;
        private Label lb_Available_Plugins;
        private Label label1;
        /// <summary>
        /// Only its direct CheckBox children take part in saving and restoring the plugin
        /// selection.
        /// </summary>
        private Panel panel_plugins;
        private CheckBox ck_ris;
        private CheckBox ck_bibfile;
        private CheckBox ck_microlif;
        private CheckBox ck_check_digit;
        private CheckBox ck_kbart;
        private CheckBox ck_hathi;
        private CheckBox ck_dino;
        private CheckBox ck_xmleditor;
        private CheckBox checkBox1;

        public frmPluginManager()
        {
            InitializeComponent();
        }

        private void cmddownload_Click(object sender, EventArgs e)
        {
            // An empty file is created first if none exists; the writer below then replaces its
            // whole content.
            string configPath = cglobal.mglobal.ConfigDataPath() + "plugins75.txt";
            if (!File.Exists(configPath))
            {
                File.Create(configPath).Close();
            }

            // Overwrites rather than appends, using UTF-8 without a byte order mark, the same
            // encoding CheckPlugins reads with.
            StreamWriter sw = new StreamWriter(configPath, false, new UTF8Encoding(false));
            foreach (Control c in panel_plugins.Controls)
            {
                // The exact type test skips any non-CheckBox child. Tag must be set on every box,
                // as InitializeComponent does, since it is written out.
                if (c.GetType() == typeof(CheckBox) && ((CheckBox)c).Checked)
                {
                    // For example, a ticked ck_kbart produces the line "ck_kbart", a tab, then
                    // "marc2kbart.dll".
                    string line = c.Name + "\t" + c.Tag.ToString();
                    sw.WriteLine(line);
                }
            }

            sw.Flush();
            sw.Close();
            cglobal.mglobal.RaiseMessage("Changes have been saved.");
            // Called after the writer is closed, so the reload sees the complete new list.
            cglobal.mglobal.ReLoadPlugins();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void frmPluginManager_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
            CheckPlugins();
            LoadInstalledPlugins();
        }

        /// <summary>
        /// Ticks each box whose Name equals the first tab field of a non-blank line. Unknown names
        /// are ignored. A missing file leaves every box unticked.
        /// </summary>
        private void CheckPlugins()
        {
            if (!File.Exists(cglobal.mglobal.ConfigDataPath() + "plugins75.txt"))
            {
                return;
            }

            using (StreamReader sr = new StreamReader(cglobal.mglobal.ConfigDataPath() + "plugins75.txt", new UTF8Encoding(false), false))
            {
                while (sr.Peek() > -1)
                {
                    string line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        // For the line "ck_ris\tris_to_marc.dll" the label is "ck_ris"; a line
                        // with no tab uses the whole line.
                        string label = line.Split("\t".ToCharArray())[0];
                        foreach (Control c in panel_plugins.Controls)
                        {
                            if (c.GetType() == typeof(CheckBox) && label == c.Name)
                            {
                                ((CheckBox)c).Checked = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the installed list from the plugin folder and adds any assembly not yet in
        /// mglobal.domains to it, so later form loads reuse the registered entry.
        /// </summary>
        private void LoadInstalledPlugins()
        {
            // Filled from _remove.txt keyed by the first tab field, keeping only the first
            // occurrence of each name.
            Hashtable removeVals = new Hashtable();
            this.lstInstalled.Items.Clear();
            if (File.Exists(cglobal.mglobal.PluginPath() + "_remove.txt"))
            {
                StreamReader sr = new StreamReader(cglobal.mglobal.PluginPath() + "_remove.txt");
                while (sr.Peek() > -1)
                {
                    string line = sr.ReadLine();
                    if (line.Trim().Length > 0)
                    {
                        string[] _line = line.Split("\t".ToCharArray());
                        if (!removeVals.ContainsKey(_line[0]))
                        {
                            removeVals.Add(_line[0], _line[1]);
                        }
                    }
                }
                sr.Close();
            }

            string pluginpath = cglobal.mglobal.PluginPath() + Path.DirectorySeparatorChar;
            // Failures to create the folder are swallowed, so a folder that still does not exist
            // surfaces as an exception from GetFiles.
            try 
            { 
                if (!Directory.Exists(pluginpath))
                {
                    Directory.CreateDirectory(pluginpath);
                }
            } catch {}
            string[] plugins = Directory.GetFiles(pluginpath);
            this.lstInstalled.Items.Clear();
            Assembly[] alreadyLoaded = AppDomain.CurrentDomain.GetAssemblies();
            foreach (string pl in plugins)
            {
                // Case-sensitive suffix test without a dot, so a name ending in "DLL" is skipped.
                if (pl.EndsWith("dll"))
                {
                    try
                    {
                        // LoadFrom is used to read the assembly name. The assembly kept is the one
                        // already registered under that name, or else a fresh LoadFile of the same
                        // path.
                        Assembly asmb = Assembly.LoadFrom(pl);
                        Assembly test = null;
                        FileInfo fi = new FileInfo(pl);

                        ListViewItem root = new ListViewItem();
                        ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[2];

                        if (mglobal.domains.ContainsKey(asmb.GetName().Name))
                        {
                            test = ((mglobal.plugin_funct)mglobal.domains[asmb.GetName().Name]).assembly;
                        }
                        else
                        {
                            test = Assembly.LoadFile(pl);
                        }

                        mglobal.plugin_funct p = new mglobal.plugin_funct();
                        string title = "";
                        // The title stays empty if the assembly has no AssemblyTitleAttribute, and
                        // the last one found wins if several appear.
                        foreach (var attr in test.GetCustomAttributes(false))
                        { 
                            if (attr.GetType() == System.Type.GetType("System.Reflection.AssemblyTitleAttribute"))
                            {
                                title = ((AssemblyTitleAttribute)attr).Title;
                            }
                        }

                        root.Text = title;
                        subItems[0] = new ListViewItem.ListViewSubItem();
                        subItems[0].Text = test.GetName().Name;

                        subItems[1] = new ListViewItem.ListViewSubItem();
                        subItems[1].Text = test.GetName().Version.Major
                            + "."
                            + test.GetName().Version.Minor
                            + "." + test.GetName().Version.Build;
                        root.SubItems.AddRange(subItems);
                        this.lstInstalled.Items.Add(root);

                        p.name = title;
                        p.obj_name = test.GetName().Name;
                        p.path = pl;
                        p.assembly = test;
                        // The duplicate check keeps repeated loads of this form from throwing on
                        // Add.
                        if (!mglobal.domains.ContainsKey(test.GetName().Name))
                        {
                            mglobal.domains.Add(test.GetName().Name, p);
                        }
                    }
                    catch (BadImageFormatException)
                    {
                        // A file that is not a loadable assembly is still listed, with its file
                        // name in both detail columns and an empty name column.
                        ListViewItem root = new ListViewItem();
                        ListViewItem.ListViewSubItem[] subItems = new ListViewItem.ListViewSubItem[2];

                        subItems[0] = new ListViewItem.ListViewSubItem();
                        subItems[0].Text = Path.GetFileName(pl);

                        subItems[1] = new ListViewItem.ListViewSubItem();
                        subItems[1].Text = Path.GetFileName(pl);

                        root.SubItems.AddRange(subItems);
                        this.lstInstalled.Items.Add(root);
                        mglobal.plugin_funct p = new mglobal.plugin_funct();
                        p.path = pl;
                        p.name = Path.GetFileName(pl);
                        // Registered under the file name, which matches SubItems[1] of its row so
                        // Remove can find it.
                        if (!mglobal.domains.ContainsKey(Path.GetFileName(pl)))
                        {
                            mglobal.domains.Add(Path.GetFileName(pl), p);
                        }
                    }
                    catch (System.Exception excep)
                    {
                        // Any other load error is shown raw, and that file gets no row or registry
                        // entry.
                        MessageBox.Show(excep.ToString());
                    }
                }
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // Closes without writing plugins75.txt, so ticks changed in the panel are discarded.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void lstInstalled_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lst_plugins_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void lstInstalled_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void cmdRemove_Click(object sender, EventArgs e)
        {
            // Replaces _remove.txt on each click with just the rows checked now.
            StreamWriter sw = new StreamWriter(cglobal.mglobal.PluginPath() + "_remove.txt");
            foreach (ListViewItem vw in this.lstInstalled.Items)
            {
                if (vw.Checked)
                {
                    // SubItems[1] holds the assembly name, or the file name for non-assemblies,
                    // which is the key each row was registered under.
                    mglobal.plugin_funct p = (mglobal.plugin_funct)mglobal.domains[vw.SubItems[1].Text];
                    sw.WriteLine(p.obj_name + "\t" + p.path);
                }
            }

            sw.Close();
            // Nothing is unloaded here; the message only tells the user when removal takes effect.
            System.Windows.Forms.MessageBox.Show("These plugins will be removed the next time your restart MarcEdit");
        }

        private void ck_xmleditor_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container when present, then the form's own controls through the
        /// base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each panel checkbox's Name is the key stored in plugins75.txt and its Tag is the DLL
        /// file name, so renaming a box loses that saved selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmddownload = new Button();
            this.cmdClose = new Button();
            this.cmdRemove = new Button();
            this.lstInstalled = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.label2 = new Label();
            this.lb_Available_Plugins = new Label();
            this.label1 = new Label();
            this.panel_plugins = new Panel();
            this.ck_xmleditor = new CheckBox();
            this.ck_dino = new CheckBox();
            this.ck_ris = new CheckBox();
            this.ck_bibfile = new CheckBox();
            this.ck_microlif = new CheckBox();
            this.ck_check_digit = new CheckBox();
            this.ck_kbart = new CheckBox();
            this.ck_hathi = new CheckBox();
            this.checkBox1 = new CheckBox();
            this.panel_plugins.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmddownload
            // 
            this.cmddownload.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmddownload.Location = new Point(186, 350);
            this.cmddownload.Name = "cmddownload";
            this.cmddownload.Size = new Size(102, 31);
            this.cmddownload.TabIndex = 2;
            this.cmddownload.Text = "Save";
            this.cmddownload.UseVisualStyleBackColor = true;
            this.cmddownload.Click += new EventHandler(this.cmddownload_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cmdClose.Location = new Point(324, 350);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new Size(102, 31);
            this.cmdClose.TabIndex = 3;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new EventHandler(this.cmdClose_Click);
            // 
            // cmdRemove
            // 
            this.cmdRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdRemove.Location = new Point(15, 350);
            this.cmdRemove.Name = "cmdRemove";
            this.cmdRemove.Size = new Size(102, 31);
            this.cmdRemove.TabIndex = 6;
            this.cmdRemove.Text = "Remove";
            this.cmdRemove.UseVisualStyleBackColor = true;
            this.cmdRemove.Click += new EventHandler(this.cmdRemove_Click);
            // 
            // lstInstalled
            // 
            this.lstInstalled.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstInstalled.CheckBoxes = true;
            this.lstInstalled.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4});
            this.lstInstalled.FullRowSelect = true;
            this.lstInstalled.GridLines = true;
            this.lstInstalled.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lstInstalled.Location = new Point(15, 231);
            this.lstInstalled.Name = "lstInstalled";
            this.lstInstalled.Size = new Size(599, 96);
            this.lstInstalled.TabIndex = 5;
            this.lstInstalled.UseCompatibleStateImageBehavior = false;
            this.lstInstalled.View = View.Details;
            this.lstInstalled.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.lstInstalled_ItemSelectionChanged);
            this.lstInstalled.SelectedIndexChanged += new EventHandler(this.lstInstalled_SelectedIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Name = "columnHeader2";
            this.columnHeader2.Text = "Plugin Name";
            this.columnHeader2.Width = 250;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Name = "columnHeader3";
            this.columnHeader3.Text = "Class Name";
            this.columnHeader3.Width = 176;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Name = "columnHeader4";
            this.columnHeader4.Text = "Version #:";
            this.columnHeader4.Width = 221;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
            this.label2.Location = new Point(12, 212);
            this.label2.Name = "label2";
            this.label2.Size = new Size(128, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "3rd Party Plugins:";
            // 
            // lb_Available_Plugins
            // 
            this.lb_Available_Plugins.AutoSize = true;
            this.lb_Available_Plugins.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold);
            this.lb_Available_Plugins.Location = new Point(19, 12);
            this.lb_Available_Plugins.Name = "lb_Available_Plugins";
            this.lb_Available_Plugins.Size = new Size(132, 16);
            this.lb_Available_Plugins.TabIndex = 7;
            this.lb_Available_Plugins.Text = "Available Plugins:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(41, 32);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 16);
            this.label1.TabIndex = 8;
            // 
            // panel_plugins
            // 
            this.panel_plugins.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel_plugins.AutoScroll = true;
            this.panel_plugins.Controls.Add(this.checkBox1);
            this.panel_plugins.Controls.Add(this.ck_xmleditor);
            this.panel_plugins.Controls.Add(this.ck_dino);
            this.panel_plugins.Controls.Add(this.ck_ris);
            this.panel_plugins.Controls.Add(this.ck_bibfile);
            this.panel_plugins.Controls.Add(this.ck_microlif);
            this.panel_plugins.Controls.Add(this.ck_check_digit);
            this.panel_plugins.Controls.Add(this.ck_kbart);
            this.panel_plugins.Controls.Add(this.ck_hathi);
            this.panel_plugins.Location = new Point(16, 33);
            this.panel_plugins.Name = "panel_plugins";
            this.panel_plugins.Size = new Size(587, 168);
            this.panel_plugins.TabIndex = 9;
            // 
            // ck_xmleditor
            // 
            this.ck_xmleditor.AutoSize = true;
            this.ck_xmleditor.Location = new Point(12, 178);
            this.ck_xmleditor.Name = "ck_xmleditor";
            this.ck_xmleditor.Size = new Size(90, 20);
            this.ck_xmleditor.TabIndex = 8;
            this.ck_xmleditor.Tag = "xmleditor.dll";
            this.ck_xmleditor.Text = "XML Editor";
            this.ck_xmleditor.UseVisualStyleBackColor = true;
            this.ck_xmleditor.CheckedChanged += new EventHandler(this.ck_xmleditor_CheckedChanged);
            // 
            // ck_dino
            // 
            this.ck_dino.AutoSize = true;
            this.ck_dino.Location = new Point(12, 13);
            this.ck_dino.Name = "ck_dino";
            this.ck_dino.Size = new Size(240, 20);
            this.ck_dino.TabIndex = 7;
            this.ck_dino.Tag = "homosaurus.dll";
            this.ck_dino.Text = "Homosaurus Vocabulary Processor";
            this.ck_dino.UseVisualStyleBackColor = true;
            // 
            // ck_ris
            // 
            this.ck_ris.AutoSize = true;
            this.ck_ris.Location = new Point(12, 156);
            this.ck_ris.Name = "ck_ris";
            this.ck_ris.Size = new Size(147, 20);
            this.ck_ris.TabIndex = 6;
            this.ck_ris.Tag = "ris_to_marc.dll";
            this.ck_ris.Text = "RIS => MARC Plugin";
            this.ck_ris.UseVisualStyleBackColor = true;
            // 
            // ck_bibfile
            // 
            this.ck_bibfile.AutoSize = true;
            this.ck_bibfile.Location = new Point(12, 136);
            this.ck_bibfile.Name = "ck_bibfile";
            this.ck_bibfile.Size = new Size(224, 20);
            this.ck_bibfile.TabIndex = 5;
            this.ck_bibfile.Tag = "oclc_helper.dll";
            this.ck_bibfile.Text = "OCLC Connexion Bib File Reader";
            this.ck_bibfile.UseVisualStyleBackColor = true;
            // 
            // ck_microlif
            // 
            this.ck_microlif.AutoSize = true;
            this.ck_microlif.Location = new Point(12, 116);
            this.ck_microlif.Name = "ck_microlif";
            this.ck_microlif.Size = new Size(215, 20);
            this.ck_microlif.TabIndex = 4;
            this.ck_microlif.Tag = "microlif.dll";
            this.ck_microlif.Text = "MicroLif => Mnemonic Converter";
            this.ck_microlif.UseVisualStyleBackColor = true;
            // 
            // ck_check_digit
            // 
            this.ck_check_digit.AutoSize = true;
            this.ck_check_digit.Location = new Point(12, 96);
            this.ck_check_digit.Name = "ck_check_digit";
            this.ck_check_digit.Size = new Size(131, 20);
            this.ck_check_digit.TabIndex = 3;
            this.ck_check_digit.Tag = "MakeCheckDigit.dll";
            this.ck_check_digit.Text = "Make Check Digit";
            this.ck_check_digit.UseVisualStyleBackColor = true;
            // 
            // ck_kbart
            // 
            this.ck_kbart.AutoSize = true;
            this.ck_kbart.Location = new Point(12, 76);
            this.ck_kbart.Name = "ck_kbart";
            this.ck_kbart.Size = new Size(177, 20);
            this.ck_kbart.TabIndex = 2;
            this.ck_kbart.Tag = "marc2kbart.dll";
            this.ck_kbart.Text = "MARC => Kbart Converter";
            this.ck_kbart.UseVisualStyleBackColor = true;
            // 
            // ck_hathi
            // 
            this.ck_hathi.AutoSize = true;
            this.ck_hathi.Location = new Point(12, 56);
            this.ck_hathi.Name = "ck_hathi";
            this.ck_hathi.Size = new Size(260, 20);
            this.ck_hathi.TabIndex = 1;
            this.ck_hathi.Tag = "ia2hathitrust.dll";
            this.ck_hathi.Text = "Internet Archive => HathiTrust Packager";
            this.ck_hathi.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new Point(12, 34);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(279, 20);
            this.checkBox1.TabIndex = 10;
            this.checkBox1.Tag = "veltetia.dll";
            this.checkBox1.Text = "Generate Metadata -- AI Derived Metadata";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // frmPluginManager
            // 
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(616, 401);
            this.Controls.Add(this.panel_plugins);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lb_Available_Plugins);
            this.Controls.Add(this.lstInstalled);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdRemove);
            this.Controls.Add(this.cmddownload);
            this.Font = new Font("Microsoft Sans Serif", 9.75f);
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPluginManager";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Plugin Manager";
            this.Load += new EventHandler(this.frmPluginManager_Load);
            this.panel_plugins.ResumeLayout(false);
            this.panel_plugins.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
