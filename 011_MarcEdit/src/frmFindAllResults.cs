/*
 * Shows the hits of a find-all search as a two-column list of found text and action, and lets the
 * user act on them against a meEditor. Each row's second subitem carries in its Name a one-based
 * record number, which the jump and extract actions read back. JumpToPage turns that number into
 * an editor page and a record on it, then reruns a find there so the hit is highlighted. The copy
 * and save actions write find_objects when it has lines and the list rows otherwise. Column clicks
 * re-sort both the list and find_objects, and oldSelection lets a reactivated window reselect the
 * row last jumped from.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace MarcEdit
{
  /// <summary>
  /// Summary description for frmFindAllResults.
  /// </summary>
  #region Public Classes
  public class frmFindAllResults : Form
  {
    #region Class variables
    /// <summary>
    /// Read by the jump and extract actions, so both need it set; FindUpdate falls back to a
    /// parameterless FindReplace when it is null.
    /// </summary>
    public meEditor objEditor;
    System.ComponentModel.IContainer components;
    ListViewColumnSorter lvwColumnSorter;
    /// <summary>
    /// Set true after a click on column 0 and false after any other column click.
    /// </summary>
    private bool numberSort = true;
    /// <summary>
    /// gFindString, isRegEx and isMatch are copied into a new FindReplace by FindUpdate.
    /// </summary>
    internal string gFindString = "";
    internal bool isRegEx = false;
    internal bool isMatch = false;
    /// <summary>
    /// Index of the row last jumped from, or -1 for none; the Activated handler reselects it.
    /// </summary>
    internal int oldSelection = -1;
    /// <summary>
    /// Lines that, when the list is non-empty, copy and save write instead of the rows; column
    /// clicks re-sort it.
    /// </summary>
    internal List<String> find_objects = null;
    private System.Windows.Forms.ColumnHeader columnHeader2;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.Button button1;
    internal System.Windows.Forms.ListView lstresults;
    private System.Drawing.Printing.PrintDocument printDocument1;
    private System.Windows.Forms.PrintDialog printDialog1;
    private System.Windows.Forms.PictureBox pic_Copy;
    private System.Windows.Forms.PictureBox pic_save;
    internal System.Windows.Forms.Label lb_result_num;
    private System.Windows.Forms.GroupBox groupBox1;
    private LinkLabelEx lnkEditQuery;
    private LinkLabelEx lnkJump;
    private System.Windows.Forms.LinkLabel lnkExtractFound;
    #endregion
    
    #region Constructors
    public frmFindAllResults(meEditor frm = null)
    {
      this.objEditor = frm;
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // lstresults.Sort() in the column-click handler orders rows by this sorter's SortColumn and
      // Order.
      this.lvwColumnSorter = new ListViewColumnSorter();
      this.lstresults.ListViewItemSorter = this.lvwColumnSorter;

      oldSelection = -1;
    }

    #endregion

    #region Events
    #region Button events
    private void button1_Click(object sender, EventArgs e)
    {
      
      this.Close();
    }

    /// <summary>
    /// Works out the page and the record on that page for the selected row's record number, moves
    /// the editor caret there, and highlights the found text.
    /// </summary>
    private void JumpToPage()
    {
      if (lstresults.SelectedItems.Count > 0)
      {
        this.oldSelection = this.lstresults.SelectedIndices[0];

        long totalrecords = this.objEditor.TotalRecords;
        long pages = this.objEditor.MaxPage;
        string RPP = "";
        cglobal.cxmlini.GetSettings(cglobal.mglobal.XMLPath(),
             "settings", "recordsperpage", "100", ref RPP);

        int location = System.Convert.ToInt32(this.lstresults.SelectedItems[0].SubItems[1].Name);
        int pagelocation = 0;
        // Ceiling division: with 100 records per page, record 250 gives 250 % 100 = 50, so page
        // 250 / 100 + 1 = 3; record 200 gives remainder 0, so page 2.
        if ((location % System.Convert.ToInt32(RPP)) != 0)
          pagelocation = (location / System.Convert.ToInt32(RPP)) + 1;
        else
          pagelocation = (location / System.Convert.ToInt32(RPP));

        this.objEditor.JumpToPage(pagelocation);
        this.objEditor.rtxt_Edit.SelectionStart = 0;
        Application.DoEvents();
        
        try
        {
          int rl = 0;
          int position = location % System.Convert.ToInt32(RPP);
          int offset = 0;
          int ptr = 0;
          int linelength = 0;
          int LB_Length = 0;

          // A zero remainder means the last record on a page; position is then set to the full
          // record number.
          if (position == 0)
            position = location;

          // Offsets assume one break style for the whole text: two characters if any CRLF appears,
          // otherwise one.
          if (this.objEditor.rtxt_Edit.Text.IndexOf("\r\n") > -1)
            LB_Length = 2;
          else
            LB_Length = 1;


          bool jumpToLocation = false;
          foreach (string line in this.objEditor.rtxt_Edit.Lines)
          {
            offset += line.Length + LB_Length;
            // Only lines starting with =ldr or =000, in any case, are counted as record starts;
            // ptr counts them from zero.
            if (line.ToLower().StartsWith("=ldr") ||
              line.ToLower().StartsWith("=000"))
            {
              linelength = line.Length;
              if (position == ptr)
              {
                try
                {
                  // The second assignment replaces the first; it steps back from rl, the offset
                  // just past the previous counted leader line, by this line's length, the break
                  // and one character.
                  this.objEditor.rtxt_Edit.SelectionStart = offset - LB_Length;
                  this.objEditor.rtxt_Edit.SelectionStart = rl - line.Length - LB_Length - 1;
                }
                catch
                { 
                  // SelectionStart rejects a negative value, so an out-of-range result puts the
                  // caret at the start instead.
                  this.objEditor.rtxt_Edit.SelectionStart = 0;
                }

                Application.DoEvents();
                jumpToLocation = true;
                break;
              }
              rl = offset;
              ptr++;
            }
          }

          // When no leader index matched position, the values left by the last counted leader line
          // are used.
          if(!jumpToLocation)
          {
            this.objEditor.rtxt_Edit.SelectionStart = offset - LB_Length;
            this.objEditor.rtxt_Edit.SelectionStart = rl - linelength - LB_Length - 1;
            Application.DoEvents();
            jumpToLocation = true;
          }


          //Let's select the text in the display
          if (jumpToLocation)
          {
            // The row's found text is searched again from the new caret so the hit is selected;
            // the outer catch swallows any failure in these steps.
            FindReplace fr = new FindReplace(this.objEditor);
            fr.txt_F_Find.Text = this.lstresults.SelectedItems[0].SubItems[0].Text;
            fr.ProcessFindRequest(false, true);
            fr.Close();
          }
        }
        catch
        {
        }
      }
      else
      {
        cglobal.mglobal.RaiseMessage("Must select a record to jump to");
      }
    }
    #endregion

    #region List Events
    /// <summary>
    /// Clicking the sorted column flips its direction; clicking another column sorts it ascending.
    /// </summary>
    private void lstresults_ColumnClick(object sender, ColumnClickEventArgs e)
    {
      // Determine if clicked column is already the column that is being sorted.
      if (e.Column == this.lvwColumnSorter.SortColumn)
      {
        // Reverse the current sort direction for this column.
        if (this.lvwColumnSorter.Order == SortOrder.Ascending)
        {
          this.lvwColumnSorter.Order = SortOrder.Descending;
        }
        else
        {
          this.lvwColumnSorter.Order = SortOrder.Ascending;
        }
      }
      else
      {
        // Set the column number that is to be sorted; default to ascending.
        this.lvwColumnSorter.SortColumn = e.Column;
        this.lvwColumnSorter.Order = SortOrder.Ascending;
      }
      
      // Perform the sort with these new sort options.
      this.lstresults.Sort();

      if (find_objects != null)
      {
        // find_objects is sorted in natural string order, reversed for descending, whichever
        // column was clicked.
        find_objects.Sort((a, b) =>
        {
          int r = StringLogicalComparer.Compare(a, b);
          if (this.lvwColumnSorter.Order == SortOrder.Ascending)
          {
            return r;
          }
          else {
            return -r;
          }
        });
      }
    

      if (e.Column == 0)
      {
        this.numberSort = true;
      }
      else
      {
        this.numberSort = false;
      }
    }
    #endregion

    /// <summary>
    /// Opens a find dialog preloaded with this search, runs it, and closes this results window.
    /// </summary>
    void FindUpdate()
    {
      FindReplace fr = null;
      
      if(this.objEditor != null)
        fr = new FindReplace(this.objEditor);
      else
        fr = new FindReplace();

      fr.txt_F_Find.Text = this.gFindString;
      // Regex takes precedence, so match case is only set when regex is off.
      if (this.isRegEx == true)
        fr.ck_find_regex.Checked = true;
      else if (this.isMatch == true)
        fr.ck_f_match_case.Checked = true;

      fr.cmdNav_Find_Click(this, new System.EventArgs());
     
      fr.Show();
      this.Close();
    }


    private void lstresults_SelectedIndexChanged(object sender, EventArgs e)
    {
    }
    #endregion

    private void frmFindAllResults_Load(object sender, EventArgs e)
    {
      if (this.lstresults.SelectedItems.Count == 0)
      {
        // Items[0] needs the list to hold at least one row.
        this.lstresults.Items[0].Selected = true;
      }
      
      cglobal.mglobal.SizeLabels(this, false);
    }

    /// <summary>
    /// Saves the results as text to a file picked by the user; an empty path from the dialog means
    /// nothing is written.
    /// </summary>
    private void pic_Print_Click(object sender, EventArgs e)
    {
      string save_file = cglobal.mglobal.SaveFile("", "Text Files (*.txt)|*.txt|All Files (*.*)|*.*","*.txt","Save File");

      if (save_file != "")
      {
        StringBuilder sb = new StringBuilder();

        if (find_objects != null && find_objects.Count > 0)
        {
          for (int i = find_objects.Count, x = 0; x < i; x++)
          {
            sb.AppendLine(find_objects[x]);
          }
        }
        else{
          for (int i = this.lstresults.Items.Count, x = 0; x < i; x++)
          {
            // Without find_objects each row is written as found text, a tab, then the action
            // column.
            sb.AppendLine(this.lstresults.Items[x].SubItems[0].Text + "\t" + lstresults.Items[x].SubItems[1].Text);
          }
        }

        // Encoding.UTF8 writes a byte-order mark, and WriteLine adds one more line break after the
        // last appended line.
        System.IO.StreamWriter sw = new System.IO.StreamWriter(save_file, false, System.Text.Encoding.UTF8);
        sw.WriteLine(sb.ToString());
        sw.Close();
        cglobal.mglobal.RaiseMessage("Content has been saved.");
      }
    }

    /// <summary>
    /// Builds the same text as the save action and places it on the clipboard.
    /// </summary>
    private void pic_Copy_Click(object sender, EventArgs e)
    {
      StringBuilder sb = new StringBuilder();

      if (find_objects != null && find_objects.Count > 0)
      {
        for (int i = find_objects.Count, x = 0; x < i; x++)
        {
          sb.AppendLine(find_objects[x]);
        }
      }
      else
      {
        for (int i = this.lstresults.Items.Count, x = 0; x < i; x++)
        {
          sb.AppendLine(this.lstresults.Items[x].SubItems[0].Text + "\t" + lstresults.Items[x].SubItems[1].Text);
        }
      }

      // Clipboard failures are swallowed, so no message is shown in that case.
      try
      {
        Clipboard.SetText(sb.ToString());
        cglobal.mglobal.RaiseMessage("Content saved to the clipboard");
      }
      catch
      {
      }

    }

    private void frmFindAllResults_Activated(object sender, EventArgs e)
    {
      if (this.oldSelection > -1)
      {
        this.lstresults.Items[this.oldSelection].Selected = true;
      }
    }

    private void LnkJump_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      JumpToPage();
    }

    private void LnkEditQuery_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      FindUpdate();
    }

    private void lstresults_DoubleClick(object sender, EventArgs e)
    {
      JumpToPage();
    }

    /// <summary>
    /// Writes every record that has at least one row in the list to a new file, in their order in
    /// the editor.
    /// </summary>
    private void lnkExtractFound_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      var title = "";
      title = cglobal.mglobal.SaveFile("", "MARC Text File (*.mrk)|*.mrk|All Files (*.*)|*.*", ".mrk", "Save Extracted File");

      if (String.IsNullOrEmpty(title))
      {
        cglobal.mglobal.RaiseError("You must specify a save file location.");
        return;
      }

      List<int> recordsFound = new List<int>();

      //First let's convert the results window to a record set we can submit to the extract function
      foreach (ListViewItem item in this.lstresults.Items)
      {
        // Record numbers are one-based; subtracting one gives zero-based positions, and repeats
        // are kept once, so rows for records 3, 3 and 7 give {2, 6}.
        int recordPosition = System.Convert.ToInt32(item.SubItems[1].Name) - 1;
        if (!recordsFound.Contains(recordPosition))
          recordsFound.Add(recordPosition);
      }

      // The editor content is written to a temporary file first so records can be read line by
      // line in the editor's encoding.
      string tfile = cglobal.mglobal.GenerateTempFile("");
      this.objEditor.SaveFile(tfile, false, false);

      // Output is UTF-8 without a byte-order mark.
      StreamWriter sw = new StreamWriter(title, false, new UTF8Encoding(false));

      int position = 0;
      using (StreamReader sr = new StreamReader(tfile, this.objEditor.pEncoding))
      {
        StringBuilder sb = new StringBuilder();
        string line = "";

        while (sr.Peek() > -1)
        {
          line = sr.ReadLine();
          // A blank line ends a record. The last line of the file also closes the record, and that
          // line is appended first when it is not blank.
          if (line.Trim().Length == 0 || sr.Peek() == -1)
          {
            if (line.Trim().Length > 0)
              sb.Append(line + System.Environment.NewLine);
            if (recordsFound.Contains(position))
            {
              sw.WriteLine(sb.ToString());
            }
            // Every blank line advances position, so two blank lines in a row count as an empty
            // record.
            position++;
            sb = new StringBuilder();
          }
          else
          {
            sb.Append(line + System.Environment.NewLine);
          }
        }
      }

      sw.Close();
      cglobal.mglobal.RaiseMessage("Records have been extracted and saved into: \n" + title);
      

    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Lays out the list, buttons and action links and wires their events; pic_save's Click goes to
    /// pic_Print_Click.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFindAllResults));
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.lstresults = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.button1 = new System.Windows.Forms.Button();
      this.printDocument1 = new System.Drawing.Printing.PrintDocument();
      this.printDialog1 = new System.Windows.Forms.PrintDialog();
      this.pic_Copy = new System.Windows.Forms.PictureBox();
      this.pic_save = new System.Windows.Forms.PictureBox();
      this.lb_result_num = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lnkExtractFound = new System.Windows.Forms.LinkLabel();
      this.lnkEditQuery = new LinkLabelEx();
      this.lnkJump = new LinkLabelEx();
      ((System.ComponentModel.ISupportInitialize)(this.pic_Copy)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pic_save)).BeginInit();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // columnHeader2
      // 
      this.columnHeader2.Text = "Action";
      this.columnHeader2.Width = 198;
      // 
      // lstresults
      // 
      this.lstresults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lstresults.BackColor = System.Drawing.Color.White;
      this.lstresults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
      this.lstresults.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.lstresults.FullRowSelect = true;
      this.lstresults.GridLines = true;
      this.lstresults.Location = new System.Drawing.Point(3, 51);
      this.lstresults.MultiSelect = false;
      this.lstresults.Name = "lstresults";
      this.lstresults.Size = new System.Drawing.Size(631, 235);
      this.lstresults.TabIndex = 2;
      this.lstresults.UseCompatibleStateImageBehavior = false;
      this.lstresults.View = System.Windows.Forms.View.Details;
      this.lstresults.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstresults_ColumnClick);
      this.lstresults.SelectedIndexChanged += new System.EventHandler(this.lstresults_SelectedIndexChanged);
      this.lstresults.DoubleClick += new System.EventHandler(this.lstresults_DoubleClick);
      // 
      // columnHeader1
      // 
      this.columnHeader1.Text = "Found Text";
      this.columnHeader1.Width = 384;
      // 
      // button1
      // 
      this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.button1.Location = new System.Drawing.Point(505, 380);
      this.button1.Name = "button1";
      this.button1.Size = new System.Drawing.Size(117, 31);
      this.button1.TabIndex = 3;
      this.button1.Text = "&Close";
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new System.EventHandler(this.button1_Click);
      // 
      // printDialog1
      // 
      this.printDialog1.Document = this.printDocument1;
      this.printDialog1.UseEXDialog = true;
      // 
      // pic_Copy
      // 
      this.pic_Copy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pic_Copy.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pic_Copy.Image = global::MarcEdit.Properties.Resources.copy;
      this.pic_Copy.Location = new System.Drawing.Point(5, 292);
      this.pic_Copy.Name = "pic_Copy";
      this.pic_Copy.Size = new System.Drawing.Size(16, 16);
      this.pic_Copy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pic_Copy.TabIndex = 6;
      this.pic_Copy.TabStop = false;
      this.pic_Copy.Click += new System.EventHandler(this.pic_Copy_Click);
      // 
      // pic_save
      // 
      this.pic_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.pic_save.Cursor = System.Windows.Forms.Cursors.Hand;
      this.pic_save.Image = global::MarcEdit.Properties.Resources.save;
      this.pic_save.Location = new System.Drawing.Point(27, 292);
      this.pic_save.Name = "pic_save";
      this.pic_save.Size = new System.Drawing.Size(16, 16);
      this.pic_save.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pic_save.TabIndex = 7;
      this.pic_save.TabStop = false;
      this.pic_save.Click += new System.EventHandler(this.pic_Print_Click);
      // 
      // lb_result_num
      // 
      this.lb_result_num.AutoSize = true;
      this.lb_result_num.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.lb_result_num.Location = new System.Drawing.Point(8, 12);
      this.lb_result_num.Name = "lb_result_num";
      this.lb_result_num.Size = new System.Drawing.Size(254, 16);
      this.lb_result_num.TabIndex = 8;
      this.lb_result_num.Text = "{search_string} was found {#} times.";
      // 
      // groupBox1
      // 
      this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox1.BackColor = System.Drawing.Color.Ivory;
      this.groupBox1.Controls.Add(this.lnkExtractFound);
      this.groupBox1.Controls.Add(this.lnkEditQuery);
      this.groupBox1.Controls.Add(this.lnkJump);
      this.groupBox1.Location = new System.Drawing.Point(5, 310);
      this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
      this.groupBox1.Size = new System.Drawing.Size(393, 101);
      this.groupBox1.TabIndex = 9;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Actions";
      // 
      // lnkExtractFound
      // 
      this.lnkExtractFound.AutoSize = true;
      this.lnkExtractFound.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.lnkExtractFound.Location = new System.Drawing.Point(29, 76);
      this.lnkExtractFound.Name = "lnkExtractFound";
      this.lnkExtractFound.Size = new System.Drawing.Size(143, 16);
      this.lnkExtractFound.TabIndex = 2;
      this.lnkExtractFound.TabStop = true;
      this.lnkExtractFound.Text = "E&xtract Found Records";
      this.lnkExtractFound.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExtractFound_LinkClicked);
      // 
      // lnkEditQuery
      // 
      this.lnkEditQuery.AutoSize = true;
      this.lnkEditQuery.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.lnkEditQuery.Location = new System.Drawing.Point(29, 52);
      this.lnkEditQuery.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.lnkEditQuery.Name = "lnkEditQuery";
      this.lnkEditQuery.Size = new System.Drawing.Size(98, 16);
      this.lnkEditQuery.TabIndex = 1;
      this.lnkEditQuery.TabStop = true;
      this.lnkEditQuery.Text = "&Edit Find Query";
      this.lnkEditQuery.VisitedLinkColor = System.Drawing.Color.Blue;
      this.lnkEditQuery.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkEditQuery_LinkClicked);
      // 
      // lnkJump
      // 
      this.lnkJump.AutoSize = true;
      this.lnkJump.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
      this.lnkJump.Location = new System.Drawing.Point(29, 28);
      this.lnkJump.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.lnkJump.Name = "lnkJump";
      this.lnkJump.Size = new System.Drawing.Size(102, 16);
      this.lnkJump.TabIndex = 0;
      this.lnkJump.TabStop = true;
      this.lnkJump.Text = "&Jump to Record";
      this.lnkJump.VisitedLinkColor = System.Drawing.Color.Blue;
      this.lnkJump.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkJump_LinkClicked);
      // 
      // frmFindAllResults
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(639, 421);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.lb_result_num);
      this.Controls.Add(this.pic_save);
      this.Controls.Add(this.pic_Copy);
      this.Controls.Add(this.lstresults);
      this.Controls.Add(this.button1);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "frmFindAllResults";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Find All Results";
      this.Activated += new System.EventHandler(this.frmFindAllResults_Activated);
      this.Load += new System.EventHandler(this.frmFindAllResults_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pic_Copy)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pic_save)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
  #endregion
}
