using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace MarcEdit
{
    public partial class frmOptions
    {
        private void InitializeComponentPart2()
{
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOptions));
this.ck_start_characterconversion.Size = new System.Drawing.Size(15, 14);
this.ck_start_characterconversion.TabIndex = 91;
this.ck_start_characterconversion.UseVisualStyleBackColor = true;
this.ck_start_characterconversion.CheckStateChanged += new System.EventHandler(this.ck_start_characterconversion_CheckStateChanged);
this.ck_start_characterconversion.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txt_start_characterconvert.AutoSize = true;
this.txt_start_characterconvert.Cursor = System.Windows.Forms.Cursors.Hand;
this.txt_start_characterconvert.Location = new System.Drawing.Point(82, 652);
this.txt_start_characterconvert.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txt_start_characterconvert.Name = "txt_start_characterconvert";
this.txt_start_characterconvert.Size = new System.Drawing.Size(130, 15);
this.txt_start_characterconvert.TabIndex = 90;
this.txt_start_characterconvert.Text = "Character Conversions";

this.start_pict_characterconversion.Cursor = System.Windows.Forms.Cursors.Hand;
this.start_pict_characterconversion.Image = ((System.Drawing.Image)(resources.GetObject("start_pict_characterconversion.Image")));
this.start_pict_characterconversion.Location = new System.Drawing.Point(50, 645);
this.start_pict_characterconversion.Margin = new System.Windows.Forms.Padding(2);
this.start_pict_characterconversion.Name = "start_pict_characterconversion";
this.start_pict_characterconversion.Size = new System.Drawing.Size(28, 28);
this.start_pict_characterconversion.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.start_pict_characterconversion.TabIndex = 89;
this.start_pict_characterconversion.TabStop = false;
this.start_pict_characterconversion.Click += new System.EventHandler(this.start_pict_characterconversion_Click);

this.ck_start_marccompare.AutoSize = true;
this.ck_start_marccompare.Location = new System.Drawing.Point(24, 614);
this.ck_start_marccompare.Margin = new System.Windows.Forms.Padding(2);
this.ck_start_marccompare.Name = "ck_start_marccompare";
this.ck_start_marccompare.Size = new System.Drawing.Size(15, 14);
this.ck_start_marccompare.TabIndex = 88;
this.ck_start_marccompare.UseVisualStyleBackColor = true;
this.ck_start_marccompare.CheckedChanged += new System.EventHandler(this.ck_start_marccompare_CheckedChanged);
this.ck_start_marccompare.CheckStateChanged += new System.EventHandler(this.ck_start_marccompare_CheckStateChanged);
this.ck_start_marccompare.Click += new System.EventHandler(this.ck_start_marccompare_Click);
this.ck_start_marccompare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txt_start_marccompare.AutoSize = true;
this.txt_start_marccompare.Cursor = System.Windows.Forms.Cursors.Hand;
this.txt_start_marccompare.Location = new System.Drawing.Point(82, 614);
this.txt_start_marccompare.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txt_start_marccompare.Name = "txt_start_marccompare";
this.txt_start_marccompare.Size = new System.Drawing.Size(93, 15);
this.txt_start_marccompare.TabIndex = 87;
this.txt_start_marccompare.Text = "MARCCompare";

this.pict_start_marccompare.Cursor = System.Windows.Forms.Cursors.Hand;
this.pict_start_marccompare.Image = ((System.Drawing.Image)(resources.GetObject("pict_start_marccompare.Image")));
this.pict_start_marccompare.Location = new System.Drawing.Point(50, 607);
this.pict_start_marccompare.Margin = new System.Windows.Forms.Padding(2);
this.pict_start_marccompare.Name = "pict_start_marccompare";
this.pict_start_marccompare.Size = new System.Drawing.Size(28, 28);
this.pict_start_marccompare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pict_start_marccompare.TabIndex = 86;
this.pict_start_marccompare.TabStop = false;
this.pict_start_marccompare.Click += new System.EventHandler(this.pict_start_marccompare_Click);

this.ck_ExtractSelected.AutoSize = true;
this.ck_ExtractSelected.Location = new System.Drawing.Point(24, 579);
this.ck_ExtractSelected.Margin = new System.Windows.Forms.Padding(2);
this.ck_ExtractSelected.Name = "ck_ExtractSelected";
this.ck_ExtractSelected.Size = new System.Drawing.Size(15, 14);
this.ck_ExtractSelected.TabIndex = 85;
this.ck_ExtractSelected.UseVisualStyleBackColor = true;
this.ck_ExtractSelected.CheckStateChanged += new System.EventHandler(this.ck_ExtractSelected_CheckStateChanged);
this.ck_ExtractSelected.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txt_start_extractselected.AutoSize = true;
this.txt_start_extractselected.Cursor = System.Windows.Forms.Cursors.Hand;
this.txt_start_extractselected.Location = new System.Drawing.Point(82, 579);
this.txt_start_extractselected.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txt_start_extractselected.Name = "txt_start_extractselected";
this.txt_start_extractselected.Size = new System.Drawing.Size(144, 15);
this.txt_start_extractselected.TabIndex = 84;
this.txt_start_extractselected.Text = "Extract Selected Records";

this.pic_ExtractSelected.Cursor = System.Windows.Forms.Cursors.Hand;
this.pic_ExtractSelected.Image = ((System.Drawing.Image)(resources.GetObject("pic_ExtractSelected.Image")));
this.pic_ExtractSelected.Location = new System.Drawing.Point(50, 572);
this.pic_ExtractSelected.Margin = new System.Windows.Forms.Padding(2);
this.pic_ExtractSelected.Name = "pic_ExtractSelected";
this.pic_ExtractSelected.Size = new System.Drawing.Size(28, 28);
this.pic_ExtractSelected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pic_ExtractSelected.TabIndex = 83;
this.pic_ExtractSelected.TabStop = false;
this.pic_ExtractSelected.Click += new System.EventHandler(this.pic_ExtractSelected_Click);

this.ckstart_xmleditor.AutoSize = true;
this.ckstart_xmleditor.Enabled = false;
this.ckstart_xmleditor.Location = new System.Drawing.Point(24, 763);
this.ckstart_xmleditor.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_xmleditor.Name = "ckstart_xmleditor";
this.ckstart_xmleditor.Size = new System.Drawing.Size(15, 14);
this.ckstart_xmleditor.TabIndex = 82;
this.ckstart_xmleditor.UseVisualStyleBackColor = true;
this.ckstart_xmleditor.Visible = false;
this.ckstart_xmleditor.CheckedChanged += new System.EventHandler(this.ckstart_xmleditor_CheckedChanged);
this.ckstart_xmleditor.Click += new System.EventHandler(this.ckstart_xmleditor_Click);
this.ckstart_xmleditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.ckstart_clustering.AutoSize = true;
this.ckstart_clustering.Location = new System.Drawing.Point(24, 541);
this.ckstart_clustering.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_clustering.Name = "ckstart_clustering";
this.ckstart_clustering.Size = new System.Drawing.Size(15, 14);
this.ckstart_clustering.TabIndex = 79;
this.ckstart_clustering.UseVisualStyleBackColor = true;
this.ckstart_clustering.CheckedChanged += new System.EventHandler(this.ckstart_clustering_CheckedChanged);
this.ckstart_clustering.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.ckstart_OpenRefine.AutoSize = true;
this.ckstart_OpenRefine.Location = new System.Drawing.Point(24, 505);
this.ckstart_OpenRefine.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_OpenRefine.Name = "ckstart_OpenRefine";
this.ckstart_OpenRefine.Size = new System.Drawing.Size(15, 14);
this.ckstart_OpenRefine.TabIndex = 76;
this.ckstart_OpenRefine.UseVisualStyleBackColor = true;
this.ckstart_OpenRefine.CheckedChanged += new System.EventHandler(this.ckstart_OpenRefine_CheckedChanged);
this.ckstart_OpenRefine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_xmleditor.AutoSize = true;
this.txtstart_xmleditor.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_xmleditor.Enabled = false;
this.txtstart_xmleditor.Location = new System.Drawing.Point(82, 762);
this.txtstart_xmleditor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_xmleditor.Name = "txtstart_xmleditor";
this.txtstart_xmleditor.Size = new System.Drawing.Size(68, 15);
this.txtstart_xmleditor.TabIndex = 81;
this.txtstart_xmleditor.Text = "XML Editor";
this.txtstart_xmleditor.Visible = false;

this.ckstart_BatchProcess.AutoSize = true;
this.ckstart_BatchProcess.Location = new System.Drawing.Point(24, 467);
this.ckstart_BatchProcess.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_BatchProcess.Name = "ckstart_BatchProcess";
this.ckstart_BatchProcess.Size = new System.Drawing.Size(15, 14);
this.ckstart_BatchProcess.TabIndex = 73;
this.ckstart_BatchProcess.UseVisualStyleBackColor = true;
this.ckstart_BatchProcess.CheckedChanged += new System.EventHandler(this.ckstart_BatchProcess_CheckedChanged);
this.ckstart_BatchProcess.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Clustering.AutoSize = true;
this.txtstart_Clustering.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Clustering.Location = new System.Drawing.Point(82, 539);
this.txtstart_Clustering.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Clustering.Name = "txtstart_Clustering";
this.txtstart_Clustering.Size = new System.Drawing.Size(95, 15);
this.txtstart_Clustering.TabIndex = 78;
this.txtstart_Clustering.Text = "Clustering Tools";

this.picstart_xmleditor.Cursor = System.Windows.Forms.Cursors.Hand;
this.picstart_xmleditor.Enabled = false;
this.picstart_xmleditor.Image = ((System.Drawing.Image)(resources.GetObject("picstart_xmleditor.Image")));
this.picstart_xmleditor.Location = new System.Drawing.Point(50, 756);
this.picstart_xmleditor.Margin = new System.Windows.Forms.Padding(2);
this.picstart_xmleditor.Name = "picstart_xmleditor";
this.picstart_xmleditor.Size = new System.Drawing.Size(28, 28);
this.picstart_xmleditor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.picstart_xmleditor.TabIndex = 80;
this.picstart_xmleditor.TabStop = false;
this.picstart_xmleditor.Visible = false;
this.picstart_xmleditor.Click += new System.EventHandler(this.picstart_xmleditor_Click);

this.pictstart_clustering.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_clustering.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_clustering.Image")));
this.pictstart_clustering.Location = new System.Drawing.Point(49, 534);
this.pictstart_clustering.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_clustering.Name = "pictstart_clustering";
this.pictstart_clustering.Size = new System.Drawing.Size(28, 28);
this.pictstart_clustering.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_clustering.TabIndex = 77;
this.pictstart_clustering.TabStop = false;
this.pictstart_clustering.Click += new System.EventHandler(this.pictstart_clustering_Click);

this.txtstart_BatchProcess.AutoSize = true;
this.txtstart_BatchProcess.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_BatchProcess.Location = new System.Drawing.Point(82, 466);
this.txtstart_BatchProcess.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_BatchProcess.Name = "txtstart_BatchProcess";
this.txtstart_BatchProcess.Size = new System.Drawing.Size(134, 15);
this.txtstart_BatchProcess.TabIndex = 72;
this.txtstart_BatchProcess.Text = "Batch Process Records";
this.txtstart_BatchProcess.Click += new System.EventHandler(this.txtstart_BatchProcess_Click);

this.txtstart_OpenRefine.AutoSize = true;
this.txtstart_OpenRefine.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_OpenRefine.Location = new System.Drawing.Point(82, 503);
this.txtstart_OpenRefine.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_OpenRefine.Name = "txtstart_OpenRefine";
this.txtstart_OpenRefine.Size = new System.Drawing.Size(150, 15);
this.txtstart_OpenRefine.TabIndex = 75;
this.txtstart_OpenRefine.Text = "OpenRefine Data Transfer";
this.txtstart_OpenRefine.Click += new System.EventHandler(this.txtstart_OpenRefine_Click);

this.pictstart_BatchProcess.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_BatchProcess.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_BatchProcess.Image")));
this.pictstart_BatchProcess.Location = new System.Drawing.Point(49, 460);
this.pictstart_BatchProcess.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_BatchProcess.Name = "pictstart_BatchProcess";
this.pictstart_BatchProcess.Size = new System.Drawing.Size(28, 28);
this.pictstart_BatchProcess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_BatchProcess.TabIndex = 71;
this.pictstart_BatchProcess.TabStop = false;
this.pictstart_BatchProcess.Click += new System.EventHandler(this.pictstart_BatchProcess_Click);

this.ckstart_CallNum.AutoSize = true;
this.ckstart_CallNum.Location = new System.Drawing.Point(24, 429);
this.ckstart_CallNum.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_CallNum.Name = "ckstart_CallNum";
this.ckstart_CallNum.Size = new System.Drawing.Size(15, 14);
this.ckstart_CallNum.TabIndex = 70;
this.ckstart_CallNum.UseVisualStyleBackColor = true;
this.ckstart_CallNum.CheckedChanged += new System.EventHandler(this.ckstart_CallNum_CheckedChanged);
this.ckstart_CallNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.picstart_OpenRefine.Cursor = System.Windows.Forms.Cursors.Hand;
this.picstart_OpenRefine.Image = ((System.Drawing.Image)(resources.GetObject("picstart_OpenRefine.Image")));
this.picstart_OpenRefine.Location = new System.Drawing.Point(49, 498);
this.picstart_OpenRefine.Margin = new System.Windows.Forms.Padding(2);
this.picstart_OpenRefine.Name = "picstart_OpenRefine";
this.picstart_OpenRefine.Size = new System.Drawing.Size(28, 28);
this.picstart_OpenRefine.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.picstart_OpenRefine.TabIndex = 74;
this.picstart_OpenRefine.TabStop = false;
this.picstart_OpenRefine.Click += new System.EventHandler(this.picstart_OpenRefine_Click);

this.txtstart_CallNum.AutoSize = true;
this.txtstart_CallNum.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_CallNum.Location = new System.Drawing.Point(82, 427);
this.txtstart_CallNum.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_CallNum.Name = "txtstart_CallNum";
this.txtstart_CallNum.Size = new System.Drawing.Size(136, 15);
this.txtstart_CallNum.TabIndex = 69;
this.txtstart_CallNum.Text = "Generate Call Numbers";
this.txtstart_CallNum.Click += new System.EventHandler(this.txtstart_CallNum_Click);

this.pictstart_CallNum.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_CallNum.Image = global::MarcEdit.Properties.Resources.callnum_new;
this.pictstart_CallNum.Location = new System.Drawing.Point(49, 422);
this.pictstart_CallNum.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_CallNum.Name = "pictstart_CallNum";
this.pictstart_CallNum.Size = new System.Drawing.Size(28, 28);
this.pictstart_CallNum.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_CallNum.TabIndex = 68;
this.pictstart_CallNum.TabStop = false;
this.pictstart_CallNum.Click += new System.EventHandler(this.pictstart_CallNum_Click);

this.ckstart_ExportTab.AutoSize = true;
this.ckstart_ExportTab.Location = new System.Drawing.Point(24, 388);
this.ckstart_ExportTab.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_ExportTab.Name = "ckstart_ExportTab";
this.ckstart_ExportTab.Size = new System.Drawing.Size(15, 14);
this.ckstart_ExportTab.TabIndex = 67;
this.ckstart_ExportTab.UseVisualStyleBackColor = true;
this.ckstart_ExportTab.CheckedChanged += new System.EventHandler(this.ckstart_ExportTab_CheckedChanged);
this.ckstart_ExportTab.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_ExportTab.AutoSize = true;
this.txtstart_ExportTab.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_ExportTab.Location = new System.Drawing.Point(82, 386);
this.txtstart_ExportTab.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_ExportTab.Name = "txtstart_ExportTab";
this.txtstart_ExportTab.Size = new System.Drawing.Size(122, 15);
this.txtstart_ExportTab.TabIndex = 66;
this.txtstart_ExportTab.Text = "Export Tab Delimited";
this.txtstart_ExportTab.Click += new System.EventHandler(this.txtstart_ExportTab_Click);

this.pictstart_ExportTab.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_ExportTab.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_ExportTab.Image")));
this.pictstart_ExportTab.Location = new System.Drawing.Point(49, 381);
this.pictstart_ExportTab.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_ExportTab.Name = "pictstart_ExportTab";
this.pictstart_ExportTab.Size = new System.Drawing.Size(28, 28);
this.pictstart_ExportTab.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_ExportTab.TabIndex = 65;
this.pictstart_ExportTab.TabStop = false;
this.pictstart_ExportTab.Click += new System.EventHandler(this.pictstart_ExportTab_Click);

this.ckstart_Validator.AutoSize = true;
this.ckstart_Validator.Location = new System.Drawing.Point(24, 347);
this.ckstart_Validator.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Validator.Name = "ckstart_Validator";
this.ckstart_Validator.Size = new System.Drawing.Size(15, 14);
this.ckstart_Validator.TabIndex = 64;
this.ckstart_Validator.UseVisualStyleBackColor = true;
this.ckstart_Validator.CheckedChanged += new System.EventHandler(this.ckstart_Validator_CheckedChanged);
this.ckstart_Validator.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Validator.AutoSize = true;
this.txtstart_Validator.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Validator.Location = new System.Drawing.Point(82, 346);
this.txtstart_Validator.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Validator.Name = "txtstart_Validator";
this.txtstart_Validator.Size = new System.Drawing.Size(90, 15);
this.txtstart_Validator.TabIndex = 63;
this.txtstart_Validator.Text = "MARCValidator";
this.txtstart_Validator.Click += new System.EventHandler(this.txtstart_Validator_Click);

this.pictstart_Validator.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Validator.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Validator.Image")));
this.pictstart_Validator.Location = new System.Drawing.Point(49, 340);
this.pictstart_Validator.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Validator.Name = "pictstart_Validator";
this.pictstart_Validator.Size = new System.Drawing.Size(28, 28);
this.pictstart_Validator.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Validator.TabIndex = 62;
this.pictstart_Validator.TabStop = false;
this.pictstart_Validator.Click += new System.EventHandler(this.pictstart_Validator_Click);

this.ckstart_RDA.AutoSize = true;
this.ckstart_RDA.Location = new System.Drawing.Point(24, 309);
this.ckstart_RDA.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_RDA.Name = "ckstart_RDA";
this.ckstart_RDA.Size = new System.Drawing.Size(15, 14);
this.ckstart_RDA.TabIndex = 61;
this.ckstart_RDA.UseVisualStyleBackColor = true;
this.ckstart_RDA.CheckedChanged += new System.EventHandler(this.ckstart_RDA_CheckedChanged);
this.ckstart_RDA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_RDA.AutoSize = true;
this.txtstart_RDA.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_RDA.Location = new System.Drawing.Point(82, 307);
this.txtstart_RDA.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_RDA.Name = "txtstart_RDA";
this.txtstart_RDA.Size = new System.Drawing.Size(72, 15);
this.txtstart_RDA.TabIndex = 60;
this.txtstart_RDA.Text = "RDA Helper";
this.txtstart_RDA.Click += new System.EventHandler(this.txtstart_RDA_Click);

this.pictstart_RDA.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_RDA.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_RDA.Image")));
this.pictstart_RDA.Location = new System.Drawing.Point(49, 302);
this.pictstart_RDA.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_RDA.Name = "pictstart_RDA";
this.pictstart_RDA.Size = new System.Drawing.Size(28, 28);
this.pictstart_RDA.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_RDA.TabIndex = 59;
this.pictstart_RDA.TabStop = false;
this.pictstart_RDA.Click += new System.EventHandler(this.pictstart_RDA_Click);

this.ckstart_Merge.AutoSize = true;
this.ckstart_Merge.Location = new System.Drawing.Point(24, 269);
this.ckstart_Merge.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Merge.Name = "ckstart_Merge";
this.ckstart_Merge.Size = new System.Drawing.Size(15, 14);
this.ckstart_Merge.TabIndex = 58;
this.ckstart_Merge.UseVisualStyleBackColor = true;
this.ckstart_Merge.CheckedChanged += new System.EventHandler(this.ckstart_Merge_CheckedChanged);
this.ckstart_Merge.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Merge.AutoSize = true;
this.txtstart_Merge.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Merge.Location = new System.Drawing.Point(82, 267);
this.txtstart_Merge.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Merge.Name = "txtstart_Merge";
this.txtstart_Merge.Size = new System.Drawing.Size(92, 15);
this.txtstart_Merge.TabIndex = 57;
this.txtstart_Merge.Text = "Merge Records";
this.txtstart_Merge.Click += new System.EventHandler(this.ckstart_Merge_CheckedChanged);

this.pictstart_Merge.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Merge.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Merge.Image")));
this.pictstart_Merge.Location = new System.Drawing.Point(49, 262);
this.pictstart_Merge.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Merge.Name = "pictstart_Merge";
this.pictstart_Merge.Size = new System.Drawing.Size(28, 28);
this.pictstart_Merge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Merge.TabIndex = 56;
this.pictstart_Merge.TabStop = false;
this.pictstart_Merge.Click += new System.EventHandler(this.pictstart_Merge_Click);

this.ckstart_Split.AutoSize = true;
this.ckstart_Split.Location = new System.Drawing.Point(24, 231);
this.ckstart_Split.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Split.Name = "ckstart_Split";
this.ckstart_Split.Size = new System.Drawing.Size(15, 14);
this.ckstart_Split.TabIndex = 55;
this.ckstart_Split.UseVisualStyleBackColor = true;
this.ckstart_Split.CheckedChanged += new System.EventHandler(this.ckstart_Split_CheckedChanged);
this.ckstart_Split.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Split.AutoSize = true;
this.txtstart_Split.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Split.Location = new System.Drawing.Point(82, 230);
this.txtstart_Split.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Split.Name = "txtstart_Split";
this.txtstart_Split.Size = new System.Drawing.Size(66, 15);
this.txtstart_Split.TabIndex = 54;
this.txtstart_Split.Text = "MARCSplit";
this.txtstart_Split.Click += new System.EventHandler(this.txtstart_Split_Click);

this.pictstart_Split.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Split.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Split.Image")));
this.pictstart_Split.Location = new System.Drawing.Point(49, 224);
this.pictstart_Split.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Split.Name = "pictstart_Split";
this.pictstart_Split.Size = new System.Drawing.Size(28, 28);
this.pictstart_Split.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Split.TabIndex = 53;
this.pictstart_Split.TabStop = false;
this.pictstart_Split.Click += new System.EventHandler(this.pictstart_Split_Click);

this.ckstart_Join.AutoSize = true;
this.ckstart_Join.Location = new System.Drawing.Point(24, 193);
this.ckstart_Join.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Join.Name = "ckstart_Join";
this.ckstart_Join.Size = new System.Drawing.Size(15, 14);
this.ckstart_Join.TabIndex = 52;
this.ckstart_Join.UseVisualStyleBackColor = true;
this.ckstart_Join.CheckedChanged += new System.EventHandler(this.ckstart_Join_CheckedChanged);
this.ckstart_Join.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Join.AutoSize = true;
this.txtstart_Join.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Join.Location = new System.Drawing.Point(82, 191);
this.txtstart_Join.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Join.Name = "txtstart_Join";
this.txtstart_Join.Size = new System.Drawing.Size(65, 15);
this.txtstart_Join.TabIndex = 51;
this.txtstart_Join.Text = "MARCJoin";
this.txtstart_Join.Click += new System.EventHandler(this.txtstart_Join_Click);

this.pictstart_Join.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Join.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Join.Image")));
this.pictstart_Join.Location = new System.Drawing.Point(49, 186);
this.pictstart_Join.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Join.Name = "pictstart_Join";
this.pictstart_Join.Size = new System.Drawing.Size(28, 28);
this.pictstart_Join.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Join.TabIndex = 50;
this.pictstart_Join.TabStop = false;
this.pictstart_Join.Click += new System.EventHandler(this.pictstart_Join_Click);

this.ckstart_Z3950.AutoSize = true;
this.ckstart_Z3950.Location = new System.Drawing.Point(24, 154);
this.ckstart_Z3950.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Z3950.Name = "ckstart_Z3950";
this.ckstart_Z3950.Size = new System.Drawing.Size(15, 14);
this.ckstart_Z3950.TabIndex = 49;
this.ckstart_Z3950.UseVisualStyleBackColor = true;
this.ckstart_Z3950.CheckedChanged += new System.EventHandler(this.ckstart_Z3950_CheckedChanged);
this.ckstart_Z3950.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Z3950.AutoSize = true;
this.txtstart_Z3950.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Z3950.Location = new System.Drawing.Point(82, 152);
this.txtstart_Z3950.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Z3950.Name = "txtstart_Z3950";
this.txtstart_Z3950.Size = new System.Drawing.Size(108, 15);
this.txtstart_Z3950.TabIndex = 48;
this.txtstart_Z3950.Text = "Z39.50/SRU Client";
this.txtstart_Z3950.Click += new System.EventHandler(this.txtstart_Z3950_Click);

this.pictstart_Z3950.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Z3950.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Z3950.Image")));
this.pictstart_Z3950.Location = new System.Drawing.Point(49, 146);
this.pictstart_Z3950.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Z3950.Name = "pictstart_Z3950";
this.pictstart_Z3950.Size = new System.Drawing.Size(28, 28);
this.pictstart_Z3950.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Z3950.TabIndex = 47;
this.pictstart_Z3950.TabStop = false;
this.pictstart_Z3950.Click += new System.EventHandler(this.pictstart_Z3950_Click);

this.ckstart_Harvester.AutoSize = true;
this.ckstart_Harvester.Location = new System.Drawing.Point(24, 117);
this.ckstart_Harvester.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Harvester.Name = "ckstart_Harvester";
this.ckstart_Harvester.Size = new System.Drawing.Size(15, 14);
this.ckstart_Harvester.TabIndex = 46;
this.ckstart_Harvester.UseVisualStyleBackColor = true;
this.ckstart_Harvester.CheckedChanged += new System.EventHandler(this.ckstart_Harvester_CheckedChanged);
this.ckstart_Harvester.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Harvester.AutoSize = true;
this.txtstart_Harvester.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Harvester.Location = new System.Drawing.Point(82, 115);
this.txtstart_Harvester.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Harvester.Name = "txtstart_Harvester";
this.txtstart_Harvester.Size = new System.Drawing.Size(119, 15);
this.txtstart_Harvester.TabIndex = 45;
this.txtstart_Harvester.Text = "Harvest OAI Records";
this.txtstart_Harvester.Click += new System.EventHandler(this.txtstart_Harvester_Click);

this.pictstart_Harvester.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Harvester.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Harvester.Image")));
this.pictstart_Harvester.Location = new System.Drawing.Point(49, 110);
this.pictstart_Harvester.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Harvester.Name = "pictstart_Harvester";
this.pictstart_Harvester.Size = new System.Drawing.Size(28, 28);
this.pictstart_Harvester.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Harvester.TabIndex = 44;
this.pictstart_Harvester.TabStop = false;
this.pictstart_Harvester.Click += new System.EventHandler(this.pictstart_Harvester_Click);

this.ckstart_Explorer.AutoSize = true;
this.ckstart_Explorer.Location = new System.Drawing.Point(24, 79);
this.ckstart_Explorer.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_Explorer.Name = "ckstart_Explorer";
this.ckstart_Explorer.Size = new System.Drawing.Size(15, 14);
this.ckstart_Explorer.TabIndex = 43;
this.ckstart_Explorer.UseVisualStyleBackColor = true;
this.ckstart_Explorer.CheckedChanged += new System.EventHandler(this.ckstart_Explorer_CheckedChanged);
this.ckstart_Explorer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Explorer.AutoSize = true;
this.txtstart_Explorer.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Explorer.Location = new System.Drawing.Point(82, 78);
this.txtstart_Explorer.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Explorer.Name = "txtstart_Explorer";
this.txtstart_Explorer.Size = new System.Drawing.Size(118, 15);
this.txtstart_Explorer.TabIndex = 42;
this.txtstart_Explorer.Text = "MARC SQL Explorer";
this.txtstart_Explorer.Click += new System.EventHandler(this.txtstart_Explorer_Click);

this.pictstart_Explorer.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Explorer.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Explorer.Image")));
this.pictstart_Explorer.Location = new System.Drawing.Point(49, 72);
this.pictstart_Explorer.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Explorer.Name = "pictstart_Explorer";
this.pictstart_Explorer.Size = new System.Drawing.Size(28, 28);
this.pictstart_Explorer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Explorer.TabIndex = 41;
this.pictstart_Explorer.TabStop = false;
this.pictstart_Explorer.Click += new System.EventHandler(this.pictstart_Explorer_Click);

this.ckstart_delimited.AutoSize = true;
this.ckstart_delimited.Location = new System.Drawing.Point(24, 42);
this.ckstart_delimited.Margin = new System.Windows.Forms.Padding(2);
this.ckstart_delimited.Name = "ckstart_delimited";
this.ckstart_delimited.Size = new System.Drawing.Size(15, 14);
this.ckstart_delimited.TabIndex = 40;
this.ckstart_delimited.UseVisualStyleBackColor = true;
this.ckstart_delimited.CheckedChanged += new System.EventHandler(this.ckstart_delimited_CheckedChanged);
this.ckstart_delimited.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.txtstart_Delimiter.AutoSize = true;
this.txtstart_Delimiter.Cursor = System.Windows.Forms.Cursors.Hand;
this.txtstart_Delimiter.Location = new System.Drawing.Point(82, 40);
this.txtstart_Delimiter.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.txtstart_Delimiter.Name = "txtstart_Delimiter";
this.txtstart_Delimiter.Size = new System.Drawing.Size(144, 15);
this.txtstart_Delimiter.TabIndex = 39;
this.txtstart_Delimiter.Text = "Delimited Text Translator";
this.txtstart_Delimiter.Click += new System.EventHandler(this.txtstart_Delimiter_Click);

this.pictstart_Delimiter.Cursor = System.Windows.Forms.Cursors.Hand;
this.pictstart_Delimiter.Image = ((System.Drawing.Image)(resources.GetObject("pictstart_Delimiter.Image")));
this.pictstart_Delimiter.Location = new System.Drawing.Point(49, 34);
this.pictstart_Delimiter.Margin = new System.Windows.Forms.Padding(2);
this.pictstart_Delimiter.Name = "pictstart_Delimiter";
this.pictstart_Delimiter.Size = new System.Drawing.Size(28, 28);
this.pictstart_Delimiter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.pictstart_Delimiter.TabIndex = 38;
this.pictstart_Delimiter.TabStop = false;
this.pictstart_Delimiter.Click += new System.EventHandler(this.pictureBox3_Click);

this.label15.AutoSize = true;
this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
this.label15.Location = new System.Drawing.Point(16, 6);
this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.label15.Name = "label15";
this.label15.Size = new System.Drawing.Size(182, 20);
this.label15.TabIndex = 37;
this.label15.Text = "Set Default Programs";

this.PMarcEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.PMarcEditor.AutoScroll = true;
this.PMarcEditor.BackColor = System.Drawing.Color.White;
this.PMarcEditor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
this.PMarcEditor.Controls.Add(this.pictureBox22);
this.PMarcEditor.Controls.Add(this.ckRestorePosition);
this.PMarcEditor.Controls.Add(this.label33);
this.PMarcEditor.Controls.Add(this.txtPreviewPercentage);
this.PMarcEditor.Controls.Add(this.label32);
this.PMarcEditor.Controls.Add(this.ckPreviewProcessAll);
this.PMarcEditor.Controls.Add(this.label31);
this.PMarcEditor.Controls.Add(this.ckLegacyPaging);
this.PMarcEditor.Controls.Add(this.cmd_global_font);
this.PMarcEditor.Controls.Add(this.label46);
this.PMarcEditor.Controls.Add(this.txt_highlight_color);
this.PMarcEditor.Controls.Add(this.label45);
this.PMarcEditor.Controls.Add(this.ckEnableHighlighting);
this.PMarcEditor.Controls.Add(this.ckAtomPub);
this.PMarcEditor.Controls.Add(this.ckEvaluate4Preview);
this.PMarcEditor.Controls.Add(this.ckLogging);
this.PMarcEditor.Controls.Add(this.cmdLogging);
this.PMarcEditor.Controls.Add(this.ckAutosave);
this.PMarcEditor.Controls.Add(this.ck_enhanced_editor_loading);
this.PMarcEditor.Controls.Add(this.txt_logging);
this.PMarcEditor.Controls.Add(this.ckRDATemplates);
this.PMarcEditor.Controls.Add(this.ckCompileMarc8);
this.PMarcEditor.Controls.Add(this.label37);
this.PMarcEditor.Controls.Add(this.cksaveutf8);
this.PMarcEditor.Controls.Add(this.ck_intellisense);
this.PMarcEditor.Controls.Add(this.txt_pages);
this.PMarcEditor.Controls.Add(this.label2);
this.PMarcEditor.Controls.Add(this.cmb_encoding);
this.PMarcEditor.Controls.Add(this.lb_Encoding);
this.PMarcEditor.Controls.Add(this.ck_nwindow);
this.PMarcEditor.Controls.Add(this.ck_append);
this.PMarcEditor.Controls.Add(this.txtPSize);
this.PMarcEditor.Controls.Add(this.lb_psize);
this.PMarcEditor.Controls.Add(this.ckUsePreview);
this.PMarcEditor.Controls.Add(this.lst_font_props);
this.PMarcEditor.Controls.Add(this.cmd_editor_font_default);
this.PMarcEditor.Controls.Add(this.cmd_editor_set_font);
this.PMarcEditor.Controls.Add(this.lb_Editor_Font_Props);
this.PMarcEditor.Controls.Add(this.cmd_editor_template_default);
this.PMarcEditor.Controls.Add(this.cmd_editor_modify);
this.PMarcEditor.Controls.Add(this.txt_editor_template);
this.PMarcEditor.Controls.Add(this.lb_Current_Template);
this.PMarcEditor.Controls.Add(this.lb_Editor_Template);
this.PMarcEditor.Location = new System.Drawing.Point(162, 15);
this.PMarcEditor.Margin = new System.Windows.Forms.Padding(2);
this.PMarcEditor.Name = "PMarcEditor";
this.PMarcEditor.Size = new System.Drawing.Size(496, 399);
this.PMarcEditor.TabIndex = 15;
this.PMarcEditor.Tag = "MarcEditor Settings";
this.PMarcEditor.Scroll += new System.Windows.Forms.ScrollEventHandler(this.PMarcEditor_Scroll);

this.pictureBox22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
this.pictureBox22.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox22.Image")));
this.pictureBox22.Location = new System.Drawing.Point(30, 640);
this.pictureBox22.Margin = new System.Windows.Forms.Padding(2);
this.pictureBox22.Name = "pictureBox22";
this.pictureBox22.Size = new System.Drawing.Size(381, 2);
this.pictureBox22.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
this.pictureBox22.TabIndex = 90;
this.pictureBox22.TabStop = false;

this.ckRestorePosition.AutoSize = true;
this.ckRestorePosition.Location = new System.Drawing.Point(33, 612);
this.ckRestorePosition.Margin = new System.Windows.Forms.Padding(2);
this.ckRestorePosition.Name = "ckRestorePosition";
this.ckRestorePosition.Size = new System.Drawing.Size(178, 19);
this.ckRestorePosition.TabIndex = 89;
this.ckRestorePosition.Text = "Enable Position Restoration";
this.ckRestorePosition.UseVisualStyleBackColor = true;

this.label33.AutoSize = true;
this.label33.Location = new System.Drawing.Point(241, 771);
this.label33.Name = "label33";
this.label33.Size = new System.Drawing.Size(73, 15);
this.label33.TabIndex = 82;
this.label33.Text = "% of the file.";

this.txtPreviewPercentage.Location = new System.Drawing.Point(199, 768);
this.txtPreviewPercentage.Name = "txtPreviewPercentage";
this.txtPreviewPercentage.Size = new System.Drawing.Size(34, 21);
this.txtPreviewPercentage.TabIndex = 86;
this.txtPreviewPercentage.Text = "80";

this.label32.AutoSize = true;
this.label32.Location = new System.Drawing.Point(31, 771);
this.label32.Name = "label32";
this.label32.Size = new System.Drawing.Size(157, 15);
this.label32.TabIndex = 80;
this.label32.Text = "Files over 100 MB, process ";
this.label32.Click += new System.EventHandler(this.label32_Click);

this.ckPreviewProcessAll.AutoSize = true;
this.ckPreviewProcessAll.Location = new System.Drawing.Point(34, 748);
this.ckPreviewProcessAll.Name = "ckPreviewProcessAll";
this.ckPreviewProcessAll.Size = new System.Drawing.Size(195, 19);
this.ckPreviewProcessAll.TabIndex = 85;
this.ckPreviewProcessAll.Text = "Process all data below 100 MB";
this.ckPreviewProcessAll.UseVisualStyleBackColor = true;
this.ckPreviewProcessAll.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.label31.AutoSize = true;
this.label31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
this.label31.Location = new System.Drawing.Point(29, 728);
this.label31.Name = "label31";
this.label31.Size = new System.Drawing.Size(117, 15);
this.label31.TabIndex = 78;
this.label31.Text = "Preview Settings:";

this.ckLegacyPaging.AutoSize = true;
this.ckLegacyPaging.Location = new System.Drawing.Point(33, 475);
this.ckLegacyPaging.Margin = new System.Windows.Forms.Padding(2);
this.ckLegacyPaging.Name = "ckLegacyPaging";
this.ckLegacyPaging.Size = new System.Drawing.Size(149, 19);
this.ckLegacyPaging.TabIndex = 77;
this.ckLegacyPaging.Text = "Enable Legacy Paging";
this.ckLegacyPaging.UseVisualStyleBackColor = true;
this.ckLegacyPaging.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckBox_KeyPress);

this.cmd_global_font.Cursor = System.Windows.Forms.Cursors.Hand;
this.cmd_global_font.Image = global::MarcEdit.Properties.Resources.color_icon_large;
this.cmd_global_font.Location = new System.Drawing.Point(121, 838);
this.cmd_global_font.Margin = new System.Windows.Forms.Padding(2);
this.cmd_global_font.Name = "cmd_global_font";
this.cmd_global_font.Size = new System.Drawing.Size(34, 30);
this.cmd_global_font.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
this.cmd_global_font.TabIndex = 76;
this.cmd_global_font.TabStop = false;
this.cmd_global_font.Click += new System.EventHandler(this.cmd_global_font_Click);

this.label46.AutoSize = true;
this.label46.Location = new System.Drawing.Point(164, 844);
this.label46.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
this.label46.Name = "label46";
this.label46.Size = new System.Drawing.Size(88, 15);
this.label46.TabIndex = 75;
this.label46.Text = "Highlight Color";
}
    }
}
