namespace MarcEdit
{
    public partial class frm008 : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm008));
            this.pBook = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.lbbTitle = new System.Windows.Forms.Label();
            this.txtbBiog = new System.Windows.Forms.TextBox();
            this.txtbLitF = new System.Windows.Forms.TextBox();
            this.txtbIndx = new System.Windows.Forms.TextBox();
            this.txtbFest = new System.Windows.Forms.TextBox();
            this.txtbConf = new System.Windows.Forms.TextBox();
            this.txtbGPub = new System.Windows.Forms.TextBox();
            this.txtbCont4 = new System.Windows.Forms.TextBox();
            this.txtbCont3 = new System.Windows.Forms.TextBox();
            this.txtbCont2 = new System.Windows.Forms.TextBox();
            this.txtbCont1 = new System.Windows.Forms.TextBox();
            this.txtbForm = new System.Windows.Forms.TextBox();
            this.txtbAudn = new System.Windows.Forms.TextBox();
            this.txtbIlls4 = new System.Windows.Forms.TextBox();
            this.txtbIlls3 = new System.Windows.Forms.TextBox();
            this.txtbIlls2 = new System.Windows.Forms.TextBox();
            this.txtbIlls1 = new System.Windows.Forms.TextBox();
            this.txtbType = new System.Windows.Forms.TextBox();
            this.lnkbBiog = new System.Windows.Forms.LinkLabel();
            this.lnkbLitF = new System.Windows.Forms.LinkLabel();
            this.lnkbIndx = new System.Windows.Forms.LinkLabel();
            this.lnkbFest = new System.Windows.Forms.LinkLabel();
            this.lnkbConf = new System.Windows.Forms.LinkLabel();
            this.lnkbGPub = new System.Windows.Forms.LinkLabel();
            this.lnkbCont = new System.Windows.Forms.LinkLabel();
            this.lnkbForm = new System.Windows.Forms.LinkLabel();
            this.lnkbAudn = new System.Windows.Forms.LinkLabel();
            this.lnkbIlls = new System.Windows.Forms.LinkLabel();
            this.lnkbType = new System.Windows.Forms.LinkLabel();
            this.pComp = new System.Windows.Forms.Panel();
            this.txtcForm = new System.Windows.Forms.TextBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.label12 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtcFile = new System.Windows.Forms.TextBox();
            this.txtcGPub = new System.Windows.Forms.TextBox();
            this.txtcAudn = new System.Windows.Forms.TextBox();
            this.txtcType = new System.Windows.Forms.TextBox();
            this.lnkcFile = new System.Windows.Forms.LinkLabel();
            this.lnkcGPub = new System.Windows.Forms.LinkLabel();
            this.lnkcAudn = new System.Windows.Forms.LinkLabel();
            this.lnkcType = new System.Windows.Forms.LinkLabel();
            this.txtDates2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDates1 = new System.Windows.Forms.TextBox();
            this.lnkbDates = new System.Windows.Forms.LinkLabel();
            this.txtDtSt = new System.Windows.Forms.TextBox();
            this.lnkbDtSt = new System.Windows.Forms.LinkLabel();
            this.txtCtry = new System.Windows.Forms.TextBox();
            this.lnkbCtry = new System.Windows.Forms.LinkLabel();
            this.txtLang = new System.Windows.Forms.TextBox();
            this.lnkbLang = new System.Windows.Forms.LinkLabel();
            this.txtMRec = new System.Windows.Forms.TextBox();
            this.lnkbMRec = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pMap = new System.Windows.Forms.Panel();
            this.label13 = new System.Windows.Forms.Label();
            this.txtmSpFm2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtmSpFm1 = new System.Windows.Forms.TextBox();
            this.txtmIndx = new System.Windows.Forms.TextBox();
            this.txtmForm = new System.Windows.Forms.TextBox();
            this.txtmGPub = new System.Windows.Forms.TextBox();
            this.txtmCrTp = new System.Windows.Forms.TextBox();
            this.txtmProj = new System.Windows.Forms.TextBox();
            this.txtmRelf4 = new System.Windows.Forms.TextBox();
            this.txtmRelf3 = new System.Windows.Forms.TextBox();
            this.txtmRelf2 = new System.Windows.Forms.TextBox();
            this.txtmRelf1 = new System.Windows.Forms.TextBox();
            this.txtmType = new System.Windows.Forms.TextBox();
            this.lnkmSpFm = new System.Windows.Forms.LinkLabel();
            this.lnkmIndx = new System.Windows.Forms.LinkLabel();
            this.lnkmForm = new System.Windows.Forms.LinkLabel();
            this.lnkmGPub = new System.Windows.Forms.LinkLabel();
            this.lnkmCrTp = new System.Windows.Forms.LinkLabel();
            this.lnkmProj = new System.Windows.Forms.LinkLabel();
            this.lnkmRelf = new System.Windows.Forms.LinkLabel();
            this.lnkmType = new System.Windows.Forms.LinkLabel();
            this.pMixed = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtmmForm = new System.Windows.Forms.TextBox();
            this.txtmmType = new System.Windows.Forms.TextBox();
            this.lnkmmForm = new System.Windows.Forms.LinkLabel();
            this.lnkmmType = new System.Windows.Forms.LinkLabel();
            this.pScore = new System.Windows.Forms.Panel();
            this.txtscTrAr = new System.Windows.Forms.TextBox();
            this.lnkscTrAr = new System.Windows.Forms.LinkLabel();
            this.txtscPart = new System.Windows.Forms.TextBox();
            this.lnkscPart = new System.Windows.Forms.LinkLabel();
            this.label15 = new System.Windows.Forms.Label();
            this.txtscAccM6 = new System.Windows.Forms.TextBox();
            this.txtscAccM5 = new System.Windows.Forms.TextBox();
            this.txtscAccM4 = new System.Windows.Forms.TextBox();
            this.txtscAccM3 = new System.Windows.Forms.TextBox();
            this.txtscAccM2 = new System.Windows.Forms.TextBox();
            this.txtscLTxt2 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtscLTxt1 = new System.Windows.Forms.TextBox();
            this.txtscAccM1 = new System.Windows.Forms.TextBox();
            this.txtscForm = new System.Windows.Forms.TextBox();
            this.txtscAudn = new System.Windows.Forms.TextBox();
            this.txtscFMus = new System.Windows.Forms.TextBox();
            this.txtscComp2 = new System.Windows.Forms.TextBox();
            this.txtscComp1 = new System.Windows.Forms.TextBox();
            this.txtscType = new System.Windows.Forms.TextBox();
            this.lnkscLTxt = new System.Windows.Forms.LinkLabel();
            this.lnkscAccM = new System.Windows.Forms.LinkLabel();
            this.lnkscForm = new System.Windows.Forms.LinkLabel();
            this.lnkscAudn = new System.Windows.Forms.LinkLabel();
            this.lnkscFMus = new System.Windows.Forms.LinkLabel();
            this.lnkscComp = new System.Windows.Forms.LinkLabel();
            this.lnkscType = new System.Windows.Forms.LinkLabel();
            this.pSerial = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.txtslEntW = new System.Windows.Forms.TextBox();
            this.lnkslEntW = new System.Windows.Forms.LinkLabel();
            this.txtslCont3 = new System.Windows.Forms.TextBox();
            this.txtslCont2 = new System.Windows.Forms.TextBox();
            this.txtslS_L = new System.Windows.Forms.TextBox();
            this.lnkslS_L = new System.Windows.Forms.LinkLabel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtslAlph = new System.Windows.Forms.TextBox();
            this.txtslConf = new System.Windows.Forms.TextBox();
            this.txtslGPub = new System.Windows.Forms.TextBox();
            this.txtslCont1 = new System.Windows.Forms.TextBox();
            this.txtslForm = new System.Windows.Forms.TextBox();
            this.txtslOrig = new System.Windows.Forms.TextBox();
            this.txtslSrTp = new System.Windows.Forms.TextBox();
            this.txtslISSN = new System.Windows.Forms.TextBox();
            this.txtslRegl = new System.Windows.Forms.TextBox();
            this.txtslFreq = new System.Windows.Forms.TextBox();
            this.txtslType = new System.Windows.Forms.TextBox();
            this.lnkslAlph = new System.Windows.Forms.LinkLabel();
            this.lnkslConf = new System.Windows.Forms.LinkLabel();
            this.lnkslGPub = new System.Windows.Forms.LinkLabel();
            this.lnkslCont = new System.Windows.Forms.LinkLabel();
            this.lnkslForm = new System.Windows.Forms.LinkLabel();
            this.lnkslOrig = new System.Windows.Forms.LinkLabel();
            this.lnkslSrTp = new System.Windows.Forms.LinkLabel();
            this.lnkslISSN = new System.Windows.Forms.LinkLabel();
            this.lnkslRegl = new System.Windows.Forms.LinkLabel();
            this.lnkslFreq = new System.Windows.Forms.LinkLabel();
            this.lnkslType = new System.Windows.Forms.LinkLabel();
            this.PSoundRec = new System.Windows.Forms.Panel();
            this.txtsdTrAr = new System.Windows.Forms.TextBox();
            this.lnksdtrar = new System.Windows.Forms.LinkLabel();
            this.txtsdPart = new System.Windows.Forms.TextBox();
            this.lnksdPart = new System.Windows.Forms.LinkLabel();
            this.label16 = new System.Windows.Forms.Label();
            this.txtsdLTxt2 = new System.Windows.Forms.TextBox();
            this.txtsdAccM6 = new System.Windows.Forms.TextBox();
            this.txtsdAccM5 = new System.Windows.Forms.TextBox();
            this.txtsdAccM4 = new System.Windows.Forms.TextBox();
            this.txtsdAccM3 = new System.Windows.Forms.TextBox();
            this.txtsdAccM2 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtsdLTxt1 = new System.Windows.Forms.TextBox();
            this.txtsdAccM1 = new System.Windows.Forms.TextBox();
            this.txtsdForm = new System.Windows.Forms.TextBox();
            this.txtsdAudn = new System.Windows.Forms.TextBox();
            this.txtsdFMus = new System.Windows.Forms.TextBox();
            this.txtsdComp2 = new System.Windows.Forms.TextBox();
            this.txtsdComp1 = new System.Windows.Forms.TextBox();
            this.txtsdType = new System.Windows.Forms.TextBox();
            this.lnksdLTxt = new System.Windows.Forms.LinkLabel();
            this.lnksdAccM = new System.Windows.Forms.LinkLabel();
            this.lnksdForm = new System.Windows.Forms.LinkLabel();
            this.lnksdAudn = new System.Windows.Forms.LinkLabel();
            this.lnksdFMus = new System.Windows.Forms.LinkLabel();
            this.lnksdComp = new System.Windows.Forms.LinkLabel();
            this.lnksdType = new System.Windows.Forms.LinkLabel();
            this.pVisual = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtvmTech = new System.Windows.Forms.TextBox();
            this.txtvmTMat = new System.Windows.Forms.TextBox();
            this.txtvmForm = new System.Windows.Forms.TextBox();
            this.txtvmGPub = new System.Windows.Forms.TextBox();
            this.txtvmAudn = new System.Windows.Forms.TextBox();
            this.txtvmTime3 = new System.Windows.Forms.TextBox();
            this.txtvmTime2 = new System.Windows.Forms.TextBox();
            this.txtvmTime1 = new System.Windows.Forms.TextBox();
            this.txtvmType = new System.Windows.Forms.TextBox();
            this.lnkvmTech = new System.Windows.Forms.LinkLabel();
            this.lnkvmTMat = new System.Windows.Forms.LinkLabel();
            this.lnkvmForm = new System.Windows.Forms.LinkLabel();
            this.lnkvmGPub = new System.Windows.Forms.LinkLabel();
            this.lnkvmAudn = new System.Windows.Forms.LinkLabel();
            this.lnkvmTime = new System.Windows.Forms.LinkLabel();
            this.lnkvmType = new System.Windows.Forms.LinkLabel();
            this.cmd_Ok = new System.Windows.Forms.Button();
            this.cmd_Close = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.txtSrce = new System.Windows.Forms.TextBox();
            this.lnkSrce = new System.Windows.Forms.LinkLabel();
            this.pBook.SuspendLayout();
            this.pComp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pMap.SuspendLayout();
            this.pMixed.SuspendLayout();
            this.pScore.SuspendLayout();
            this.pSerial.SuspendLayout();
            this.PSoundRec.SuspendLayout();
            this.pVisual.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // pBook
            // 
            this.pBook.Controls.Add(this.label11);
            this.pBook.Controls.Add(this.lbbTitle);
            this.pBook.Controls.Add(this.txtbBiog);
            this.pBook.Controls.Add(this.txtbLitF);
            this.pBook.Controls.Add(this.txtbIndx);
            this.pBook.Controls.Add(this.txtbFest);
            this.pBook.Controls.Add(this.txtbConf);
            this.pBook.Controls.Add(this.txtbGPub);
            this.pBook.Controls.Add(this.txtbCont4);
            this.pBook.Controls.Add(this.txtbCont3);
            this.pBook.Controls.Add(this.txtbCont2);
            this.pBook.Controls.Add(this.txtbCont1);
            this.pBook.Controls.Add(this.txtbForm);
            this.pBook.Controls.Add(this.txtbAudn);
            this.pBook.Controls.Add(this.txtbIlls4);
            this.pBook.Controls.Add(this.txtbIlls3);
            this.pBook.Controls.Add(this.txtbIlls2);
            this.pBook.Controls.Add(this.txtbIlls1);
            this.pBook.Controls.Add(this.txtbType);
            this.pBook.Controls.Add(this.lnkbBiog);
            this.pBook.Controls.Add(this.lnkbLitF);
            this.pBook.Controls.Add(this.lnkbIndx);
            this.pBook.Controls.Add(this.lnkbFest);
            this.pBook.Controls.Add(this.lnkbConf);
            this.pBook.Controls.Add(this.lnkbGPub);
            this.pBook.Controls.Add(this.lnkbCont);
            this.pBook.Controls.Add(this.lnkbForm);
            this.pBook.Controls.Add(this.lnkbAudn);
            this.pBook.Controls.Add(this.lnkbIlls);
            this.pBook.Controls.Add(this.lnkbType);
            this.pBook.Location = new System.Drawing.Point(8, 0);
            this.pBook.Name = "pBook";
            this.pBook.Size = new System.Drawing.Size(304, 256);
            this.pBook.TabIndex = 0;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label11.Location = new System.Drawing.Point(16, 24);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(87, 16);
            this.label11.TabIndex = 36;
            this.label11.Text = "Type: Book";
            // 
            // lbbTitle
            // 
            this.lbbTitle.AutoSize = true;
            this.lbbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lbbTitle.Location = new System.Drawing.Point(16, 8);
            this.lbbTitle.Name = "lbbTitle";
            this.lbbTitle.Size = new System.Drawing.Size(121, 16);
            this.lbbTitle.TabIndex = 28;
            this.lbbTitle.Text = "006/008 Options:";
            // 
            // txtbBiog
            // 
            this.txtbBiog.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbBiog.Location = new System.Drawing.Point(240, 184);
            this.txtbBiog.MaxLength = 1;
            this.txtbBiog.Name = "txtbBiog";
            this.txtbBiog.Size = new System.Drawing.Size(16, 15);
            this.txtbBiog.TabIndex = 27;
            this.txtbBiog.Text = "\\";
            this.txtbBiog.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbLitF
            // 
            this.txtbLitF.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbLitF.Location = new System.Drawing.Point(240, 152);
            this.txtbLitF.MaxLength = 1;
            this.txtbLitF.Name = "txtbLitF";
            this.txtbLitF.Size = new System.Drawing.Size(16, 15);
            this.txtbLitF.TabIndex = 26;
            this.txtbLitF.Text = "0";
            this.txtbLitF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbIndx
            // 
            this.txtbIndx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbIndx.Location = new System.Drawing.Point(240, 120);
            this.txtbIndx.MaxLength = 1;
            this.txtbIndx.Name = "txtbIndx";
            this.txtbIndx.Size = new System.Drawing.Size(16, 15);
            this.txtbIndx.TabIndex = 25;
            this.txtbIndx.Text = "0";
            this.txtbIndx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbFest
            // 
            this.txtbFest.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbFest.Location = new System.Drawing.Point(240, 88);
            this.txtbFest.MaxLength = 1;
            this.txtbFest.Name = "txtbFest";
            this.txtbFest.Size = new System.Drawing.Size(16, 15);
            this.txtbFest.TabIndex = 24;
            this.txtbFest.Text = "0";
            this.txtbFest.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbConf
            // 
            this.txtbConf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbConf.Location = new System.Drawing.Point(240, 56);
            this.txtbConf.MaxLength = 1;
            this.txtbConf.Name = "txtbConf";
            this.txtbConf.Size = new System.Drawing.Size(16, 15);
            this.txtbConf.TabIndex = 23;
            this.txtbConf.Text = "0";
            this.txtbConf.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbGPub
            // 
            this.txtbGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbGPub.Location = new System.Drawing.Point(64, 216);
            this.txtbGPub.MaxLength = 1;
            this.txtbGPub.Name = "txtbGPub";
            this.txtbGPub.Size = new System.Drawing.Size(16, 15);
            this.txtbGPub.TabIndex = 22;
            this.txtbGPub.Text = "\\";
            this.txtbGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbCont4
            // 
            this.txtbCont4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbCont4.Location = new System.Drawing.Point(128, 184);
            this.txtbCont4.MaxLength = 1;
            this.txtbCont4.Name = "txtbCont4";
            this.txtbCont4.Size = new System.Drawing.Size(16, 15);
            this.txtbCont4.TabIndex = 21;
            this.txtbCont4.Text = "\\";
            this.txtbCont4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbCont3
            // 
            this.txtbCont3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbCont3.Location = new System.Drawing.Point(104, 184);
            this.txtbCont3.MaxLength = 1;
            this.txtbCont3.Name = "txtbCont3";
            this.txtbCont3.Size = new System.Drawing.Size(16, 15);
            this.txtbCont3.TabIndex = 20;
            this.txtbCont3.Text = "\\";
            this.txtbCont3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbCont2
            // 
            this.txtbCont2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbCont2.Location = new System.Drawing.Point(80, 184);
            this.txtbCont2.MaxLength = 1;
            this.txtbCont2.Name = "txtbCont2";
            this.txtbCont2.Size = new System.Drawing.Size(16, 15);
            this.txtbCont2.TabIndex = 19;
            this.txtbCont2.Text = "\\";
            this.txtbCont2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbCont1
            // 
            this.txtbCont1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbCont1.Location = new System.Drawing.Point(56, 184);
            this.txtbCont1.MaxLength = 1;
            this.txtbCont1.Name = "txtbCont1";
            this.txtbCont1.Size = new System.Drawing.Size(16, 15);
            this.txtbCont1.TabIndex = 18;
            this.txtbCont1.Text = "\\";
            this.txtbCont1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbForm
            // 
            this.txtbForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbForm.Location = new System.Drawing.Point(56, 152);
            this.txtbForm.MaxLength = 1;
            this.txtbForm.Name = "txtbForm";
            this.txtbForm.Size = new System.Drawing.Size(16, 15);
            this.txtbForm.TabIndex = 17;
            this.txtbForm.Text = "\\";
            this.txtbForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbAudn
            // 
            this.txtbAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbAudn.Location = new System.Drawing.Point(56, 120);
            this.txtbAudn.MaxLength = 1;
            this.txtbAudn.Name = "txtbAudn";
            this.txtbAudn.Size = new System.Drawing.Size(16, 15);
            this.txtbAudn.TabIndex = 16;
            this.txtbAudn.Text = "\\";
            this.txtbAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbIlls4
            // 
            this.txtbIlls4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbIlls4.Location = new System.Drawing.Point(128, 88);
            this.txtbIlls4.MaxLength = 1;
            this.txtbIlls4.Name = "txtbIlls4";
            this.txtbIlls4.Size = new System.Drawing.Size(16, 15);
            this.txtbIlls4.TabIndex = 15;
            this.txtbIlls4.Text = "\\";
            this.txtbIlls4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbIlls3
            // 
            this.txtbIlls3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbIlls3.Location = new System.Drawing.Point(104, 88);
            this.txtbIlls3.MaxLength = 1;
            this.txtbIlls3.Name = "txtbIlls3";
            this.txtbIlls3.Size = new System.Drawing.Size(16, 15);
            this.txtbIlls3.TabIndex = 14;
            this.txtbIlls3.Text = "\\";
            this.txtbIlls3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbIlls2
            // 
            this.txtbIlls2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbIlls2.Location = new System.Drawing.Point(80, 88);
            this.txtbIlls2.MaxLength = 1;
            this.txtbIlls2.Name = "txtbIlls2";
            this.txtbIlls2.Size = new System.Drawing.Size(16, 15);
            this.txtbIlls2.TabIndex = 13;
            this.txtbIlls2.Text = "\\";
            this.txtbIlls2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbIlls1
            // 
            this.txtbIlls1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbIlls1.Location = new System.Drawing.Point(56, 88);
            this.txtbIlls1.MaxLength = 1;
            this.txtbIlls1.Name = "txtbIlls1";
            this.txtbIlls1.Size = new System.Drawing.Size(16, 15);
            this.txtbIlls1.TabIndex = 12;
            this.txtbIlls1.Text = "\\";
            this.txtbIlls1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtbType
            // 
            this.txtbType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtbType.Location = new System.Drawing.Point(56, 56);
            this.txtbType.MaxLength = 1;
            this.txtbType.Name = "txtbType";
            this.txtbType.Size = new System.Drawing.Size(16, 15);
            this.txtbType.TabIndex = 11;
            this.txtbType.Text = "a";
            this.txtbType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkbBiog
            // 
            this.lnkbBiog.AutoSize = true;
            this.lnkbBiog.Location = new System.Drawing.Point(200, 184);
            this.lnkbBiog.Name = "lnkbBiog";
            this.lnkbBiog.Size = new System.Drawing.Size(38, 16);
            this.lnkbBiog.TabIndex = 10;
            this.lnkbBiog.TabStop = true;
            this.lnkbBiog.Text = "Biog:";
            this.lnkbBiog.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbBiog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbBiog_LinkClicked);
            // 
            // lnkbLitF
            // 
            this.lnkbLitF.AutoSize = true;
            this.lnkbLitF.Location = new System.Drawing.Point(200, 152);
            this.lnkbLitF.Name = "lnkbLitF";
            this.lnkbLitF.Size = new System.Drawing.Size(31, 16);
            this.lnkbLitF.TabIndex = 9;
            this.lnkbLitF.TabStop = true;
            this.lnkbLitF.Text = "LitF:";
            this.lnkbLitF.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbLitF.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbLitF_LinkClicked);
            // 
            // lnkbIndx
            // 
            this.lnkbIndx.AutoSize = true;
            this.lnkbIndx.Location = new System.Drawing.Point(200, 120);
            this.lnkbIndx.Name = "lnkbIndx";
            this.lnkbIndx.Size = new System.Drawing.Size(34, 16);
            this.lnkbIndx.TabIndex = 8;
            this.lnkbIndx.TabStop = true;
            this.lnkbIndx.Text = "Indx:";
            this.lnkbIndx.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbIndx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbIndx_LinkClicked);
            // 
            // lnkbFest
            // 
            this.lnkbFest.AutoSize = true;
            this.lnkbFest.Location = new System.Drawing.Point(200, 88);
            this.lnkbFest.Name = "lnkbFest";
            this.lnkbFest.Size = new System.Drawing.Size(36, 16);
            this.lnkbFest.TabIndex = 7;
            this.lnkbFest.TabStop = true;
            this.lnkbFest.Text = "Fest:";
            this.lnkbFest.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbFest.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbFest_LinkClicked);
            // 
            // lnkbConf
            // 
            this.lnkbConf.AutoSize = true;
            this.lnkbConf.Location = new System.Drawing.Point(200, 56);
            this.lnkbConf.Name = "lnkbConf";
            this.lnkbConf.Size = new System.Drawing.Size(37, 16);
            this.lnkbConf.TabIndex = 6;
            this.lnkbConf.TabStop = true;
            this.lnkbConf.Text = "Conf:";
            this.lnkbConf.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbConf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbConf_LinkClicked);
            // 
            // lnkbGPub
            // 
            this.lnkbGPub.AutoSize = true;
            this.lnkbGPub.Location = new System.Drawing.Point(16, 216);
            this.lnkbGPub.Name = "lnkbGPub";
            this.lnkbGPub.Size = new System.Drawing.Size(44, 16);
            this.lnkbGPub.TabIndex = 5;
            this.lnkbGPub.TabStop = true;
            this.lnkbGPub.Text = "GPub:";
            this.lnkbGPub.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbGPub_LinkClicked);
            // 
            // lnkbCont
            // 
            this.lnkbCont.AutoSize = true;
            this.lnkbCont.Location = new System.Drawing.Point(16, 184);
            this.lnkbCont.Name = "lnkbCont";
            this.lnkbCont.Size = new System.Drawing.Size(37, 16);
            this.lnkbCont.TabIndex = 4;
            this.lnkbCont.TabStop = true;
            this.lnkbCont.Text = "Cont:";
            this.lnkbCont.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbCont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbCont_LinkClicked);
            // 
            // lnkbForm
            // 
            this.lnkbForm.AutoSize = true;
            this.lnkbForm.Location = new System.Drawing.Point(16, 152);
            this.lnkbForm.Name = "lnkbForm";
            this.lnkbForm.Size = new System.Drawing.Size(41, 16);
            this.lnkbForm.TabIndex = 3;
            this.lnkbForm.TabStop = true;
            this.lnkbForm.Text = "Form:";
            this.lnkbForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbForm_LinkClicked);
            // 
            // lnkbAudn
            // 
            this.lnkbAudn.AutoSize = true;
            this.lnkbAudn.Location = new System.Drawing.Point(16, 120);
            this.lnkbAudn.Name = "lnkbAudn";
            this.lnkbAudn.Size = new System.Drawing.Size(41, 16);
            this.lnkbAudn.TabIndex = 2;
            this.lnkbAudn.TabStop = true;
            this.lnkbAudn.Text = "Audn:";
            this.lnkbAudn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbAudn_LinkClicked);
            // 
            // lnkbIlls
            // 
            this.lnkbIlls.AutoSize = true;
            this.lnkbIlls.Location = new System.Drawing.Point(16, 88);
            this.lnkbIlls.Name = "lnkbIlls";
            this.lnkbIlls.Size = new System.Drawing.Size(26, 16);
            this.lnkbIlls.TabIndex = 1;
            this.lnkbIlls.TabStop = true;
            this.lnkbIlls.Text = "Ills:";
            this.lnkbIlls.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbIlls.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbIlls_LinkClicked);
            // 
            // lnkbType
            // 
            this.lnkbType.AutoSize = true;
            this.lnkbType.Location = new System.Drawing.Point(16, 56);
            this.lnkbType.Name = "lnkbType";
            this.lnkbType.Size = new System.Drawing.Size(42, 16);
            this.lnkbType.TabIndex = 0;
            this.lnkbType.TabStop = true;
            this.lnkbType.Text = "Type:";
            this.lnkbType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbType_LinkClicked);
            // 
            // pComp
            // 
            this.pComp.Controls.Add(this.txtcForm);
            this.pComp.Controls.Add(this.linkLabel1);
            this.pComp.Controls.Add(this.label12);
            this.pComp.Controls.Add(this.label5);
            this.pComp.Controls.Add(this.txtcFile);
            this.pComp.Controls.Add(this.txtcGPub);
            this.pComp.Controls.Add(this.txtcAudn);
            this.pComp.Controls.Add(this.txtcType);
            this.pComp.Controls.Add(this.lnkcFile);
            this.pComp.Controls.Add(this.lnkcGPub);
            this.pComp.Controls.Add(this.lnkcAudn);
            this.pComp.Controls.Add(this.lnkcType);
            this.pComp.Location = new System.Drawing.Point(8, -1);
            this.pComp.Name = "pComp";
            this.pComp.Size = new System.Drawing.Size(304, 257);
            this.pComp.TabIndex = 1;
            // 
            // txtcForm
            // 
            this.txtcForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtcForm.Location = new System.Drawing.Point(64, 124);
            this.txtcForm.MaxLength = 1;
            this.txtcForm.Name = "txtcForm";
            this.txtcForm.Size = new System.Drawing.Size(16, 15);
            this.txtcForm.TabIndex = 38;
            this.txtcForm.Text = "\\";
            this.txtcForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(16, 124);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(41, 16);
            this.linkLabel1.TabIndex = 37;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Form:";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.Blue;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label12.Location = new System.Drawing.Point(16, 24);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(191, 16);
            this.label12.TabIndex = 36;
            this.label12.Text = "Type: Electronic Resource";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label5.Location = new System.Drawing.Point(16, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(121, 16);
            this.label5.TabIndex = 28;
            this.label5.Text = "006/008 Options:";
            // 
            // txtcFile
            // 
            this.txtcFile.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtcFile.Location = new System.Drawing.Point(200, 96);
            this.txtcFile.MaxLength = 1;
            this.txtcFile.Name = "txtcFile";
            this.txtcFile.Size = new System.Drawing.Size(16, 15);
            this.txtcFile.TabIndex = 27;
            this.txtcFile.Text = "u";
            this.txtcFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtcGPub
            // 
            this.txtcGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtcGPub.Location = new System.Drawing.Point(200, 64);
            this.txtcGPub.MaxLength = 1;
            this.txtcGPub.Name = "txtcGPub";
            this.txtcGPub.Size = new System.Drawing.Size(16, 15);
            this.txtcGPub.TabIndex = 22;
            this.txtcGPub.Text = "\\";
            this.txtcGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtcAudn
            // 
            this.txtcAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtcAudn.Location = new System.Drawing.Point(56, 96);
            this.txtcAudn.MaxLength = 1;
            this.txtcAudn.Name = "txtcAudn";
            this.txtcAudn.Size = new System.Drawing.Size(16, 15);
            this.txtcAudn.TabIndex = 16;
            this.txtcAudn.Text = "\\";
            this.txtcAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtcType
            // 
            this.txtcType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtcType.Location = new System.Drawing.Point(56, 64);
            this.txtcType.MaxLength = 1;
            this.txtcType.Name = "txtcType";
            this.txtcType.Size = new System.Drawing.Size(16, 15);
            this.txtcType.TabIndex = 11;
            this.txtcType.Text = "m";
            this.txtcType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkcFile
            // 
            this.lnkcFile.AutoSize = true;
            this.lnkcFile.Location = new System.Drawing.Point(152, 96);
            this.lnkcFile.Name = "lnkcFile";
            this.lnkcFile.Size = new System.Drawing.Size(32, 16);
            this.lnkcFile.TabIndex = 10;
            this.lnkcFile.TabStop = true;
            this.lnkcFile.Text = "File:";
            this.lnkcFile.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkcFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkcFile_LinkClicked);
            // 
            // lnkcGPub
            // 
            this.lnkcGPub.AutoSize = true;
            this.lnkcGPub.Location = new System.Drawing.Point(152, 64);
            this.lnkcGPub.Name = "lnkcGPub";
            this.lnkcGPub.Size = new System.Drawing.Size(44, 16);
            this.lnkcGPub.TabIndex = 5;
            this.lnkcGPub.TabStop = true;
            this.lnkcGPub.Text = "GPub:";
            this.lnkcGPub.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkcGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkcGPub_LinkClicked);
            // 
            // lnkcAudn
            // 
            this.lnkcAudn.AutoSize = true;
            this.lnkcAudn.Location = new System.Drawing.Point(16, 96);
            this.lnkcAudn.Name = "lnkcAudn";
            this.lnkcAudn.Size = new System.Drawing.Size(41, 16);
            this.lnkcAudn.TabIndex = 2;
            this.lnkcAudn.TabStop = true;
            this.lnkcAudn.Text = "Audn:";
            this.lnkcAudn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkcAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkcAudn_LinkClicked);
            // 
            // lnkcType
            // 
            this.lnkcType.AutoSize = true;
            this.lnkcType.Location = new System.Drawing.Point(16, 64);
            this.lnkcType.Name = "lnkcType";
            this.lnkcType.Size = new System.Drawing.Size(42, 16);
            this.lnkcType.TabIndex = 0;
            this.lnkcType.TabStop = true;
            this.lnkcType.Text = "Type:";
            this.lnkcType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkcType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkcType_LinkClicked);
            // 
            // txtDates2
            // 
            this.txtDates2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDates2.Location = new System.Drawing.Point(448, 192);
            this.txtDates2.MaxLength = 4;
            this.txtDates2.Name = "txtDates2";
            this.txtDates2.Size = new System.Drawing.Size(40, 15);
            this.txtDates2.TabIndex = 40;
            this.txtDates2.Text = "\\\\\\\\";
            this.txtDates2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(432, 192);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 16);
            this.label2.TabIndex = 55;
            this.label2.Text = ",";
            // 
            // txtDates1
            // 
            this.txtDates1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDates1.Location = new System.Drawing.Point(384, 192);
            this.txtDates1.MaxLength = 4;
            this.txtDates1.Name = "txtDates1";
            this.txtDates1.Size = new System.Drawing.Size(40, 15);
            this.txtDates1.TabIndex = 39;
            this.txtDates1.Text = "9999";
            this.txtDates1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkbDates
            // 
            this.lnkbDates.AutoSize = true;
            this.lnkbDates.Location = new System.Drawing.Point(336, 192);
            this.lnkbDates.Name = "lnkbDates";
            this.lnkbDates.Size = new System.Drawing.Size(46, 16);
            this.lnkbDates.TabIndex = 38;
            this.lnkbDates.TabStop = true;
            this.lnkbDates.Text = "Dates:";
            this.lnkbDates.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbDates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbDates_LinkClicked);
            // 
            // txtDtSt
            // 
            this.txtDtSt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDtSt.Location = new System.Drawing.Point(384, 160);
            this.txtDtSt.MaxLength = 1;
            this.txtDtSt.Name = "txtDtSt";
            this.txtDtSt.Size = new System.Drawing.Size(16, 15);
            this.txtDtSt.TabIndex = 37;
            this.txtDtSt.Text = "s";
            this.txtDtSt.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkbDtSt
            // 
            this.lnkbDtSt.AutoSize = true;
            this.lnkbDtSt.Location = new System.Drawing.Point(336, 160);
            this.lnkbDtSt.Name = "lnkbDtSt";
            this.lnkbDtSt.Size = new System.Drawing.Size(35, 16);
            this.lnkbDtSt.TabIndex = 36;
            this.lnkbDtSt.TabStop = true;
            this.lnkbDtSt.Text = "DtSt:";
            this.lnkbDtSt.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbDtSt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbDtSt_LinkClicked);
            // 
            // txtCtry
            // 
            this.txtCtry.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCtry.Location = new System.Drawing.Point(384, 128);
            this.txtCtry.MaxLength = 3;
            this.txtCtry.Name = "txtCtry";
            this.txtCtry.Size = new System.Drawing.Size(32, 15);
            this.txtCtry.TabIndex = 35;
            this.txtCtry.Text = "\\\\\\";
            this.txtCtry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkbCtry
            // 
            this.lnkbCtry.AutoSize = true;
            this.lnkbCtry.Location = new System.Drawing.Point(336, 128);
            this.lnkbCtry.Name = "lnkbCtry";
            this.lnkbCtry.Size = new System.Drawing.Size(33, 16);
            this.lnkbCtry.TabIndex = 34;
            this.lnkbCtry.TabStop = true;
            this.lnkbCtry.Text = "Ctry:";
            this.lnkbCtry.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbCtry.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbCtry_LinkClicked);
            // 
            // txtLang
            // 
            this.txtLang.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLang.Location = new System.Drawing.Point(384, 96);
            this.txtLang.MaxLength = 3;
            this.txtLang.Name = "txtLang";
            this.txtLang.Size = new System.Drawing.Size(32, 15);
            this.txtLang.TabIndex = 33;
            this.txtLang.Text = "\\\\\\";
            this.txtLang.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkbLang
            // 
            this.lnkbLang.AutoSize = true;
            this.lnkbLang.Location = new System.Drawing.Point(336, 96);
            this.lnkbLang.Name = "lnkbLang";
            this.lnkbLang.Size = new System.Drawing.Size(40, 16);
            this.lnkbLang.TabIndex = 32;
            this.lnkbLang.TabStop = true;
            this.lnkbLang.Text = "Lang:";
            this.lnkbLang.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbLang.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbLang_LinkClicked);
            // 
            // txtMRec
            // 
            this.txtMRec.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMRec.Location = new System.Drawing.Point(384, 64);
            this.txtMRec.MaxLength = 1;
            this.txtMRec.Name = "txtMRec";
            this.txtMRec.Size = new System.Drawing.Size(16, 15);
            this.txtMRec.TabIndex = 31;
            this.txtMRec.Text = "\\";
            this.txtMRec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkbMRec
            // 
            this.lnkbMRec.AutoSize = true;
            this.lnkbMRec.Location = new System.Drawing.Point(336, 64);
            this.lnkbMRec.Name = "lnkbMRec";
            this.lnkbMRec.Size = new System.Drawing.Size(46, 16);
            this.lnkbMRec.TabIndex = 30;
            this.lnkbMRec.TabStop = true;
            this.lnkbMRec.Text = "MRec:";
            this.lnkbMRec.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkbMRec.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkbMRec_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(320, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(3, 250);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 44;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label1.Location = new System.Drawing.Point(336, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 16);
            this.label1.TabIndex = 43;
            this.label1.Text = "008 Options:";
            // 
            // pMap
            // 
            this.pMap.Controls.Add(this.label13);
            this.pMap.Controls.Add(this.txtmSpFm2);
            this.pMap.Controls.Add(this.label3);
            this.pMap.Controls.Add(this.txtmSpFm1);
            this.pMap.Controls.Add(this.txtmIndx);
            this.pMap.Controls.Add(this.txtmForm);
            this.pMap.Controls.Add(this.txtmGPub);
            this.pMap.Controls.Add(this.txtmCrTp);
            this.pMap.Controls.Add(this.txtmProj);
            this.pMap.Controls.Add(this.txtmRelf4);
            this.pMap.Controls.Add(this.txtmRelf3);
            this.pMap.Controls.Add(this.txtmRelf2);
            this.pMap.Controls.Add(this.txtmRelf1);
            this.pMap.Controls.Add(this.txtmType);
            this.pMap.Controls.Add(this.lnkmSpFm);
            this.pMap.Controls.Add(this.lnkmIndx);
            this.pMap.Controls.Add(this.lnkmForm);
            this.pMap.Controls.Add(this.lnkmGPub);
            this.pMap.Controls.Add(this.lnkmCrTp);
            this.pMap.Controls.Add(this.lnkmProj);
            this.pMap.Controls.Add(this.lnkmRelf);
            this.pMap.Controls.Add(this.lnkmType);
            this.pMap.Location = new System.Drawing.Point(8, -1);
            this.pMap.Name = "pMap";
            this.pMap.Size = new System.Drawing.Size(304, 257);
            this.pMap.TabIndex = 57;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label13.Location = new System.Drawing.Point(16, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(85, 16);
            this.label13.TabIndex = 36;
            this.label13.Text = "Type:  Map";
            // 
            // txtmSpFm2
            // 
            this.txtmSpFm2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmSpFm2.Location = new System.Drawing.Point(240, 160);
            this.txtmSpFm2.MaxLength = 1;
            this.txtmSpFm2.Name = "txtmSpFm2";
            this.txtmSpFm2.Size = new System.Drawing.Size(16, 15);
            this.txtmSpFm2.TabIndex = 29;
            this.txtmSpFm2.Text = "\\";
            this.txtmSpFm2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label3.Location = new System.Drawing.Point(16, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 16);
            this.label3.TabIndex = 28;
            this.label3.Text = "006/008 Options:";
            // 
            // txtmSpFm1
            // 
            this.txtmSpFm1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmSpFm1.Location = new System.Drawing.Point(216, 160);
            this.txtmSpFm1.MaxLength = 1;
            this.txtmSpFm1.Name = "txtmSpFm1";
            this.txtmSpFm1.Size = new System.Drawing.Size(16, 15);
            this.txtmSpFm1.TabIndex = 26;
            this.txtmSpFm1.Text = "\\";
            this.txtmSpFm1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmIndx
            // 
            this.txtmIndx.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmIndx.Location = new System.Drawing.Point(216, 128);
            this.txtmIndx.MaxLength = 1;
            this.txtmIndx.Name = "txtmIndx";
            this.txtmIndx.Size = new System.Drawing.Size(16, 15);
            this.txtmIndx.TabIndex = 25;
            this.txtmIndx.Text = "0";
            this.txtmIndx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmForm
            // 
            this.txtmForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmForm.Location = new System.Drawing.Point(216, 96);
            this.txtmForm.MaxLength = 1;
            this.txtmForm.Name = "txtmForm";
            this.txtmForm.Size = new System.Drawing.Size(16, 15);
            this.txtmForm.TabIndex = 24;
            this.txtmForm.Text = "\\";
            this.txtmForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmGPub
            // 
            this.txtmGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmGPub.Location = new System.Drawing.Point(216, 64);
            this.txtmGPub.MaxLength = 1;
            this.txtmGPub.Name = "txtmGPub";
            this.txtmGPub.Size = new System.Drawing.Size(16, 15);
            this.txtmGPub.TabIndex = 23;
            this.txtmGPub.Text = "\\";
            this.txtmGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmCrTp
            // 
            this.txtmCrTp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmCrTp.Location = new System.Drawing.Point(56, 160);
            this.txtmCrTp.MaxLength = 1;
            this.txtmCrTp.Name = "txtmCrTp";
            this.txtmCrTp.Size = new System.Drawing.Size(16, 15);
            this.txtmCrTp.TabIndex = 17;
            this.txtmCrTp.Text = "a";
            this.txtmCrTp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmProj
            // 
            this.txtmProj.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmProj.Location = new System.Drawing.Point(56, 128);
            this.txtmProj.MaxLength = 2;
            this.txtmProj.Name = "txtmProj";
            this.txtmProj.Size = new System.Drawing.Size(16, 15);
            this.txtmProj.TabIndex = 16;
            this.txtmProj.Text = "\\\\";
            this.txtmProj.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmRelf4
            // 
            this.txtmRelf4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmRelf4.Location = new System.Drawing.Point(128, 96);
            this.txtmRelf4.MaxLength = 1;
            this.txtmRelf4.Name = "txtmRelf4";
            this.txtmRelf4.Size = new System.Drawing.Size(16, 15);
            this.txtmRelf4.TabIndex = 15;
            this.txtmRelf4.Text = "\\";
            this.txtmRelf4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmRelf3
            // 
            this.txtmRelf3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmRelf3.Location = new System.Drawing.Point(104, 96);
            this.txtmRelf3.MaxLength = 1;
            this.txtmRelf3.Name = "txtmRelf3";
            this.txtmRelf3.Size = new System.Drawing.Size(16, 15);
            this.txtmRelf3.TabIndex = 14;
            this.txtmRelf3.Text = "\\";
            this.txtmRelf3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmRelf2
            // 
            this.txtmRelf2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmRelf2.Location = new System.Drawing.Point(80, 96);
            this.txtmRelf2.MaxLength = 1;
            this.txtmRelf2.Name = "txtmRelf2";
            this.txtmRelf2.Size = new System.Drawing.Size(16, 15);
            this.txtmRelf2.TabIndex = 13;
            this.txtmRelf2.Text = "\\";
            this.txtmRelf2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmRelf1
            // 
            this.txtmRelf1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmRelf1.Location = new System.Drawing.Point(56, 96);
            this.txtmRelf1.MaxLength = 1;
            this.txtmRelf1.Name = "txtmRelf1";
            this.txtmRelf1.Size = new System.Drawing.Size(16, 15);
            this.txtmRelf1.TabIndex = 12;
            this.txtmRelf1.Text = "\\";
            this.txtmRelf1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmType
            // 
            this.txtmType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmType.Location = new System.Drawing.Point(56, 64);
            this.txtmType.MaxLength = 1;
            this.txtmType.Name = "txtmType";
            this.txtmType.Size = new System.Drawing.Size(16, 15);
            this.txtmType.TabIndex = 11;
            this.txtmType.Text = "e";
            this.txtmType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkmSpFm
            // 
            this.lnkmSpFm.AutoSize = true;
            this.lnkmSpFm.Location = new System.Drawing.Point(168, 160);
            this.lnkmSpFm.Name = "lnkmSpFm";
            this.lnkmSpFm.Size = new System.Drawing.Size(46, 16);
            this.lnkmSpFm.TabIndex = 9;
            this.lnkmSpFm.TabStop = true;
            this.lnkmSpFm.Text = "SpFm:";
            this.lnkmSpFm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmSpFm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmSpFm_LinkClicked);
            // 
            // lnkmIndx
            // 
            this.lnkmIndx.AutoSize = true;
            this.lnkmIndx.Location = new System.Drawing.Point(168, 128);
            this.lnkmIndx.Name = "lnkmIndx";
            this.lnkmIndx.Size = new System.Drawing.Size(34, 16);
            this.lnkmIndx.TabIndex = 8;
            this.lnkmIndx.TabStop = true;
            this.lnkmIndx.Text = "Indx:";
            this.lnkmIndx.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmIndx.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmIndx_LinkClicked);
            // 
            // lnkmForm
            // 
            this.lnkmForm.AutoSize = true;
            this.lnkmForm.Location = new System.Drawing.Point(168, 96);
            this.lnkmForm.Name = "lnkmForm";
            this.lnkmForm.Size = new System.Drawing.Size(41, 16);
            this.lnkmForm.TabIndex = 7;
            this.lnkmForm.TabStop = true;
            this.lnkmForm.Text = "Form:";
            this.lnkmForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmForm_LinkClicked);
            // 
            // lnkmGPub
            // 
            this.lnkmGPub.AutoSize = true;
            this.lnkmGPub.Location = new System.Drawing.Point(168, 64);
            this.lnkmGPub.Name = "lnkmGPub";
            this.lnkmGPub.Size = new System.Drawing.Size(44, 16);
            this.lnkmGPub.TabIndex = 6;
            this.lnkmGPub.TabStop = true;
            this.lnkmGPub.Text = "GPub:";
            this.lnkmGPub.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmGPub_LinkClicked);
            // 
            // lnkmCrTp
            // 
            this.lnkmCrTp.AutoSize = true;
            this.lnkmCrTp.Location = new System.Drawing.Point(16, 160);
            this.lnkmCrTp.Name = "lnkmCrTp";
            this.lnkmCrTp.Size = new System.Drawing.Size(40, 16);
            this.lnkmCrTp.TabIndex = 3;
            this.lnkmCrTp.TabStop = true;
            this.lnkmCrTp.Text = "CrTp:";
            this.lnkmCrTp.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmCrTp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmCrTp_LinkClicked);
            // 
            // lnkmProj
            // 
            this.lnkmProj.AutoSize = true;
            this.lnkmProj.Location = new System.Drawing.Point(16, 128);
            this.lnkmProj.Name = "lnkmProj";
            this.lnkmProj.Size = new System.Drawing.Size(34, 16);
            this.lnkmProj.TabIndex = 2;
            this.lnkmProj.TabStop = true;
            this.lnkmProj.Text = "Proj:";
            this.lnkmProj.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmProj.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmProj_LinkClicked);
            // 
            // lnkmRelf
            // 
            this.lnkmRelf.AutoSize = true;
            this.lnkmRelf.Location = new System.Drawing.Point(16, 96);
            this.lnkmRelf.Name = "lnkmRelf";
            this.lnkmRelf.Size = new System.Drawing.Size(34, 16);
            this.lnkmRelf.TabIndex = 1;
            this.lnkmRelf.TabStop = true;
            this.lnkmRelf.Text = "Relf:";
            this.lnkmRelf.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmRelf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmRelf_LinkClicked);
            // 
            // lnkmType
            // 
            this.lnkmType.AutoSize = true;
            this.lnkmType.Location = new System.Drawing.Point(16, 64);
            this.lnkmType.Name = "lnkmType";
            this.lnkmType.Size = new System.Drawing.Size(42, 16);
            this.lnkmType.TabIndex = 0;
            this.lnkmType.TabStop = true;
            this.lnkmType.Text = "Type:";
            this.lnkmType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmType_LinkClicked);
            // 
            // pMixed
            // 
            this.pMixed.Controls.Add(this.label14);
            this.pMixed.Controls.Add(this.label4);
            this.pMixed.Controls.Add(this.txtmmForm);
            this.pMixed.Controls.Add(this.txtmmType);
            this.pMixed.Controls.Add(this.lnkmmForm);
            this.pMixed.Controls.Add(this.lnkmmType);
            this.pMixed.Location = new System.Drawing.Point(8, -1);
            this.pMixed.Name = "pMixed";
            this.pMixed.Size = new System.Drawing.Size(304, 257);
            this.pMixed.TabIndex = 58;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label14.Location = new System.Drawing.Point(16, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(160, 16);
            this.label14.TabIndex = 36;
            this.label14.Text = "Type: Mixed Materials";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label4.Location = new System.Drawing.Point(16, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(121, 16);
            this.label4.TabIndex = 28;
            this.label4.Text = "006/008 Options:";
            // 
            // txtmmForm
            // 
            this.txtmmForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmmForm.Location = new System.Drawing.Point(56, 96);
            this.txtmmForm.MaxLength = 1;
            this.txtmmForm.Name = "txtmmForm";
            this.txtmmForm.Size = new System.Drawing.Size(16, 15);
            this.txtmmForm.TabIndex = 12;
            this.txtmmForm.Text = "\\";
            this.txtmmForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtmmType
            // 
            this.txtmmType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmmType.Location = new System.Drawing.Point(56, 64);
            this.txtmmType.MaxLength = 1;
            this.txtmmType.Name = "txtmmType";
            this.txtmmType.Size = new System.Drawing.Size(16, 15);
            this.txtmmType.TabIndex = 11;
            this.txtmmType.Text = "p";
            this.txtmmType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkmmForm
            // 
            this.lnkmmForm.AutoSize = true;
            this.lnkmmForm.Location = new System.Drawing.Point(16, 96);
            this.lnkmmForm.Name = "lnkmmForm";
            this.lnkmmForm.Size = new System.Drawing.Size(41, 16);
            this.lnkmmForm.TabIndex = 1;
            this.lnkmmForm.TabStop = true;
            this.lnkmmForm.Text = "Form:";
            this.lnkmmForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmmForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmmForm_LinkClicked);
            // 
            // lnkmmType
            // 
            this.lnkmmType.AutoSize = true;
            this.lnkmmType.Location = new System.Drawing.Point(16, 64);
            this.lnkmmType.Name = "lnkmmType";
            this.lnkmmType.Size = new System.Drawing.Size(42, 16);
            this.lnkmmType.TabIndex = 0;
            this.lnkmmType.TabStop = true;
            this.lnkmmType.Text = "Type:";
            this.lnkmmType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkmmType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkmmType_LinkClicked);
            // 
            // pScore
            // 
            this.pScore.Controls.Add(this.txtscTrAr);
            this.pScore.Controls.Add(this.lnkscTrAr);
            this.pScore.Controls.Add(this.txtscPart);
            this.pScore.Controls.Add(this.lnkscPart);
            this.pScore.Controls.Add(this.label15);
            this.pScore.Controls.Add(this.txtscAccM6);
            this.pScore.Controls.Add(this.txtscAccM5);
            this.pScore.Controls.Add(this.txtscAccM4);
            this.pScore.Controls.Add(this.txtscAccM3);
            this.pScore.Controls.Add(this.txtscAccM2);
            this.pScore.Controls.Add(this.txtscLTxt2);
            this.pScore.Controls.Add(this.label6);
            this.pScore.Controls.Add(this.txtscLTxt1);
            this.pScore.Controls.Add(this.txtscAccM1);
            this.pScore.Controls.Add(this.txtscForm);
            this.pScore.Controls.Add(this.txtscAudn);
            this.pScore.Controls.Add(this.txtscFMus);
            this.pScore.Controls.Add(this.txtscComp2);
            this.pScore.Controls.Add(this.txtscComp1);
            this.pScore.Controls.Add(this.txtscType);
            this.pScore.Controls.Add(this.lnkscLTxt);
            this.pScore.Controls.Add(this.lnkscAccM);
            this.pScore.Controls.Add(this.lnkscForm);
            this.pScore.Controls.Add(this.lnkscAudn);
            this.pScore.Controls.Add(this.lnkscFMus);
            this.pScore.Controls.Add(this.lnkscComp);
            this.pScore.Controls.Add(this.lnkscType);
            this.pScore.Location = new System.Drawing.Point(8, -1);
            this.pScore.Name = "pScore";
            this.pScore.Size = new System.Drawing.Size(304, 257);
            this.pScore.TabIndex = 59;
            // 
            // txtscTrAr
            // 
            this.txtscTrAr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscTrAr.Location = new System.Drawing.Point(161, 154);
            this.txtscTrAr.MaxLength = 1;
            this.txtscTrAr.Name = "txtscTrAr";
            this.txtscTrAr.Size = new System.Drawing.Size(16, 15);
            this.txtscTrAr.TabIndex = 44;
            this.txtscTrAr.Text = "\\";
            this.txtscTrAr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkscTrAr
            // 
            this.lnkscTrAr.AutoSize = true;
            this.lnkscTrAr.Location = new System.Drawing.Point(113, 154);
            this.lnkscTrAr.Name = "lnkscTrAr";
            this.lnkscTrAr.Size = new System.Drawing.Size(36, 16);
            this.lnkscTrAr.TabIndex = 43;
            this.lnkscTrAr.TabStop = true;
            this.lnkscTrAr.Text = "TrAr:";
            this.lnkscTrAr.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // txtscPart
            // 
            this.txtscPart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscPart.Location = new System.Drawing.Point(64, 191);
            this.txtscPart.MaxLength = 1;
            this.txtscPart.Name = "txtscPart";
            this.txtscPart.Size = new System.Drawing.Size(16, 15);
            this.txtscPart.TabIndex = 42;
            this.txtscPart.Text = "\\";
            this.txtscPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkscPart
            // 
            this.lnkscPart.AutoSize = true;
            this.lnkscPart.Location = new System.Drawing.Point(16, 191);
            this.lnkscPart.Name = "lnkscPart";
            this.lnkscPart.Size = new System.Drawing.Size(34, 16);
            this.lnkscPart.TabIndex = 41;
            this.lnkscPart.TabStop = true;
            this.lnkscPart.Text = "Part:";
            this.lnkscPart.VisitedLinkColor = System.Drawing.Color.Blue;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label15.Location = new System.Drawing.Point(16, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(92, 16);
            this.label15.TabIndex = 36;
            this.label15.Text = "Type: Score";
            // 
            // txtscAccM6
            // 
            this.txtscAccM6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAccM6.Location = new System.Drawing.Point(280, 96);
            this.txtscAccM6.MaxLength = 1;
            this.txtscAccM6.Name = "txtscAccM6";
            this.txtscAccM6.Size = new System.Drawing.Size(16, 15);
            this.txtscAccM6.TabIndex = 34;
            this.txtscAccM6.Text = "\\";
            this.txtscAccM6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscAccM5
            // 
            this.txtscAccM5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAccM5.Location = new System.Drawing.Point(256, 96);
            this.txtscAccM5.MaxLength = 1;
            this.txtscAccM5.Name = "txtscAccM5";
            this.txtscAccM5.Size = new System.Drawing.Size(16, 15);
            this.txtscAccM5.TabIndex = 33;
            this.txtscAccM5.Text = "\\";
            this.txtscAccM5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscAccM4
            // 
            this.txtscAccM4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAccM4.Location = new System.Drawing.Point(232, 96);
            this.txtscAccM4.MaxLength = 1;
            this.txtscAccM4.Name = "txtscAccM4";
            this.txtscAccM4.Size = new System.Drawing.Size(16, 15);
            this.txtscAccM4.TabIndex = 32;
            this.txtscAccM4.Text = "\\";
            this.txtscAccM4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscAccM3
            // 
            this.txtscAccM3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAccM3.Location = new System.Drawing.Point(208, 96);
            this.txtscAccM3.MaxLength = 1;
            this.txtscAccM3.Name = "txtscAccM3";
            this.txtscAccM3.Size = new System.Drawing.Size(16, 15);
            this.txtscAccM3.TabIndex = 31;
            this.txtscAccM3.Text = "\\";
            this.txtscAccM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscAccM2
            // 
            this.txtscAccM2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAccM2.Location = new System.Drawing.Point(184, 96);
            this.txtscAccM2.MaxLength = 1;
            this.txtscAccM2.Name = "txtscAccM2";
            this.txtscAccM2.Size = new System.Drawing.Size(16, 15);
            this.txtscAccM2.TabIndex = 30;
            this.txtscAccM2.Text = "\\";
            this.txtscAccM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscLTxt2
            // 
            this.txtscLTxt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscLTxt2.Location = new System.Drawing.Point(184, 128);
            this.txtscLTxt2.MaxLength = 1;
            this.txtscLTxt2.Name = "txtscLTxt2";
            this.txtscLTxt2.Size = new System.Drawing.Size(16, 15);
            this.txtscLTxt2.TabIndex = 29;
            this.txtscLTxt2.Text = "\\";
            this.txtscLTxt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label6.Location = new System.Drawing.Point(16, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(121, 16);
            this.label6.TabIndex = 28;
            this.label6.Text = "006/008 Options:";
            // 
            // txtscLTxt1
            // 
            this.txtscLTxt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscLTxt1.Location = new System.Drawing.Point(160, 128);
            this.txtscLTxt1.MaxLength = 1;
            this.txtscLTxt1.Name = "txtscLTxt1";
            this.txtscLTxt1.Size = new System.Drawing.Size(16, 15);
            this.txtscLTxt1.TabIndex = 25;
            this.txtscLTxt1.Text = "\\";
            this.txtscLTxt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscAccM1
            // 
            this.txtscAccM1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAccM1.Location = new System.Drawing.Point(160, 96);
            this.txtscAccM1.MaxLength = 1;
            this.txtscAccM1.Name = "txtscAccM1";
            this.txtscAccM1.Size = new System.Drawing.Size(16, 15);
            this.txtscAccM1.TabIndex = 24;
            this.txtscAccM1.Text = "\\";
            this.txtscAccM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscForm
            // 
            this.txtscForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscForm.Location = new System.Drawing.Point(160, 64);
            this.txtscForm.MaxLength = 1;
            this.txtscForm.Name = "txtscForm";
            this.txtscForm.Size = new System.Drawing.Size(16, 15);
            this.txtscForm.TabIndex = 23;
            this.txtscForm.Text = "\\";
            this.txtscForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscAudn
            // 
            this.txtscAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscAudn.Location = new System.Drawing.Point(64, 160);
            this.txtscAudn.MaxLength = 1;
            this.txtscAudn.Name = "txtscAudn";
            this.txtscAudn.Size = new System.Drawing.Size(16, 15);
            this.txtscAudn.TabIndex = 17;
            this.txtscAudn.Text = "\\";
            this.txtscAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscFMus
            // 
            this.txtscFMus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscFMus.Location = new System.Drawing.Point(64, 128);
            this.txtscFMus.MaxLength = 1;
            this.txtscFMus.Name = "txtscFMus";
            this.txtscFMus.Size = new System.Drawing.Size(16, 15);
            this.txtscFMus.TabIndex = 16;
            this.txtscFMus.Text = "u";
            this.txtscFMus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscComp2
            // 
            this.txtscComp2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscComp2.Location = new System.Drawing.Point(88, 96);
            this.txtscComp2.MaxLength = 1;
            this.txtscComp2.Name = "txtscComp2";
            this.txtscComp2.Size = new System.Drawing.Size(16, 15);
            this.txtscComp2.TabIndex = 13;
            this.txtscComp2.Text = "u";
            this.txtscComp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscComp1
            // 
            this.txtscComp1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscComp1.Location = new System.Drawing.Point(64, 96);
            this.txtscComp1.MaxLength = 1;
            this.txtscComp1.Name = "txtscComp1";
            this.txtscComp1.Size = new System.Drawing.Size(16, 15);
            this.txtscComp1.TabIndex = 12;
            this.txtscComp1.Text = "u";
            this.txtscComp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtscType
            // 
            this.txtscType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtscType.Location = new System.Drawing.Point(64, 64);
            this.txtscType.MaxLength = 1;
            this.txtscType.Name = "txtscType";
            this.txtscType.Size = new System.Drawing.Size(16, 15);
            this.txtscType.TabIndex = 11;
            this.txtscType.Text = "c";
            this.txtscType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkscLTxt
            // 
            this.lnkscLTxt.AutoSize = true;
            this.lnkscLTxt.Location = new System.Drawing.Point(112, 128);
            this.lnkscLTxt.Name = "lnkscLTxt";
            this.lnkscLTxt.Size = new System.Drawing.Size(35, 16);
            this.lnkscLTxt.TabIndex = 8;
            this.lnkscLTxt.TabStop = true;
            this.lnkscLTxt.Text = "LTxt:";
            this.lnkscLTxt.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscLTxt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscLTxt_LinkClicked);
            // 
            // lnkscAccM
            // 
            this.lnkscAccM.AutoSize = true;
            this.lnkscAccM.Location = new System.Drawing.Point(112, 96);
            this.lnkscAccM.Name = "lnkscAccM";
            this.lnkscAccM.Size = new System.Drawing.Size(44, 16);
            this.lnkscAccM.TabIndex = 7;
            this.lnkscAccM.TabStop = true;
            this.lnkscAccM.Text = "AccM:";
            this.lnkscAccM.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscAccM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscAccM_LinkClicked);
            // 
            // lnkscForm
            // 
            this.lnkscForm.AutoSize = true;
            this.lnkscForm.Location = new System.Drawing.Point(112, 64);
            this.lnkscForm.Name = "lnkscForm";
            this.lnkscForm.Size = new System.Drawing.Size(41, 16);
            this.lnkscForm.TabIndex = 6;
            this.lnkscForm.TabStop = true;
            this.lnkscForm.Text = "Form:";
            this.lnkscForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscForm_LinkClicked);
            // 
            // lnkscAudn
            // 
            this.lnkscAudn.AutoSize = true;
            this.lnkscAudn.Location = new System.Drawing.Point(16, 160);
            this.lnkscAudn.Name = "lnkscAudn";
            this.lnkscAudn.Size = new System.Drawing.Size(41, 16);
            this.lnkscAudn.TabIndex = 3;
            this.lnkscAudn.TabStop = true;
            this.lnkscAudn.Text = "Audn:";
            this.lnkscAudn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscAudn_LinkClicked);
            // 
            // lnkscFMus
            // 
            this.lnkscFMus.AutoSize = true;
            this.lnkscFMus.Location = new System.Drawing.Point(16, 128);
            this.lnkscFMus.Name = "lnkscFMus";
            this.lnkscFMus.Size = new System.Drawing.Size(43, 16);
            this.lnkscFMus.TabIndex = 2;
            this.lnkscFMus.TabStop = true;
            this.lnkscFMus.Text = "FMus:";
            this.lnkscFMus.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscFMus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscFMus_LinkClicked);
            // 
            // lnkscComp
            // 
            this.lnkscComp.AutoSize = true;
            this.lnkscComp.Location = new System.Drawing.Point(16, 96);
            this.lnkscComp.Name = "lnkscComp";
            this.lnkscComp.Size = new System.Drawing.Size(46, 16);
            this.lnkscComp.TabIndex = 1;
            this.lnkscComp.TabStop = true;
            this.lnkscComp.Text = "Comp:";
            this.lnkscComp.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscComp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscComp_LinkClicked);
            // 
            // lnkscType
            // 
            this.lnkscType.AutoSize = true;
            this.lnkscType.Location = new System.Drawing.Point(16, 64);
            this.lnkscType.Name = "lnkscType";
            this.lnkscType.Size = new System.Drawing.Size(42, 16);
            this.lnkscType.TabIndex = 0;
            this.lnkscType.TabStop = true;
            this.lnkscType.Text = "Type:";
            this.lnkscType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkscType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkscType_LinkClicked);
            // 
            // pSerial
            // 
            this.pSerial.Controls.Add(this.label10);
            this.pSerial.Controls.Add(this.txtslEntW);
            this.pSerial.Controls.Add(this.lnkslEntW);
            this.pSerial.Controls.Add(this.txtslCont3);
            this.pSerial.Controls.Add(this.txtslCont2);
            this.pSerial.Controls.Add(this.txtslS_L);
            this.pSerial.Controls.Add(this.lnkslS_L);
            this.pSerial.Controls.Add(this.label7);
            this.pSerial.Controls.Add(this.txtslAlph);
            this.pSerial.Controls.Add(this.txtslConf);
            this.pSerial.Controls.Add(this.txtslGPub);
            this.pSerial.Controls.Add(this.txtslCont1);
            this.pSerial.Controls.Add(this.txtslForm);
            this.pSerial.Controls.Add(this.txtslOrig);
            this.pSerial.Controls.Add(this.txtslSrTp);
            this.pSerial.Controls.Add(this.txtslISSN);
            this.pSerial.Controls.Add(this.txtslRegl);
            this.pSerial.Controls.Add(this.txtslFreq);
            this.pSerial.Controls.Add(this.txtslType);
            this.pSerial.Controls.Add(this.lnkslAlph);
            this.pSerial.Controls.Add(this.lnkslConf);
            this.pSerial.Controls.Add(this.lnkslGPub);
            this.pSerial.Controls.Add(this.lnkslCont);
            this.pSerial.Controls.Add(this.lnkslForm);
            this.pSerial.Controls.Add(this.lnkslOrig);
            this.pSerial.Controls.Add(this.lnkslSrTp);
            this.pSerial.Controls.Add(this.lnkslISSN);
            this.pSerial.Controls.Add(this.lnkslRegl);
            this.pSerial.Controls.Add(this.lnkslFreq);
            this.pSerial.Controls.Add(this.lnkslType);
            this.pSerial.Location = new System.Drawing.Point(8, -1);
            this.pSerial.Name = "pSerial";
            this.pSerial.Size = new System.Drawing.Size(304, 257);
            this.pSerial.TabIndex = 60;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label10.Location = new System.Drawing.Point(15, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(194, 16);
            this.label10.TabIndex = 35;
            this.label10.Text = "Type: Continuing Resource";
            // 
            // txtslEntW
            // 
            this.txtslEntW.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslEntW.Location = new System.Drawing.Point(216, 71);
            this.txtslEntW.MaxLength = 1;
            this.txtslEntW.Name = "txtslEntW";
            this.txtslEntW.Size = new System.Drawing.Size(16, 15);
            this.txtslEntW.TabIndex = 15;
            this.txtslEntW.Text = "\\";
            this.txtslEntW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkslEntW
            // 
            this.lnkslEntW.AutoSize = true;
            this.lnkslEntW.Location = new System.Drawing.Point(168, 71);
            this.lnkslEntW.Name = "lnkslEntW";
            this.lnkslEntW.Size = new System.Drawing.Size(42, 16);
            this.lnkslEntW.TabIndex = 14;
            this.lnkslEntW.TabStop = true;
            this.lnkslEntW.Text = "EntW:";
            this.lnkslEntW.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslEntW.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslEntW_LinkClicked);
            // 
            // txtslCont3
            // 
            this.txtslCont3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslCont3.Location = new System.Drawing.Point(264, 103);
            this.txtslCont3.MaxLength = 1;
            this.txtslCont3.Name = "txtslCont3";
            this.txtslCont3.Size = new System.Drawing.Size(16, 15);
            this.txtslCont3.TabIndex = 19;
            this.txtslCont3.Text = "\\";
            this.txtslCont3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslCont2
            // 
            this.txtslCont2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslCont2.Location = new System.Drawing.Point(240, 103);
            this.txtslCont2.MaxLength = 1;
            this.txtslCont2.Name = "txtslCont2";
            this.txtslCont2.Size = new System.Drawing.Size(16, 15);
            this.txtslCont2.TabIndex = 18;
            this.txtslCont2.Text = "\\";
            this.txtslCont2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslS_L
            // 
            this.txtslS_L.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslS_L.Location = new System.Drawing.Point(216, 231);
            this.txtslS_L.MaxLength = 1;
            this.txtslS_L.Name = "txtslS_L";
            this.txtslS_L.Size = new System.Drawing.Size(16, 15);
            this.txtslS_L.TabIndex = 27;
            this.txtslS_L.Text = "0";
            this.txtslS_L.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkslS_L
            // 
            this.lnkslS_L.AutoSize = true;
            this.lnkslS_L.Location = new System.Drawing.Point(168, 231);
            this.lnkslS_L.Name = "lnkslS_L";
            this.lnkslS_L.Size = new System.Drawing.Size(30, 16);
            this.lnkslS_L.TabIndex = 26;
            this.lnkslS_L.TabStop = true;
            this.lnkslS_L.Text = "S/L:";
            this.lnkslS_L.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslS_L.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslS_L_LinkClicked);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label7.Location = new System.Drawing.Point(15, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(121, 16);
            this.label7.TabIndex = 28;
            this.label7.Text = "006/008 Options:";
            // 
            // txtslAlph
            // 
            this.txtslAlph.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslAlph.Location = new System.Drawing.Point(216, 199);
            this.txtslAlph.MaxLength = 1;
            this.txtslAlph.Name = "txtslAlph";
            this.txtslAlph.Size = new System.Drawing.Size(16, 15);
            this.txtslAlph.TabIndex = 25;
            this.txtslAlph.Text = "\\";
            this.txtslAlph.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslConf
            // 
            this.txtslConf.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslConf.Location = new System.Drawing.Point(216, 167);
            this.txtslConf.MaxLength = 1;
            this.txtslConf.Name = "txtslConf";
            this.txtslConf.Size = new System.Drawing.Size(16, 15);
            this.txtslConf.TabIndex = 23;
            this.txtslConf.Text = "0";
            this.txtslConf.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslGPub
            // 
            this.txtslGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslGPub.Location = new System.Drawing.Point(216, 135);
            this.txtslGPub.MaxLength = 1;
            this.txtslGPub.Name = "txtslGPub";
            this.txtslGPub.Size = new System.Drawing.Size(16, 15);
            this.txtslGPub.TabIndex = 21;
            this.txtslGPub.Text = "\\";
            this.txtslGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslCont1
            // 
            this.txtslCont1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslCont1.Location = new System.Drawing.Point(216, 103);
            this.txtslCont1.MaxLength = 1;
            this.txtslCont1.Name = "txtslCont1";
            this.txtslCont1.Size = new System.Drawing.Size(16, 15);
            this.txtslCont1.TabIndex = 17;
            this.txtslCont1.Text = "\\";
            this.txtslCont1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslForm
            // 
            this.txtslForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslForm.Location = new System.Drawing.Point(216, 39);
            this.txtslForm.MaxLength = 1;
            this.txtslForm.Name = "txtslForm";
            this.txtslForm.Size = new System.Drawing.Size(16, 15);
            this.txtslForm.TabIndex = 13;
            this.txtslForm.Text = "\\";
            this.txtslForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslOrig
            // 
            this.txtslOrig.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslOrig.Location = new System.Drawing.Point(64, 229);
            this.txtslOrig.MaxLength = 1;
            this.txtslOrig.Name = "txtslOrig";
            this.txtslOrig.Size = new System.Drawing.Size(16, 15);
            this.txtslOrig.TabIndex = 11;
            this.txtslOrig.Text = "\\";
            this.txtslOrig.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslSrTp
            // 
            this.txtslSrTp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslSrTp.Location = new System.Drawing.Point(64, 197);
            this.txtslSrTp.MaxLength = 1;
            this.txtslSrTp.Name = "txtslSrTp";
            this.txtslSrTp.Size = new System.Drawing.Size(16, 15);
            this.txtslSrTp.TabIndex = 9;
            this.txtslSrTp.Text = "\\";
            this.txtslSrTp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslISSN
            // 
            this.txtslISSN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslISSN.Location = new System.Drawing.Point(64, 165);
            this.txtslISSN.MaxLength = 1;
            this.txtslISSN.Name = "txtslISSN";
            this.txtslISSN.Size = new System.Drawing.Size(16, 15);
            this.txtslISSN.TabIndex = 7;
            this.txtslISSN.Text = "\\";
            this.txtslISSN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslRegl
            // 
            this.txtslRegl.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslRegl.Location = new System.Drawing.Point(64, 133);
            this.txtslRegl.MaxLength = 1;
            this.txtslRegl.Name = "txtslRegl";
            this.txtslRegl.Size = new System.Drawing.Size(16, 15);
            this.txtslRegl.TabIndex = 5;
            this.txtslRegl.Text = "|";
            this.txtslRegl.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslFreq
            // 
            this.txtslFreq.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslFreq.Location = new System.Drawing.Point(64, 101);
            this.txtslFreq.MaxLength = 1;
            this.txtslFreq.Name = "txtslFreq";
            this.txtslFreq.Size = new System.Drawing.Size(16, 15);
            this.txtslFreq.TabIndex = 3;
            this.txtslFreq.Text = "|";
            this.txtslFreq.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtslType
            // 
            this.txtslType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtslType.Location = new System.Drawing.Point(64, 69);
            this.txtslType.MaxLength = 1;
            this.txtslType.Name = "txtslType";
            this.txtslType.Size = new System.Drawing.Size(16, 15);
            this.txtslType.TabIndex = 1;
            this.txtslType.Text = "s";
            this.txtslType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkslAlph
            // 
            this.lnkslAlph.AutoSize = true;
            this.lnkslAlph.Location = new System.Drawing.Point(168, 199);
            this.lnkslAlph.Name = "lnkslAlph";
            this.lnkslAlph.Size = new System.Drawing.Size(37, 16);
            this.lnkslAlph.TabIndex = 24;
            this.lnkslAlph.TabStop = true;
            this.lnkslAlph.Text = "Alph:";
            this.lnkslAlph.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslAlph.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslAlph_LinkClicked);
            // 
            // lnkslConf
            // 
            this.lnkslConf.AutoSize = true;
            this.lnkslConf.Location = new System.Drawing.Point(168, 167);
            this.lnkslConf.Name = "lnkslConf";
            this.lnkslConf.Size = new System.Drawing.Size(37, 16);
            this.lnkslConf.TabIndex = 22;
            this.lnkslConf.TabStop = true;
            this.lnkslConf.Text = "Conf:";
            this.lnkslConf.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslConf.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslConf_LinkClicked);
            // 
            // lnkslGPub
            // 
            this.lnkslGPub.AutoSize = true;
            this.lnkslGPub.Location = new System.Drawing.Point(168, 135);
            this.lnkslGPub.Name = "lnkslGPub";
            this.lnkslGPub.Size = new System.Drawing.Size(44, 16);
            this.lnkslGPub.TabIndex = 20;
            this.lnkslGPub.TabStop = true;
            this.lnkslGPub.Text = "GPub:";
            this.lnkslGPub.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslGPub_LinkClicked);
            // 
            // lnkslCont
            // 
            this.lnkslCont.AutoSize = true;
            this.lnkslCont.Location = new System.Drawing.Point(168, 103);
            this.lnkslCont.Name = "lnkslCont";
            this.lnkslCont.Size = new System.Drawing.Size(37, 16);
            this.lnkslCont.TabIndex = 16;
            this.lnkslCont.TabStop = true;
            this.lnkslCont.Text = "Cont:";
            this.lnkslCont.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslCont.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslCont_LinkClicked);
            // 
            // lnkslForm
            // 
            this.lnkslForm.AutoSize = true;
            this.lnkslForm.Location = new System.Drawing.Point(168, 39);
            this.lnkslForm.Name = "lnkslForm";
            this.lnkslForm.Size = new System.Drawing.Size(41, 16);
            this.lnkslForm.TabIndex = 12;
            this.lnkslForm.TabStop = true;
            this.lnkslForm.Text = "Form:";
            this.lnkslForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslForm_LinkClicked);
            // 
            // lnkslOrig
            // 
            this.lnkslOrig.AutoSize = true;
            this.lnkslOrig.Location = new System.Drawing.Point(16, 229);
            this.lnkslOrig.Name = "lnkslOrig";
            this.lnkslOrig.Size = new System.Drawing.Size(35, 16);
            this.lnkslOrig.TabIndex = 10;
            this.lnkslOrig.TabStop = true;
            this.lnkslOrig.Text = "Orig:";
            this.lnkslOrig.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslOrig.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslOrig_LinkClicked);
            // 
            // lnkslSrTp
            // 
            this.lnkslSrTp.AutoSize = true;
            this.lnkslSrTp.Location = new System.Drawing.Point(16, 197);
            this.lnkslSrTp.Name = "lnkslSrTp";
            this.lnkslSrTp.Size = new System.Drawing.Size(40, 16);
            this.lnkslSrTp.TabIndex = 8;
            this.lnkslSrTp.TabStop = true;
            this.lnkslSrTp.Text = "SrTp:";
            this.lnkslSrTp.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslSrTp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslSrTp_LinkClicked);
            // 
            // lnkslISSN
            // 
            this.lnkslISSN.AutoSize = true;
            this.lnkslISSN.Location = new System.Drawing.Point(16, 165);
            this.lnkslISSN.Name = "lnkslISSN";
            this.lnkslISSN.Size = new System.Drawing.Size(41, 16);
            this.lnkslISSN.TabIndex = 6;
            this.lnkslISSN.TabStop = true;
            this.lnkslISSN.Text = "ISSN:";
            this.lnkslISSN.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslISSN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslISSN_LinkClicked);
            // 
            // lnkslRegl
            // 
            this.lnkslRegl.AutoSize = true;
            this.lnkslRegl.Location = new System.Drawing.Point(16, 133);
            this.lnkslRegl.Name = "lnkslRegl";
            this.lnkslRegl.Size = new System.Drawing.Size(39, 16);
            this.lnkslRegl.TabIndex = 4;
            this.lnkslRegl.TabStop = true;
            this.lnkslRegl.Text = "Regl:";
            this.lnkslRegl.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslRegl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslRegl_LinkClicked);
            // 
            // lnkslFreq
            // 
            this.lnkslFreq.AutoSize = true;
            this.lnkslFreq.Location = new System.Drawing.Point(16, 101);
            this.lnkslFreq.Name = "lnkslFreq";
            this.lnkslFreq.Size = new System.Drawing.Size(38, 16);
            this.lnkslFreq.TabIndex = 2;
            this.lnkslFreq.TabStop = true;
            this.lnkslFreq.Text = "Freq:";
            this.lnkslFreq.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslFreq.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslFreq_LinkClicked);
            // 
            // lnkslType
            // 
            this.lnkslType.AutoSize = true;
            this.lnkslType.Location = new System.Drawing.Point(16, 69);
            this.lnkslType.Name = "lnkslType";
            this.lnkslType.Size = new System.Drawing.Size(42, 16);
            this.lnkslType.TabIndex = 0;
            this.lnkslType.TabStop = true;
            this.lnkslType.Text = "Type:";
            this.lnkslType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkslType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkslType_LinkClicked);
            // 
            // PSoundRec
            // 
            this.PSoundRec.Controls.Add(this.txtsdTrAr);
            this.PSoundRec.Controls.Add(this.lnksdtrar);
            this.PSoundRec.Controls.Add(this.txtsdPart);
            this.PSoundRec.Controls.Add(this.lnksdPart);
            this.PSoundRec.Controls.Add(this.label16);
            this.PSoundRec.Controls.Add(this.txtsdLTxt2);
            this.PSoundRec.Controls.Add(this.txtsdAccM6);
            this.PSoundRec.Controls.Add(this.txtsdAccM5);
            this.PSoundRec.Controls.Add(this.txtsdAccM4);
            this.PSoundRec.Controls.Add(this.txtsdAccM3);
            this.PSoundRec.Controls.Add(this.txtsdAccM2);
            this.PSoundRec.Controls.Add(this.label8);
            this.PSoundRec.Controls.Add(this.txtsdLTxt1);
            this.PSoundRec.Controls.Add(this.txtsdAccM1);
            this.PSoundRec.Controls.Add(this.txtsdForm);
            this.PSoundRec.Controls.Add(this.txtsdAudn);
            this.PSoundRec.Controls.Add(this.txtsdFMus);
            this.PSoundRec.Controls.Add(this.txtsdComp2);
            this.PSoundRec.Controls.Add(this.txtsdComp1);
            this.PSoundRec.Controls.Add(this.txtsdType);
            this.PSoundRec.Controls.Add(this.lnksdLTxt);
            this.PSoundRec.Controls.Add(this.lnksdAccM);
            this.PSoundRec.Controls.Add(this.lnksdForm);
            this.PSoundRec.Controls.Add(this.lnksdAudn);
            this.PSoundRec.Controls.Add(this.lnksdFMus);
            this.PSoundRec.Controls.Add(this.lnksdComp);
            this.PSoundRec.Controls.Add(this.lnksdType);
            this.PSoundRec.Location = new System.Drawing.Point(8, -1);
            this.PSoundRec.Name = "PSoundRec";
            this.PSoundRec.Size = new System.Drawing.Size(304, 257);
            this.PSoundRec.TabIndex = 61;
            // 
            // txtsdTrAr
            // 
            this.txtsdTrAr.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdTrAr.Location = new System.Drawing.Point(160, 146);
            this.txtsdTrAr.MaxLength = 1;
            this.txtsdTrAr.Name = "txtsdTrAr";
            this.txtsdTrAr.Size = new System.Drawing.Size(16, 15);
            this.txtsdTrAr.TabIndex = 40;
            this.txtsdTrAr.Text = "\\";
            this.txtsdTrAr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnksdtrar
            // 
            this.lnksdtrar.AutoSize = true;
            this.lnksdtrar.Location = new System.Drawing.Point(112, 146);
            this.lnksdtrar.Name = "lnksdtrar";
            this.lnksdtrar.Size = new System.Drawing.Size(36, 16);
            this.lnksdtrar.TabIndex = 39;
            this.lnksdtrar.TabStop = true;
            this.lnksdtrar.Text = "TrAr:";
            this.lnksdtrar.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdtrar.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdtrar_LinkClicked);
            // 
            // txtsdPart
            // 
            this.txtsdPart.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdPart.Location = new System.Drawing.Point(63, 184);
            this.txtsdPart.MaxLength = 1;
            this.txtsdPart.Name = "txtsdPart";
            this.txtsdPart.Size = new System.Drawing.Size(16, 15);
            this.txtsdPart.TabIndex = 38;
            this.txtsdPart.Text = "\\";
            this.txtsdPart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnksdPart
            // 
            this.lnksdPart.AutoSize = true;
            this.lnksdPart.Location = new System.Drawing.Point(15, 184);
            this.lnksdPart.Name = "lnksdPart";
            this.lnksdPart.Size = new System.Drawing.Size(34, 16);
            this.lnksdPart.TabIndex = 37;
            this.lnksdPart.TabStop = true;
            this.lnksdPart.Text = "Part:";
            this.lnksdPart.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdPart.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdPart_LinkClicked);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label16.Location = new System.Drawing.Point(16, 24);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(171, 16);
            this.label16.TabIndex = 36;
            this.label16.Text = "Type: Sound Recording";
            // 
            // txtsdLTxt2
            // 
            this.txtsdLTxt2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdLTxt2.Location = new System.Drawing.Point(184, 120);
            this.txtsdLTxt2.MaxLength = 1;
            this.txtsdLTxt2.Name = "txtsdLTxt2";
            this.txtsdLTxt2.Size = new System.Drawing.Size(16, 15);
            this.txtsdLTxt2.TabIndex = 34;
            this.txtsdLTxt2.Text = "\\";
            this.txtsdLTxt2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAccM6
            // 
            this.txtsdAccM6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAccM6.Location = new System.Drawing.Point(280, 88);
            this.txtsdAccM6.MaxLength = 1;
            this.txtsdAccM6.Name = "txtsdAccM6";
            this.txtsdAccM6.Size = new System.Drawing.Size(16, 15);
            this.txtsdAccM6.TabIndex = 33;
            this.txtsdAccM6.Text = "\\";
            this.txtsdAccM6.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAccM5
            // 
            this.txtsdAccM5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAccM5.Location = new System.Drawing.Point(256, 88);
            this.txtsdAccM5.MaxLength = 1;
            this.txtsdAccM5.Name = "txtsdAccM5";
            this.txtsdAccM5.Size = new System.Drawing.Size(16, 15);
            this.txtsdAccM5.TabIndex = 32;
            this.txtsdAccM5.Text = "\\";
            this.txtsdAccM5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAccM4
            // 
            this.txtsdAccM4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAccM4.Location = new System.Drawing.Point(232, 88);
            this.txtsdAccM4.MaxLength = 1;
            this.txtsdAccM4.Name = "txtsdAccM4";
            this.txtsdAccM4.Size = new System.Drawing.Size(16, 15);
            this.txtsdAccM4.TabIndex = 31;
            this.txtsdAccM4.Text = "\\";
            this.txtsdAccM4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAccM3
            // 
            this.txtsdAccM3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAccM3.Location = new System.Drawing.Point(208, 88);
            this.txtsdAccM3.MaxLength = 1;
            this.txtsdAccM3.Name = "txtsdAccM3";
            this.txtsdAccM3.Size = new System.Drawing.Size(16, 15);
            this.txtsdAccM3.TabIndex = 30;
            this.txtsdAccM3.Text = "\\";
            this.txtsdAccM3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAccM2
            // 
            this.txtsdAccM2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAccM2.Location = new System.Drawing.Point(184, 88);
            this.txtsdAccM2.MaxLength = 1;
            this.txtsdAccM2.Name = "txtsdAccM2";
            this.txtsdAccM2.Size = new System.Drawing.Size(16, 15);
            this.txtsdAccM2.TabIndex = 29;
            this.txtsdAccM2.Text = "\\";
            this.txtsdAccM2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label8.Location = new System.Drawing.Point(16, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(121, 16);
            this.label8.TabIndex = 28;
            this.label8.Text = "006/008 Options:";
            // 
            // txtsdLTxt1
            // 
            this.txtsdLTxt1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdLTxt1.Location = new System.Drawing.Point(160, 120);
            this.txtsdLTxt1.MaxLength = 1;
            this.txtsdLTxt1.Name = "txtsdLTxt1";
            this.txtsdLTxt1.Size = new System.Drawing.Size(16, 15);
            this.txtsdLTxt1.TabIndex = 25;
            this.txtsdLTxt1.Text = "\\";
            this.txtsdLTxt1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAccM1
            // 
            this.txtsdAccM1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAccM1.Location = new System.Drawing.Point(160, 88);
            this.txtsdAccM1.MaxLength = 1;
            this.txtsdAccM1.Name = "txtsdAccM1";
            this.txtsdAccM1.Size = new System.Drawing.Size(16, 15);
            this.txtsdAccM1.TabIndex = 24;
            this.txtsdAccM1.Text = "\\";
            this.txtsdAccM1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdForm
            // 
            this.txtsdForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdForm.Location = new System.Drawing.Point(160, 56);
            this.txtsdForm.MaxLength = 1;
            this.txtsdForm.Name = "txtsdForm";
            this.txtsdForm.Size = new System.Drawing.Size(16, 15);
            this.txtsdForm.TabIndex = 23;
            this.txtsdForm.Text = "\\";
            this.txtsdForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdAudn
            // 
            this.txtsdAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdAudn.Location = new System.Drawing.Point(64, 152);
            this.txtsdAudn.MaxLength = 1;
            this.txtsdAudn.Name = "txtsdAudn";
            this.txtsdAudn.Size = new System.Drawing.Size(16, 15);
            this.txtsdAudn.TabIndex = 17;
            this.txtsdAudn.Text = "\\";
            this.txtsdAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdFMus
            // 
            this.txtsdFMus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdFMus.Location = new System.Drawing.Point(64, 120);
            this.txtsdFMus.MaxLength = 1;
            this.txtsdFMus.Name = "txtsdFMus";
            this.txtsdFMus.Size = new System.Drawing.Size(16, 15);
            this.txtsdFMus.TabIndex = 16;
            this.txtsdFMus.Text = "n";
            this.txtsdFMus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdComp2
            // 
            this.txtsdComp2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdComp2.Location = new System.Drawing.Point(88, 88);
            this.txtsdComp2.MaxLength = 1;
            this.txtsdComp2.Name = "txtsdComp2";
            this.txtsdComp2.Size = new System.Drawing.Size(16, 15);
            this.txtsdComp2.TabIndex = 13;
            this.txtsdComp2.Text = "n";
            this.txtsdComp2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdComp1
            // 
            this.txtsdComp1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdComp1.Location = new System.Drawing.Point(64, 88);
            this.txtsdComp1.MaxLength = 1;
            this.txtsdComp1.Name = "txtsdComp1";
            this.txtsdComp1.Size = new System.Drawing.Size(16, 15);
            this.txtsdComp1.TabIndex = 12;
            this.txtsdComp1.Text = "n";
            this.txtsdComp1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtsdType
            // 
            this.txtsdType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtsdType.Location = new System.Drawing.Point(64, 56);
            this.txtsdType.MaxLength = 1;
            this.txtsdType.Name = "txtsdType";
            this.txtsdType.Size = new System.Drawing.Size(16, 15);
            this.txtsdType.TabIndex = 11;
            this.txtsdType.Text = "i";
            this.txtsdType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnksdLTxt
            // 
            this.lnksdLTxt.AutoSize = true;
            this.lnksdLTxt.Location = new System.Drawing.Point(112, 120);
            this.lnksdLTxt.Name = "lnksdLTxt";
            this.lnksdLTxt.Size = new System.Drawing.Size(35, 16);
            this.lnksdLTxt.TabIndex = 8;
            this.lnksdLTxt.TabStop = true;
            this.lnksdLTxt.Text = "LTxt:";
            this.lnksdLTxt.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdLTxt.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdLTxt_LinkClicked);
            // 
            // lnksdAccM
            // 
            this.lnksdAccM.AutoSize = true;
            this.lnksdAccM.Location = new System.Drawing.Point(112, 88);
            this.lnksdAccM.Name = "lnksdAccM";
            this.lnksdAccM.Size = new System.Drawing.Size(44, 16);
            this.lnksdAccM.TabIndex = 7;
            this.lnksdAccM.TabStop = true;
            this.lnksdAccM.Text = "AccM:";
            this.lnksdAccM.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdAccM.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdAccM_LinkClicked);
            // 
            // lnksdForm
            // 
            this.lnksdForm.AutoSize = true;
            this.lnksdForm.Location = new System.Drawing.Point(112, 56);
            this.lnksdForm.Name = "lnksdForm";
            this.lnksdForm.Size = new System.Drawing.Size(41, 16);
            this.lnksdForm.TabIndex = 6;
            this.lnksdForm.TabStop = true;
            this.lnksdForm.Text = "Form:";
            this.lnksdForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdForm_LinkClicked);
            // 
            // lnksdAudn
            // 
            this.lnksdAudn.AutoSize = true;
            this.lnksdAudn.Location = new System.Drawing.Point(16, 152);
            this.lnksdAudn.Name = "lnksdAudn";
            this.lnksdAudn.Size = new System.Drawing.Size(41, 16);
            this.lnksdAudn.TabIndex = 3;
            this.lnksdAudn.TabStop = true;
            this.lnksdAudn.Text = "Audn:";
            this.lnksdAudn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdAudn_LinkClicked);
            // 
            // lnksdFMus
            // 
            this.lnksdFMus.AutoSize = true;
            this.lnksdFMus.Location = new System.Drawing.Point(16, 120);
            this.lnksdFMus.Name = "lnksdFMus";
            this.lnksdFMus.Size = new System.Drawing.Size(43, 16);
            this.lnksdFMus.TabIndex = 2;
            this.lnksdFMus.TabStop = true;
            this.lnksdFMus.Text = "FMus:";
            this.lnksdFMus.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdFMus.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdFMus_LinkClicked);
            // 
            // lnksdComp
            // 
            this.lnksdComp.AutoSize = true;
            this.lnksdComp.Location = new System.Drawing.Point(16, 88);
            this.lnksdComp.Name = "lnksdComp";
            this.lnksdComp.Size = new System.Drawing.Size(46, 16);
            this.lnksdComp.TabIndex = 1;
            this.lnksdComp.TabStop = true;
            this.lnksdComp.Text = "Comp:";
            this.lnksdComp.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdComp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdComp_LinkClicked);
            // 
            // lnksdType
            // 
            this.lnksdType.AutoSize = true;
            this.lnksdType.Location = new System.Drawing.Point(16, 56);
            this.lnksdType.Name = "lnksdType";
            this.lnksdType.Size = new System.Drawing.Size(42, 16);
            this.lnksdType.TabIndex = 0;
            this.lnksdType.TabStop = true;
            this.lnksdType.Text = "Type:";
            this.lnksdType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnksdType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnksdType_LinkClicked);
            // 
            // pVisual
            // 
            this.pVisual.Controls.Add(this.label17);
            this.pVisual.Controls.Add(this.label9);
            this.pVisual.Controls.Add(this.txtvmTech);
            this.pVisual.Controls.Add(this.txtvmTMat);
            this.pVisual.Controls.Add(this.txtvmForm);
            this.pVisual.Controls.Add(this.txtvmGPub);
            this.pVisual.Controls.Add(this.txtvmAudn);
            this.pVisual.Controls.Add(this.txtvmTime3);
            this.pVisual.Controls.Add(this.txtvmTime2);
            this.pVisual.Controls.Add(this.txtvmTime1);
            this.pVisual.Controls.Add(this.txtvmType);
            this.pVisual.Controls.Add(this.lnkvmTech);
            this.pVisual.Controls.Add(this.lnkvmTMat);
            this.pVisual.Controls.Add(this.lnkvmForm);
            this.pVisual.Controls.Add(this.lnkvmGPub);
            this.pVisual.Controls.Add(this.lnkvmAudn);
            this.pVisual.Controls.Add(this.lnkvmTime);
            this.pVisual.Controls.Add(this.lnkvmType);
            this.pVisual.Location = new System.Drawing.Point(8, -1);
            this.pVisual.Name = "pVisual";
            this.pVisual.Size = new System.Drawing.Size(304, 257);
            this.pVisual.TabIndex = 62;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.label17.Location = new System.Drawing.Point(16, 24);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(162, 16);
            this.label17.TabIndex = 36;
            this.label17.Text = "Type: Visual Materials";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.label9.Location = new System.Drawing.Point(16, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(121, 16);
            this.label9.TabIndex = 28;
            this.label9.Text = "006/008 Options:";
            // 
            // txtvmTech
            // 
            this.txtvmTech.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmTech.Location = new System.Drawing.Point(216, 128);
            this.txtvmTech.MaxLength = 1;
            this.txtvmTech.Name = "txtvmTech";
            this.txtvmTech.Size = new System.Drawing.Size(16, 15);
            this.txtvmTech.TabIndex = 25;
            this.txtvmTech.Text = "\\";
            this.txtvmTech.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmTMat
            // 
            this.txtvmTMat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmTMat.Location = new System.Drawing.Point(216, 96);
            this.txtvmTMat.MaxLength = 1;
            this.txtvmTMat.Name = "txtvmTMat";
            this.txtvmTMat.Size = new System.Drawing.Size(16, 15);
            this.txtvmTMat.TabIndex = 24;
            this.txtvmTMat.Text = "|";
            this.txtvmTMat.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmForm
            // 
            this.txtvmForm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmForm.Location = new System.Drawing.Point(216, 64);
            this.txtvmForm.MaxLength = 1;
            this.txtvmForm.Name = "txtvmForm";
            this.txtvmForm.Size = new System.Drawing.Size(16, 15);
            this.txtvmForm.TabIndex = 23;
            this.txtvmForm.Text = "\\";
            this.txtvmForm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmGPub
            // 
            this.txtvmGPub.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmGPub.Location = new System.Drawing.Point(64, 160);
            this.txtvmGPub.MaxLength = 1;
            this.txtvmGPub.Name = "txtvmGPub";
            this.txtvmGPub.Size = new System.Drawing.Size(16, 15);
            this.txtvmGPub.TabIndex = 17;
            this.txtvmGPub.Text = "\\";
            this.txtvmGPub.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmAudn
            // 
            this.txtvmAudn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmAudn.Location = new System.Drawing.Point(64, 128);
            this.txtvmAudn.MaxLength = 1;
            this.txtvmAudn.Name = "txtvmAudn";
            this.txtvmAudn.Size = new System.Drawing.Size(16, 15);
            this.txtvmAudn.TabIndex = 16;
            this.txtvmAudn.Text = "\\";
            this.txtvmAudn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmTime3
            // 
            this.txtvmTime3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmTime3.Location = new System.Drawing.Point(112, 96);
            this.txtvmTime3.MaxLength = 1;
            this.txtvmTime3.Name = "txtvmTime3";
            this.txtvmTime3.Size = new System.Drawing.Size(16, 15);
            this.txtvmTime3.TabIndex = 14;
            this.txtvmTime3.Text = "|";
            this.txtvmTime3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmTime2
            // 
            this.txtvmTime2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmTime2.Location = new System.Drawing.Point(88, 96);
            this.txtvmTime2.MaxLength = 1;
            this.txtvmTime2.Name = "txtvmTime2";
            this.txtvmTime2.Size = new System.Drawing.Size(16, 15);
            this.txtvmTime2.TabIndex = 13;
            this.txtvmTime2.Text = "|";
            this.txtvmTime2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmTime1
            // 
            this.txtvmTime1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmTime1.Location = new System.Drawing.Point(64, 96);
            this.txtvmTime1.MaxLength = 1;
            this.txtvmTime1.Name = "txtvmTime1";
            this.txtvmTime1.Size = new System.Drawing.Size(16, 15);
            this.txtvmTime1.TabIndex = 12;
            this.txtvmTime1.Text = "|";
            this.txtvmTime1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtvmType
            // 
            this.txtvmType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtvmType.Location = new System.Drawing.Point(64, 64);
            this.txtvmType.MaxLength = 1;
            this.txtvmType.Name = "txtvmType";
            this.txtvmType.Size = new System.Drawing.Size(16, 15);
            this.txtvmType.TabIndex = 11;
            this.txtvmType.Text = "g";
            this.txtvmType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkvmTech
            // 
            this.lnkvmTech.AutoSize = true;
            this.lnkvmTech.Location = new System.Drawing.Point(168, 128);
            this.lnkvmTech.Name = "lnkvmTech";
            this.lnkvmTech.Size = new System.Drawing.Size(41, 16);
            this.lnkvmTech.TabIndex = 8;
            this.lnkvmTech.TabStop = true;
            this.lnkvmTech.Text = "Tech:";
            this.lnkvmTech.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmTech.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmTech_LinkClicked);
            // 
            // lnkvmTMat
            // 
            this.lnkvmTMat.AutoSize = true;
            this.lnkvmTMat.Location = new System.Drawing.Point(168, 96);
            this.lnkvmTMat.Name = "lnkvmTMat";
            this.lnkvmTMat.Size = new System.Drawing.Size(41, 16);
            this.lnkvmTMat.TabIndex = 7;
            this.lnkvmTMat.TabStop = true;
            this.lnkvmTMat.Text = "TMat:";
            this.lnkvmTMat.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmTMat.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmTMat_LinkClicked);
            // 
            // lnkvmForm
            // 
            this.lnkvmForm.AutoSize = true;
            this.lnkvmForm.Location = new System.Drawing.Point(168, 64);
            this.lnkvmForm.Name = "lnkvmForm";
            this.lnkvmForm.Size = new System.Drawing.Size(41, 16);
            this.lnkvmForm.TabIndex = 6;
            this.lnkvmForm.TabStop = true;
            this.lnkvmForm.Text = "Form:";
            this.lnkvmForm.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmForm.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmForm_LinkClicked);
            // 
            // lnkvmGPub
            // 
            this.lnkvmGPub.AutoSize = true;
            this.lnkvmGPub.Location = new System.Drawing.Point(16, 160);
            this.lnkvmGPub.Name = "lnkvmGPub";
            this.lnkvmGPub.Size = new System.Drawing.Size(44, 16);
            this.lnkvmGPub.TabIndex = 3;
            this.lnkvmGPub.TabStop = true;
            this.lnkvmGPub.Text = "GPub:";
            this.lnkvmGPub.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmGPub.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmGPub_LinkClicked);
            // 
            // lnkvmAudn
            // 
            this.lnkvmAudn.AutoSize = true;
            this.lnkvmAudn.Location = new System.Drawing.Point(16, 128);
            this.lnkvmAudn.Name = "lnkvmAudn";
            this.lnkvmAudn.Size = new System.Drawing.Size(41, 16);
            this.lnkvmAudn.TabIndex = 2;
            this.lnkvmAudn.TabStop = true;
            this.lnkvmAudn.Text = "Audn:";
            this.lnkvmAudn.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmAudn.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmAudn_LinkClicked);
            // 
            // lnkvmTime
            // 
            this.lnkvmTime.AutoSize = true;
            this.lnkvmTime.Location = new System.Drawing.Point(16, 96);
            this.lnkvmTime.Name = "lnkvmTime";
            this.lnkvmTime.Size = new System.Drawing.Size(41, 16);
            this.lnkvmTime.TabIndex = 1;
            this.lnkvmTime.TabStop = true;
            this.lnkvmTime.Text = "Time:";
            this.lnkvmTime.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmTime.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmTime_LinkClicked);
            // 
            // lnkvmType
            // 
            this.lnkvmType.AutoSize = true;
            this.lnkvmType.Location = new System.Drawing.Point(16, 64);
            this.lnkvmType.Name = "lnkvmType";
            this.lnkvmType.Size = new System.Drawing.Size(42, 16);
            this.lnkvmType.TabIndex = 0;
            this.lnkvmType.TabStop = true;
            this.lnkvmType.Text = "Type:";
            this.lnkvmType.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkvmType.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkvmType_LinkClicked);
            // 
            // cmd_Ok
            // 
            this.cmd_Ok.Location = new System.Drawing.Point(560, 34);
            this.cmd_Ok.Name = "cmd_Ok";
            this.cmd_Ok.Size = new System.Drawing.Size(88, 24);
            this.cmd_Ok.TabIndex = 41;
            this.cmd_Ok.Text = "OK";
            this.cmd_Ok.Click += new System.EventHandler(this.cmd_Ok_Click);
            // 
            // cmd_Close
            // 
            this.cmd_Close.Location = new System.Drawing.Point(560, 72);
            this.cmd_Close.Name = "cmd_Close";
            this.cmd_Close.Size = new System.Drawing.Size(88, 24);
            this.cmd_Close.TabIndex = 42;
            this.cmd_Close.Text = "Close";
            this.cmd_Close.Click += new System.EventHandler(this.cmd_Close_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(528, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(3, 250);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 65;
            this.pictureBox2.TabStop = false;
            // 
            // txtSrce
            // 
            this.txtSrce.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSrce.Location = new System.Drawing.Point(384, 32);
            this.txtSrce.MaxLength = 1;
            this.txtSrce.Name = "txtSrce";
            this.txtSrce.Size = new System.Drawing.Size(16, 15);
            this.txtSrce.TabIndex = 29;
            this.txtSrce.Text = "\\";
            this.txtSrce.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lnkSrce
            // 
            this.lnkSrce.AutoSize = true;
            this.lnkSrce.Location = new System.Drawing.Point(336, 32);
            this.lnkSrce.Name = "lnkSrce";
            this.lnkSrce.Size = new System.Drawing.Size(38, 16);
            this.lnkSrce.TabIndex = 28;
            this.lnkSrce.TabStop = true;
            this.lnkSrce.Text = "Srce:";
            this.lnkSrce.VisitedLinkColor = System.Drawing.Color.Blue;
            this.lnkSrce.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSrce_LinkClicked);
            // 
            // frm008
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(674, 264);
            this.Controls.Add(this.pSerial);
            this.Controls.Add(this.pScore);
            this.Controls.Add(this.PSoundRec);
            this.Controls.Add(this.pBook);
            this.Controls.Add(this.pComp);
            this.Controls.Add(this.pMap);
            this.Controls.Add(this.pVisual);
            this.Controls.Add(this.pMixed);
            this.Controls.Add(this.txtSrce);
            this.Controls.Add(this.lnkSrce);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.cmd_Close);
            this.Controls.Add(this.cmd_Ok);
            this.Controls.Add(this.txtDates2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDates1);
            this.Controls.Add(this.lnkbDates);
            this.Controls.Add(this.txtDtSt);
            this.Controls.Add(this.lnkbDtSt);
            this.Controls.Add(this.txtCtry);
            this.Controls.Add(this.lnkbCtry);
            this.Controls.Add(this.txtLang);
            this.Controls.Add(this.lnkbLang);
            this.Controls.Add(this.txtMRec);
            this.Controls.Add(this.lnkbMRec);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm008";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "006/008";
            this.Load += new System.EventHandler(this.frm008_Load);
            this.pBook.ResumeLayout(false);
            this.pBook.PerformLayout();
            this.pComp.ResumeLayout(false);
            this.pComp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pMap.ResumeLayout(false);
            this.pMap.PerformLayout();
            this.pMixed.ResumeLayout(false);
            this.pMixed.PerformLayout();
            this.pScore.ResumeLayout(false);
            this.pScore.PerformLayout();
            this.pSerial.ResumeLayout(false);
            this.pSerial.PerformLayout();
            this.PSoundRec.ResumeLayout(false);
            this.PSoundRec.PerformLayout();
            this.pVisual.ResumeLayout(false);
            this.pVisual.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
