/*
 * A Windows Forms dialog for entering a lesson's title, description and URLs, ticking feature
 * groups in a checkbox tree, and listing exercises by order and title. InitializeComponent builds
 * every control and attaches the button handlers, so it must run in the constructor before the
 * form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

using System.Xml.XPath;

namespace MarcEdit
{
	public class frmLessonBuilder : Form
	{
		private struct Lesson_Structure
		{
			public int iorder;
			public string sTitle;
			public string sDescription;
			public string sExerciseURI;

			public Lesson_Structure(int porder = -1, string pTitle = "", string pDescription = "", string pExerciseURI = "")
			{
				iorder = porder;
				sTitle = pTitle;
				sDescription = pDescription;
				sExerciseURI = pExerciseURI;
			}
		}

		private System.ComponentModel.IContainer components = null;
		private GroupBox glessonprop;
		private TextBox txtLessonDataURL;
		private Label label4;
		private TextBox txtLessonURL;
		private Label label3;
		private TextBox txtLessonDescription;
		private Label label2;
		private TextBox txtLessonTitle;
		private Label label1;
		private GroupBox groupBox1;
		private TreeView permission_groups;
		private GroupBox groupBox2;
		private Button cmdDelete;
		private Button cmdEdit;
		private Label label5;
		private ListView lstLesson;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private Button cmdAdd;
		private TextBox txtLessonItemUrl;
		private Label label6;
		private TextBox txtLessonItemDescription;
		private Label label7;
		private TextBox txtLessonItemTitle;
		private Label label8;
		private Button button4;
		private Button button5;
		private PictureBox pictureBox1;

		public frmLessonBuilder()
		{
			InitializeComponent();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			int edit = lstLesson.SelectedIndices.Count;
		}

		/// <summary>
		/// Removes only the first selected exercise row; if nothing is selected, the list is left
		/// unchanged.
		/// </summary>
		private void button3_Click(object sender, EventArgs e)
		{
			if (lstLesson.SelectedIndices.Count > 0)
				lstLesson.Items.RemoveAt(lstLesson.SelectedIndices[0]);
		}

		private void button5_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void cmdAdd_Click(object sender, EventArgs e)
		{
		
		}

		private void frmLessonBuilder_Load(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Disposes the component container only during explicit disposal, then lets the base Form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Child tree nodes are created before their group nodes, because each group's constructor
		/// takes its children as an array; only the eight top-level groups go into AddRange.
		/// </summary>
		private void InitializeComponent()
		{
			TreeNode node_tools = new TreeNode("SQL Explorer");
			TreeNode node_verifyurls = new TreeNode("Verify URLs");

			TreeNode node_ancillarytools = new TreeNode("Ancillary Tools", new TreeNode[] { node_tools, node_verifyurls });
			TreeNode node_scriptwizard = new TreeNode("Script Wizard");
			TreeNode node_tasks = new TreeNode("Task Automation");
			TreeNode node_control = new TreeNode("Automation Group", new TreeNode[] { node_scriptwizard , node_tasks});
			TreeNode node_open = new TreeNode("Characterset Conversion");
			TreeNode node_detection = new TreeNode("Characterset Detection");
			TreeNode node_int = new TreeNode("Internationalization Tools");
			TreeNode node_file = new TreeNode("Character Encoding Group", new TreeNode[] { node_open, node_detection, node_int });
			TreeNode node_logui = new TreeNode("Log Management");
			TreeNode node_debugui = new TreeNode("Troubleshooting");
			TreeNode node_debug = new TreeNode("Debug Group", new TreeNode[] { node_logui, node_debugui });
			TreeNode node_oai = new TreeNode("OAI Harvester");
			TreeNode node_z3950 = new TreeNode("Z39.50/SRU Client");
			TreeNode node_harvest = new TreeNode("Harvest Group", new TreeNode[] { node_oai, node_z3950 });
			TreeNode node_ils = new TreeNode("ILS Integration");
			TreeNode node_oclc = new TreeNode("OCLC Integration");
			TreeNode node_or = new TreeNode("OpenRefine Integration");
			TreeNode node_integration = new TreeNode("Integration Group", new TreeNode[] { node_ils, node_oclc, node_or });
			TreeNode node_rules = new TreeNode("Edit Rules File");
			TreeNode node_marcnext = new TreeNode("MARCNext");
			TreeNode node_headings = new TreeNode("Validate Headings");
			TreeNode node_id = new TreeNode("Linked Data Group", new TreeNode[] { node_rules, node_marcnext, node_headings });
			TreeNode node_reports = new TreeNode("Reports Group");



			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLessonBuilder));
			this.glessonprop = new GroupBox();
			this.txtLessonDataURL = new TextBox();
			this.label4 = new Label();
			this.txtLessonURL = new TextBox();
			this.label3 = new Label();
			this.txtLessonDescription = new TextBox();
			this.label2 = new Label();
			this.txtLessonTitle = new TextBox();
			this.label1 = new Label();
			this.groupBox1 = new GroupBox();
			this.permission_groups = new TreeView();
			this.groupBox2 = new GroupBox();
			this.pictureBox1 = new PictureBox();
			this.cmdDelete = new Button();
			this.cmdEdit = new Button();
			this.label5 = new Label();
			this.lstLesson = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.columnHeader2 = new ColumnHeader();
			this.cmdAdd = new Button();
			this.txtLessonItemUrl = new TextBox();
			this.label6 = new Label();
			this.txtLessonItemDescription = new TextBox();
			this.label7 = new Label();
			this.txtLessonItemTitle = new TextBox();
			this.label8 = new Label();
			this.button4 = new Button();
			this.button5 = new Button();
			this.glessonprop.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)this.pictureBox1).BeginInit();
			base.SuspendLayout();
			this.glessonprop.BackColor = Color.Ivory;
			this.glessonprop.Controls.Add(this.txtLessonDataURL);
			this.glessonprop.Controls.Add(this.label4);
			this.glessonprop.Controls.Add(this.txtLessonURL);
			this.glessonprop.Controls.Add(this.label3);
			this.glessonprop.Controls.Add(this.txtLessonDescription);
			this.glessonprop.Controls.Add(this.label2);
			this.glessonprop.Controls.Add(this.txtLessonTitle);
			this.glessonprop.Controls.Add(this.label1);
			this.glessonprop.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.glessonprop.Location = new Point(18, 3);
			this.glessonprop.Name = "glessonprop";
			this.glessonprop.Size = new Size(545, 281);
			this.glessonprop.TabIndex = 0;
			this.glessonprop.TabStop = false;
			this.glessonprop.Text = "Lesson Info";
			this.txtLessonDataURL.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonDataURL.Location = new Point(149, 226);
			this.txtLessonDataURL.Name = "txtLessonDataURL";
			this.txtLessonDataURL.Size = new Size(351, 27);
			this.txtLessonDataURL.TabIndex = 7;
			this.label4.AutoSize = true;
			this.label4.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label4.Location = new Point(19, 229);
			this.label4.Name = "label4";
			this.label4.Size = new Size(89, 20);
			this.label4.TabIndex = 6;
			this.label4.Text = "Data URL:";
			this.txtLessonURL.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonURL.Location = new Point(149, 175);
			this.txtLessonURL.Name = "txtLessonURL";
			this.txtLessonURL.Size = new Size(351, 27);
			this.txtLessonURL.TabIndex = 5;
			this.label3.AutoSize = true;
			this.label3.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label3.Location = new Point(17, 178);
			this.label3.Name = "label3";
			this.label3.Size = new Size(108, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "Lesson URL:";
			this.txtLessonDescription.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonDescription.Location = new Point(21, 97);
			this.txtLessonDescription.Multiline = true;
			this.txtLessonDescription.Name = "txtLessonDescription";
			this.txtLessonDescription.ScrollBars = ScrollBars.Both;
			this.txtLessonDescription.Size = new Size(479, 56);
			this.txtLessonDescription.TabIndex = 3;
			this.label2.AutoSize = true;
			this.label2.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label2.Location = new Point(17, 74);
			this.label2.Name = "label2";
			this.label2.Size = new Size(100, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Description:";
			this.txtLessonTitle.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonTitle.Location = new Point(81, 33);
			this.txtLessonTitle.Name = "txtLessonTitle";
			this.txtLessonTitle.Size = new Size(419, 27);
			this.txtLessonTitle.TabIndex = 1;
			this.label1.AutoSize = true;
			this.label1.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label1.Location = new Point(17, 36);
			this.label1.Name = "label1";
			this.label1.Size = new Size(46, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Title:";
			this.groupBox1.BackColor = Color.Ivory;
			this.groupBox1.Controls.Add(this.permission_groups);
			this.groupBox1.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.groupBox1.Location = new Point(580, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(392, 281);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Permissions";
			this.permission_groups.CheckBoxes = true;
			this.permission_groups.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.permission_groups.Location = new Point(16, 26);
			this.permission_groups.Name = "permission_groups";
			node_tools.Name = "Node22";
			node_tools.Text = "SQL Explorer";
			node_verifyurls.Name = "Node23";
			node_verifyurls.Text = "Verify URLs";
			node_ancillarytools.Name = "Node21";
			node_ancillarytools.Text = "Ancillary Tools";
			node_scriptwizard.Name = "Node8";
			node_scriptwizard.Text = "Script Wizard";
			node_tasks.Name = "Node5";
			node_tasks.Text = "Task Automation";
			node_control.Name = "Node4";
			node_control.Text = "Automation Group";
			node_open.Name = "Node19";
			node_open.Text = "Characterset Conversion";
			node_detection.Name = "Node18";
			node_detection.Text = "Characterset Detection";
			node_int.Name = "Node20";
			node_int.Text = "Internationalization Tools";
			node_file.Name = "Node17";
			node_file.Text = "Character Encoding Group";
			node_logui.Name = "Node12";
			node_logui.Text = "Log Management";
			node_debugui.Name = "Node11";
			node_debugui.Text = "Troubleshooting";
			node_debug.Name = "Node10";
			node_debug.Text = "Debug Group";
			node_oai.Name = "Node1";
			node_oai.Text = "OAI Harvester";
			node_z3950.Name = "Node2";
			node_z3950.Text = "Z39.50/SRU Client";
			node_harvest.Name = "Node0";
			node_harvest.Text = "Harvest Group";
			node_ils.Name = "Node27";
			node_ils.Text = "ILS Integration";
			node_oclc.Name = "Node26";
			node_oclc.Text = "OCLC Integration";
			node_or.Name = "Node28";
			node_or.Text = "OpenRefine Integration";
			node_integration.Name = "Node25";
			node_integration.Text = "Integration Group";
			node_rules.Name = "Node14";
			node_rules.Text = "Edit Rules File";
			node_marcnext.Name = "Node15";
			node_marcnext.Text = "MARCNext";
			node_headings.Name = "Node16";
			node_headings.Text = "Validate Headings";
			node_id.Name = "Node13";
			node_id.Text = "Linked Data Group";
			node_reports.Name = "Node24";
			node_reports.Text = "Reports Group";

			this.permission_groups.Nodes.AddRange(new TreeNode[] { node_ancillarytools, node_control, node_file, node_debug, node_harvest, node_integration, node_id, node_reports });
			this.permission_groups.Size = new Size(352, 240);
			this.permission_groups.TabIndex = 0;
			this.groupBox2.BackColor = Color.Ivory;
			this.groupBox2.Controls.Add(this.pictureBox1);
			this.groupBox2.Controls.Add(this.cmdDelete);
			this.groupBox2.Controls.Add(this.cmdEdit);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.lstLesson);
			this.groupBox2.Controls.Add(this.cmdAdd);
			this.groupBox2.Controls.Add(this.txtLessonItemUrl);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.txtLessonItemDescription);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.txtLessonItemTitle);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.groupBox2.Location = new Point(18, 304);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(954, 272);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Exercises";
			this.pictureBox1.Image = Properties.Resources.lines;
			this.pictureBox1.Location = new Point(538, 27);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new Size(2, 235);
			this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
			this.pictureBox1.TabIndex = 19;
			this.pictureBox1.TabStop = false;
			this.cmdDelete.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmdDelete.Location = new Point(666, 218);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new Size(94, 33);
			this.cmdDelete.TabIndex = 18;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.UseVisualStyleBackColor = true;
			this.cmdDelete.Click += new EventHandler(this.button3_Click);
			this.cmdEdit.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmdEdit.Location = new Point(562, 218);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new Size(94, 33);
			this.cmdEdit.TabIndex = 17;
			this.cmdEdit.Text = "Edit";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new EventHandler(this.button2_Click);
			this.label5.AutoSize = true;
			this.label5.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label5.Location = new Point(558, 23);
			this.label5.Name = "label5";
			this.label5.Size = new Size(146, 20);
			this.label5.TabIndex = 16;
			this.label5.Text = "Defined Exercises";
			this.lstLesson.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
			this.lstLesson.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.lstLesson.FullRowSelect = true;
			this.lstLesson.GridLines = true;
			this.lstLesson.Location = new Point(562, 46);
			this.lstLesson.Name = "lstLesson";
			this.lstLesson.Size = new Size(341, 156);
			this.lstLesson.TabIndex = 15;
			this.lstLesson.UseCompatibleStateImageBehavior = false;
			this.lstLesson.View = View.Details;
			this.columnHeader1.Text = "Order";
			this.columnHeader2.Text = "Title";
			this.columnHeader2.Width = 273;
			this.cmdAdd.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.cmdAdd.Location = new Point(23, 225);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new Size(94, 33);
			this.cmdAdd.TabIndex = 14;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			this.txtLessonItemUrl.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonItemUrl.Location = new Point(151, 173);
			this.txtLessonItemUrl.Name = "txtLessonItemUrl";
			this.txtLessonItemUrl.Size = new Size(351, 27);
			this.txtLessonItemUrl.TabIndex = 13;
			this.label6.AutoSize = true;
			this.label6.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label6.Location = new Point(19, 176);
			this.label6.Name = "label6";
			this.label6.Size = new Size(118, 20);
			this.label6.TabIndex = 12;
			this.label6.Text = "Exercise URL:";
			this.txtLessonItemDescription.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonItemDescription.Location = new Point(23, 95);
			this.txtLessonItemDescription.Multiline = true;
			this.txtLessonItemDescription.Name = "txtLessonItemDescription";
			this.txtLessonItemDescription.ScrollBars = ScrollBars.Both;
			this.txtLessonItemDescription.Size = new Size(479, 56);
			this.txtLessonItemDescription.TabIndex = 11;
			this.label7.AutoSize = true;
			this.label7.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label7.Location = new Point(19, 72);
			this.label7.Name = "label7";
			this.label7.Size = new Size(100, 20);
			this.label7.TabIndex = 10;
			this.label7.Text = "Description:";
			this.txtLessonItemTitle.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.txtLessonItemTitle.Location = new Point(83, 31);
			this.txtLessonItemTitle.Name = "txtLessonItemTitle";
			this.txtLessonItemTitle.Size = new Size(419, 27);
			this.txtLessonItemTitle.TabIndex = 9;
			this.label8.AutoSize = true;
			this.label8.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.label8.Location = new Point(19, 34);
			this.label8.Name = "label8";
			this.label8.Size = new Size(46, 20);
			this.label8.TabIndex = 8;
			this.label8.Text = "Title:";
			this.button4.Location = new Point(18, 598);
			this.button4.Name = "button4";
			this.button4.Size = new Size(215, 33);
			this.button4.TabIndex = 15;
			this.button4.Text = "Generate Lesson Plan";
			this.button4.UseVisualStyleBackColor = true;
			this.button5.Location = new Point(258, 598);
			this.button5.Name = "button5";
			this.button5.Size = new Size(105, 33);
			this.button5.TabIndex = 16;
			this.button5.Text = "Close";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new EventHandler(this.button5_Click);
			base.AutoScaleDimensions = new SizeF(10f, 20f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.ClientSize = new Size(984, 643);
			base.Controls.Add(this.button5);
			base.Controls.Add(this.button4);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.glessonprop);
			this.Font = new Font("Microsoft Sans Serif", 10.2f, FontStyle.Regular, GraphicsUnit.Point, 0);
			base.Icon = ((Icon)resources.GetObject("$this.Icon"));
			base.Margin = new Padding(4);
			base.MaximizeBox = false;
			base.Name = "frmLessonBuilder";
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "MarcEdit Lesson Builder";
			base.Load += new EventHandler(this.frmLessonBuilder_Load);
			this.glessonprop.ResumeLayout(false);
			this.glessonprop.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)this.pictureBox1).EndInit();
			base.ResumeLayout(false);
		}
	}
}
