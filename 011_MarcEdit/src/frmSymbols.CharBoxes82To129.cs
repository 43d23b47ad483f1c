/*
 * Lays out character boxes in rows of twenty, thirty pixels apart.
 */
using System.CodeDom.Compiler;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace MarcEdit
{
	public partial class frmSymbols : System.Windows.Forms.Form
	{
		/// <summary>
		/// TabIndex falls by one per box: 82 gets 435, 83 gets 434.
		/// </summary>
		private void InitializeComponentPart3()
		{
			_CharC_82.Location = new Point(80, 130);
			_CharC_82.Margin = new Padding(4, 0, 4, 0);
			_CharC_82.Name = "_CharC_82";
			_CharC_82.RightToLeft = RightToLeft.No;
			_CharC_82.Size = new Size(24, 24);
			_CharC_82.TabIndex = 435;
			_CharC_82.Text = "A";
			_CharC_82.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_83
			// 
			_CharC_83.BackColor = SystemColors.Control;
			_CharC_83.BorderStyle = BorderStyle.FixedSingle;
			_CharC_83.Cursor = Cursors.Default;
			_CharC_83.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_83.ForeColor = SystemColors.WindowText;
			_CharC_83.Location = new Point(110, 130);
			_CharC_83.Margin = new Padding(4, 0, 4, 0);
			_CharC_83.Name = "_CharC_83";
			_CharC_83.RightToLeft = RightToLeft.No;
			_CharC_83.Size = new Size(24, 24);
			_CharC_83.TabIndex = 434;
			_CharC_83.Text = "A";
			_CharC_83.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_84
			// 
			_CharC_84.BackColor = SystemColors.Control;
			_CharC_84.BorderStyle = BorderStyle.FixedSingle;
			_CharC_84.Cursor = Cursors.Default;
			_CharC_84.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_84.ForeColor = SystemColors.WindowText;
			_CharC_84.Location = new Point(140, 130);
			_CharC_84.Margin = new Padding(4, 0, 4, 0);
			_CharC_84.Name = "_CharC_84";
			_CharC_84.RightToLeft = RightToLeft.No;
			_CharC_84.Size = new Size(24, 24);
			_CharC_84.TabIndex = 433;
			_CharC_84.Text = "A";
			_CharC_84.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_85
			// 
			_CharC_85.BackColor = SystemColors.Control;
			_CharC_85.BorderStyle = BorderStyle.FixedSingle;
			_CharC_85.Cursor = Cursors.Default;
			_CharC_85.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_85.ForeColor = SystemColors.WindowText;
			_CharC_85.Location = new Point(170, 130);
			_CharC_85.Margin = new Padding(4, 0, 4, 0);
			_CharC_85.Name = "_CharC_85";
			_CharC_85.RightToLeft = RightToLeft.No;
			_CharC_85.Size = new Size(24, 24);
			_CharC_85.TabIndex = 432;
			_CharC_85.Text = "A";
			_CharC_85.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_86
			// 
			_CharC_86.BackColor = SystemColors.Control;
			_CharC_86.BorderStyle = BorderStyle.FixedSingle;
			_CharC_86.Cursor = Cursors.Default;
			_CharC_86.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_86.ForeColor = SystemColors.WindowText;
			_CharC_86.Location = new Point(200, 130);
			_CharC_86.Margin = new Padding(4, 0, 4, 0);
			_CharC_86.Name = "_CharC_86";
			_CharC_86.RightToLeft = RightToLeft.No;
			_CharC_86.Size = new Size(24, 24);
			_CharC_86.TabIndex = 431;
			_CharC_86.Text = "A";
			_CharC_86.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_87
			// 
			_CharC_87.BackColor = SystemColors.Control;
			_CharC_87.BorderStyle = BorderStyle.FixedSingle;
			_CharC_87.Cursor = Cursors.Default;
			_CharC_87.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_87.ForeColor = SystemColors.WindowText;
			_CharC_87.Location = new Point(230, 130);
			_CharC_87.Margin = new Padding(4, 0, 4, 0);
			_CharC_87.Name = "_CharC_87";
			_CharC_87.RightToLeft = RightToLeft.No;
			_CharC_87.Size = new Size(24, 24);
			_CharC_87.TabIndex = 430;
			_CharC_87.Text = "A";
			_CharC_87.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_88
			// 
			_CharC_88.BackColor = SystemColors.Control;
			_CharC_88.BorderStyle = BorderStyle.FixedSingle;
			_CharC_88.Cursor = Cursors.Default;
			_CharC_88.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_88.ForeColor = SystemColors.WindowText;
			_CharC_88.Location = new Point(260, 130);
			_CharC_88.Margin = new Padding(4, 0, 4, 0);
			_CharC_88.Name = "_CharC_88";
			_CharC_88.RightToLeft = RightToLeft.No;
			_CharC_88.Size = new Size(24, 24);
			_CharC_88.TabIndex = 429;
			_CharC_88.Text = "A";
			_CharC_88.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_89
			// 
			_CharC_89.BackColor = SystemColors.Control;
			_CharC_89.BorderStyle = BorderStyle.FixedSingle;
			_CharC_89.Cursor = Cursors.Default;
			_CharC_89.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_89.ForeColor = SystemColors.WindowText;
			_CharC_89.Location = new Point(290, 130);
			_CharC_89.Margin = new Padding(4, 0, 4, 0);
			_CharC_89.Name = "_CharC_89";
			_CharC_89.RightToLeft = RightToLeft.No;
			_CharC_89.Size = new Size(24, 24);
			_CharC_89.TabIndex = 428;
			_CharC_89.Text = "A";
			_CharC_89.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_90
			// 
			_CharC_90.BackColor = SystemColors.Control;
			_CharC_90.BorderStyle = BorderStyle.FixedSingle;
			_CharC_90.Cursor = Cursors.Default;
			_CharC_90.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_90.ForeColor = SystemColors.WindowText;
			_CharC_90.Location = new Point(320, 130);
			_CharC_90.Margin = new Padding(4, 0, 4, 0);
			_CharC_90.Name = "_CharC_90";
			_CharC_90.RightToLeft = RightToLeft.No;
			_CharC_90.Size = new Size(24, 24);
			_CharC_90.TabIndex = 427;
			_CharC_90.Text = "A";
			_CharC_90.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_91
			// 
			_CharC_91.BackColor = SystemColors.Control;
			_CharC_91.BorderStyle = BorderStyle.FixedSingle;
			_CharC_91.Cursor = Cursors.Default;
			_CharC_91.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_91.ForeColor = SystemColors.WindowText;
			_CharC_91.Location = new Point(350, 130);
			_CharC_91.Margin = new Padding(4, 0, 4, 0);
			_CharC_91.Name = "_CharC_91";
			_CharC_91.RightToLeft = RightToLeft.No;
			_CharC_91.Size = new Size(24, 24);
			_CharC_91.TabIndex = 426;
			_CharC_91.Text = "A";
			_CharC_91.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_92
			// 
			_CharC_92.BackColor = SystemColors.Control;
			_CharC_92.BorderStyle = BorderStyle.FixedSingle;
			_CharC_92.Cursor = Cursors.Default;
			_CharC_92.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_92.ForeColor = SystemColors.WindowText;
			_CharC_92.Location = new Point(380, 130);
			_CharC_92.Margin = new Padding(4, 0, 4, 0);
			_CharC_92.Name = "_CharC_92";
			_CharC_92.RightToLeft = RightToLeft.No;
			_CharC_92.Size = new Size(24, 24);
			_CharC_92.TabIndex = 425;
			_CharC_92.Text = "A";
			_CharC_92.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_93
			// 
			_CharC_93.BackColor = SystemColors.Control;
			_CharC_93.BorderStyle = BorderStyle.FixedSingle;
			_CharC_93.Cursor = Cursors.Default;
			_CharC_93.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_93.ForeColor = SystemColors.WindowText;
			_CharC_93.Location = new Point(410, 130);
			_CharC_93.Margin = new Padding(4, 0, 4, 0);
			_CharC_93.Name = "_CharC_93";
			_CharC_93.RightToLeft = RightToLeft.No;
			_CharC_93.Size = new Size(24, 24);
			_CharC_93.TabIndex = 424;
			_CharC_93.Text = "A";
			_CharC_93.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_94
			// 
			_CharC_94.BackColor = SystemColors.Control;
			_CharC_94.BorderStyle = BorderStyle.FixedSingle;
			_CharC_94.Cursor = Cursors.Default;
			_CharC_94.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_94.ForeColor = SystemColors.WindowText;
			_CharC_94.Location = new Point(440, 130);
			_CharC_94.Margin = new Padding(4, 0, 4, 0);
			_CharC_94.Name = "_CharC_94";
			_CharC_94.RightToLeft = RightToLeft.No;
			_CharC_94.Size = new Size(24, 24);
			_CharC_94.TabIndex = 423;
			_CharC_94.Text = "A";
			_CharC_94.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_95
			// 
			_CharC_95.BackColor = SystemColors.Control;
			_CharC_95.BorderStyle = BorderStyle.FixedSingle;
			_CharC_95.Cursor = Cursors.Default;
			_CharC_95.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_95.ForeColor = SystemColors.WindowText;
			_CharC_95.Location = new Point(470, 130);
			_CharC_95.Margin = new Padding(4, 0, 4, 0);
			_CharC_95.Name = "_CharC_95";
			_CharC_95.RightToLeft = RightToLeft.No;
			_CharC_95.Size = new Size(24, 24);
			_CharC_95.TabIndex = 422;
			_CharC_95.Text = "A";
			_CharC_95.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_96
			// 
			_CharC_96.BackColor = SystemColors.Control;
			_CharC_96.BorderStyle = BorderStyle.FixedSingle;
			_CharC_96.Cursor = Cursors.Default;
			_CharC_96.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_96.ForeColor = SystemColors.WindowText;
			_CharC_96.Location = new Point(500, 130);
			_CharC_96.Margin = new Padding(4, 0, 4, 0);
			_CharC_96.Name = "_CharC_96";
			_CharC_96.RightToLeft = RightToLeft.No;
			_CharC_96.Size = new Size(24, 24);
			_CharC_96.TabIndex = 421;
			_CharC_96.Text = "A";
			_CharC_96.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_97
			// 
			_CharC_97.BackColor = SystemColors.Control;
			_CharC_97.BorderStyle = BorderStyle.FixedSingle;
			_CharC_97.Cursor = Cursors.Default;
			_CharC_97.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_97.ForeColor = SystemColors.WindowText;
			_CharC_97.Location = new Point(530, 130);
			_CharC_97.Margin = new Padding(4, 0, 4, 0);
			_CharC_97.Name = "_CharC_97";
			_CharC_97.RightToLeft = RightToLeft.No;
			_CharC_97.Size = new Size(24, 24);
			_CharC_97.TabIndex = 420;
			_CharC_97.Text = "A";
			_CharC_97.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_98
			// 
			_CharC_98.BackColor = SystemColors.Control;
			_CharC_98.BorderStyle = BorderStyle.FixedSingle;
			_CharC_98.Cursor = Cursors.Default;
			_CharC_98.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_98.ForeColor = SystemColors.WindowText;
			_CharC_98.Location = new Point(560, 130);
			_CharC_98.Margin = new Padding(4, 0, 4, 0);
			_CharC_98.Name = "_CharC_98";
			_CharC_98.RightToLeft = RightToLeft.No;
			_CharC_98.Size = new Size(24, 24);
			_CharC_98.TabIndex = 419;
			_CharC_98.Text = "A";
			_CharC_98.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_99
			// 
			_CharC_99.BackColor = SystemColors.Control;
			_CharC_99.BorderStyle = BorderStyle.FixedSingle;
			_CharC_99.Cursor = Cursors.Default;
			_CharC_99.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_99.ForeColor = SystemColors.WindowText;
			_CharC_99.Location = new Point(590, 130);
			_CharC_99.Margin = new Padding(4, 0, 4, 0);
			_CharC_99.Name = "_CharC_99";
			_CharC_99.RightToLeft = RightToLeft.No;
			_CharC_99.Size = new Size(24, 24);
			_CharC_99.TabIndex = 418;
			_CharC_99.Text = "A";
			_CharC_99.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_100
			// 
			_CharC_100.BackColor = SystemColors.Control;
			_CharC_100.BorderStyle = BorderStyle.FixedSingle;
			_CharC_100.Cursor = Cursors.Default;
			_CharC_100.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_100.ForeColor = SystemColors.WindowText;
			_CharC_100.Location = new Point(20, 160);
			_CharC_100.Margin = new Padding(4, 0, 4, 0);
			_CharC_100.Name = "_CharC_100";
			_CharC_100.RightToLeft = RightToLeft.No;
			_CharC_100.Size = new Size(24, 24);
			_CharC_100.TabIndex = 417;
			_CharC_100.Text = "A";
			_CharC_100.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_101
			// 
			_CharC_101.BackColor = SystemColors.Control;
			_CharC_101.BorderStyle = BorderStyle.FixedSingle;
			_CharC_101.Cursor = Cursors.Default;
			_CharC_101.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_101.ForeColor = SystemColors.WindowText;
			_CharC_101.Location = new Point(50, 160);
			_CharC_101.Margin = new Padding(4, 0, 4, 0);
			_CharC_101.Name = "_CharC_101";
			_CharC_101.RightToLeft = RightToLeft.No;
			_CharC_101.Size = new Size(24, 24);
			_CharC_101.TabIndex = 416;
			_CharC_101.Text = "A";
			_CharC_101.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_102
			// 
			_CharC_102.BackColor = SystemColors.Control;
			_CharC_102.BorderStyle = BorderStyle.FixedSingle;
			_CharC_102.Cursor = Cursors.Default;
			_CharC_102.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_102.ForeColor = SystemColors.WindowText;
			_CharC_102.Location = new Point(80, 160);
			_CharC_102.Margin = new Padding(4, 0, 4, 0);
			_CharC_102.Name = "_CharC_102";
			_CharC_102.RightToLeft = RightToLeft.No;
			_CharC_102.Size = new Size(24, 24);
			_CharC_102.TabIndex = 415;
			_CharC_102.Text = "A";
			_CharC_102.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_103
			// 
			_CharC_103.BackColor = SystemColors.Control;
			_CharC_103.BorderStyle = BorderStyle.FixedSingle;
			_CharC_103.Cursor = Cursors.Default;
			_CharC_103.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_103.ForeColor = SystemColors.WindowText;
			_CharC_103.Location = new Point(110, 160);
			_CharC_103.Margin = new Padding(4, 0, 4, 0);
			_CharC_103.Name = "_CharC_103";
			_CharC_103.RightToLeft = RightToLeft.No;
			_CharC_103.Size = new Size(24, 24);
			_CharC_103.TabIndex = 414;
			_CharC_103.Text = "A";
			_CharC_103.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_104
			// 
			_CharC_104.BackColor = SystemColors.Control;
			_CharC_104.BorderStyle = BorderStyle.FixedSingle;
			_CharC_104.Cursor = Cursors.Default;
			_CharC_104.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_104.ForeColor = SystemColors.WindowText;
			_CharC_104.Location = new Point(140, 160);
			_CharC_104.Margin = new Padding(4, 0, 4, 0);
			_CharC_104.Name = "_CharC_104";
			_CharC_104.RightToLeft = RightToLeft.No;
			_CharC_104.Size = new Size(24, 24);
			_CharC_104.TabIndex = 413;
			_CharC_104.Text = "A";
			_CharC_104.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_105
			// 
			_CharC_105.BackColor = SystemColors.Control;
			_CharC_105.BorderStyle = BorderStyle.FixedSingle;
			_CharC_105.Cursor = Cursors.Default;
			_CharC_105.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_105.ForeColor = SystemColors.WindowText;
			_CharC_105.Location = new Point(170, 160);
			_CharC_105.Margin = new Padding(4, 0, 4, 0);
			_CharC_105.Name = "_CharC_105";
			_CharC_105.RightToLeft = RightToLeft.No;
			_CharC_105.Size = new Size(24, 24);
			_CharC_105.TabIndex = 412;
			_CharC_105.Text = "A";
			_CharC_105.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_106
			// 
			_CharC_106.BackColor = SystemColors.Control;
			_CharC_106.BorderStyle = BorderStyle.FixedSingle;
			_CharC_106.Cursor = Cursors.Default;
			_CharC_106.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_106.ForeColor = SystemColors.WindowText;
			_CharC_106.Location = new Point(200, 160);
			_CharC_106.Margin = new Padding(4, 0, 4, 0);
			_CharC_106.Name = "_CharC_106";
			_CharC_106.RightToLeft = RightToLeft.No;
			_CharC_106.Size = new Size(24, 24);
			_CharC_106.TabIndex = 411;
			_CharC_106.Text = "A";
			_CharC_106.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_107
			// 
			_CharC_107.BackColor = SystemColors.Control;
			_CharC_107.BorderStyle = BorderStyle.FixedSingle;
			_CharC_107.Cursor = Cursors.Default;
			_CharC_107.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_107.ForeColor = SystemColors.WindowText;
			_CharC_107.Location = new Point(230, 160);
			_CharC_107.Margin = new Padding(4, 0, 4, 0);
			_CharC_107.Name = "_CharC_107";
			_CharC_107.RightToLeft = RightToLeft.No;
			_CharC_107.Size = new Size(24, 24);
			_CharC_107.TabIndex = 410;
			_CharC_107.Text = "A";
			_CharC_107.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_108
			// 
			_CharC_108.BackColor = SystemColors.Control;
			_CharC_108.BorderStyle = BorderStyle.FixedSingle;
			_CharC_108.Cursor = Cursors.Default;
			_CharC_108.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_108.ForeColor = SystemColors.WindowText;
			_CharC_108.Location = new Point(260, 160);
			_CharC_108.Margin = new Padding(4, 0, 4, 0);
			_CharC_108.Name = "_CharC_108";
			_CharC_108.RightToLeft = RightToLeft.No;
			_CharC_108.Size = new Size(24, 24);
			_CharC_108.TabIndex = 409;
			_CharC_108.Text = "A";
			_CharC_108.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_109
			// 
			_CharC_109.BackColor = SystemColors.Control;
			_CharC_109.BorderStyle = BorderStyle.FixedSingle;
			_CharC_109.Cursor = Cursors.Default;
			_CharC_109.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_109.ForeColor = SystemColors.WindowText;
			_CharC_109.Location = new Point(290, 160);
			_CharC_109.Margin = new Padding(4, 0, 4, 0);
			_CharC_109.Name = "_CharC_109";
			_CharC_109.RightToLeft = RightToLeft.No;
			_CharC_109.Size = new Size(24, 24);
			_CharC_109.TabIndex = 408;
			_CharC_109.Text = "A";
			_CharC_109.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_110
			// 
			_CharC_110.BackColor = SystemColors.Control;
			_CharC_110.BorderStyle = BorderStyle.FixedSingle;
			_CharC_110.Cursor = Cursors.Default;
			_CharC_110.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_110.ForeColor = SystemColors.WindowText;
			_CharC_110.Location = new Point(320, 160);
			_CharC_110.Margin = new Padding(4, 0, 4, 0);
			_CharC_110.Name = "_CharC_110";
			_CharC_110.RightToLeft = RightToLeft.No;
			_CharC_110.Size = new Size(24, 24);
			_CharC_110.TabIndex = 407;
			_CharC_110.Text = "A";
			_CharC_110.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_111
			// 
			_CharC_111.BackColor = SystemColors.Control;
			_CharC_111.BorderStyle = BorderStyle.FixedSingle;
			_CharC_111.Cursor = Cursors.Default;
			_CharC_111.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_111.ForeColor = SystemColors.WindowText;
			_CharC_111.Location = new Point(350, 160);
			_CharC_111.Margin = new Padding(4, 0, 4, 0);
			_CharC_111.Name = "_CharC_111";
			_CharC_111.RightToLeft = RightToLeft.No;
			_CharC_111.Size = new Size(24, 24);
			_CharC_111.TabIndex = 406;
			_CharC_111.Text = "A";
			_CharC_111.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_112
			// 
			_CharC_112.BackColor = SystemColors.Control;
			_CharC_112.BorderStyle = BorderStyle.FixedSingle;
			_CharC_112.Cursor = Cursors.Default;
			_CharC_112.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_112.ForeColor = SystemColors.WindowText;
			_CharC_112.Location = new Point(380, 160);
			_CharC_112.Margin = new Padding(4, 0, 4, 0);
			_CharC_112.Name = "_CharC_112";
			_CharC_112.RightToLeft = RightToLeft.No;
			_CharC_112.Size = new Size(24, 24);
			_CharC_112.TabIndex = 405;
			_CharC_112.Text = "A";
			_CharC_112.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_113
			// 
			_CharC_113.BackColor = SystemColors.Control;
			_CharC_113.BorderStyle = BorderStyle.FixedSingle;
			_CharC_113.Cursor = Cursors.Default;
			_CharC_113.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_113.ForeColor = SystemColors.WindowText;
			_CharC_113.Location = new Point(410, 160);
			_CharC_113.Margin = new Padding(4, 0, 4, 0);
			_CharC_113.Name = "_CharC_113";
			_CharC_113.RightToLeft = RightToLeft.No;
			_CharC_113.Size = new Size(24, 24);
			_CharC_113.TabIndex = 404;
			_CharC_113.Text = "A";
			_CharC_113.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_114
			// 
			_CharC_114.BackColor = SystemColors.Control;
			_CharC_114.BorderStyle = BorderStyle.FixedSingle;
			_CharC_114.Cursor = Cursors.Default;
			_CharC_114.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_114.ForeColor = SystemColors.WindowText;
			_CharC_114.Location = new Point(440, 160);
			_CharC_114.Margin = new Padding(4, 0, 4, 0);
			_CharC_114.Name = "_CharC_114";
			_CharC_114.RightToLeft = RightToLeft.No;
			_CharC_114.Size = new Size(24, 24);
			_CharC_114.TabIndex = 403;
			_CharC_114.Text = "A";
			_CharC_114.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_115
			// 
			_CharC_115.BackColor = SystemColors.Control;
			_CharC_115.BorderStyle = BorderStyle.FixedSingle;
			_CharC_115.Cursor = Cursors.Default;
			_CharC_115.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_115.ForeColor = SystemColors.WindowText;
			_CharC_115.Location = new Point(470, 160);
			_CharC_115.Margin = new Padding(4, 0, 4, 0);
			_CharC_115.Name = "_CharC_115";
			_CharC_115.RightToLeft = RightToLeft.No;
			_CharC_115.Size = new Size(24, 24);
			_CharC_115.TabIndex = 402;
			_CharC_115.Text = "A";
			_CharC_115.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_116
			// 
			_CharC_116.BackColor = SystemColors.Control;
			_CharC_116.BorderStyle = BorderStyle.FixedSingle;
			_CharC_116.Cursor = Cursors.Default;
			_CharC_116.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_116.ForeColor = SystemColors.WindowText;
			_CharC_116.Location = new Point(500, 160);
			_CharC_116.Margin = new Padding(4, 0, 4, 0);
			_CharC_116.Name = "_CharC_116";
			_CharC_116.RightToLeft = RightToLeft.No;
			_CharC_116.Size = new Size(24, 24);
			_CharC_116.TabIndex = 401;
			_CharC_116.Text = "A";
			_CharC_116.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_117
			// 
			_CharC_117.BackColor = SystemColors.Control;
			_CharC_117.BorderStyle = BorderStyle.FixedSingle;
			_CharC_117.Cursor = Cursors.Default;
			_CharC_117.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_117.ForeColor = SystemColors.WindowText;
			_CharC_117.Location = new Point(530, 160);
			_CharC_117.Margin = new Padding(4, 0, 4, 0);
			_CharC_117.Name = "_CharC_117";
			_CharC_117.RightToLeft = RightToLeft.No;
			_CharC_117.Size = new Size(24, 24);
			_CharC_117.TabIndex = 400;
			_CharC_117.Text = "A";
			_CharC_117.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_118
			// 
			_CharC_118.BackColor = SystemColors.Control;
			_CharC_118.BorderStyle = BorderStyle.FixedSingle;
			_CharC_118.Cursor = Cursors.Default;
			_CharC_118.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_118.ForeColor = SystemColors.WindowText;
			_CharC_118.Location = new Point(560, 160);
			_CharC_118.Margin = new Padding(4, 0, 4, 0);
			_CharC_118.Name = "_CharC_118";
			_CharC_118.RightToLeft = RightToLeft.No;
			_CharC_118.Size = new Size(24, 24);
			_CharC_118.TabIndex = 399;
			_CharC_118.Text = "A";
			_CharC_118.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_119
			// 
			_CharC_119.BackColor = SystemColors.Control;
			_CharC_119.BorderStyle = BorderStyle.FixedSingle;
			_CharC_119.Cursor = Cursors.Default;
			_CharC_119.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_119.ForeColor = SystemColors.WindowText;
			_CharC_119.Location = new Point(590, 160);
			_CharC_119.Margin = new Padding(4, 0, 4, 0);
			_CharC_119.Name = "_CharC_119";
			_CharC_119.RightToLeft = RightToLeft.No;
			_CharC_119.Size = new Size(24, 24);
			_CharC_119.TabIndex = 398;
			_CharC_119.Text = "A";
			_CharC_119.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_120
			// 
			_CharC_120.BackColor = SystemColors.Control;
			_CharC_120.BorderStyle = BorderStyle.FixedSingle;
			_CharC_120.Cursor = Cursors.Default;
			_CharC_120.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_120.ForeColor = SystemColors.WindowText;
			_CharC_120.Location = new Point(20, 190);
			_CharC_120.Margin = new Padding(4, 0, 4, 0);
			_CharC_120.Name = "_CharC_120";
			_CharC_120.RightToLeft = RightToLeft.No;
			_CharC_120.Size = new Size(24, 24);
			_CharC_120.TabIndex = 397;
			_CharC_120.Text = "A";
			_CharC_120.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_121
			// 
			_CharC_121.BackColor = SystemColors.Control;
			_CharC_121.BorderStyle = BorderStyle.FixedSingle;
			_CharC_121.Cursor = Cursors.Default;
			_CharC_121.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_121.ForeColor = SystemColors.WindowText;
			_CharC_121.Location = new Point(50, 190);
			_CharC_121.Margin = new Padding(4, 0, 4, 0);
			_CharC_121.Name = "_CharC_121";
			_CharC_121.RightToLeft = RightToLeft.No;
			_CharC_121.Size = new Size(24, 24);
			_CharC_121.TabIndex = 396;
			_CharC_121.Text = "A";
			_CharC_121.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_122
			// 
			_CharC_122.BackColor = SystemColors.Control;
			_CharC_122.BorderStyle = BorderStyle.FixedSingle;
			_CharC_122.Cursor = Cursors.Default;
			_CharC_122.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_122.ForeColor = SystemColors.WindowText;
			_CharC_122.Location = new Point(80, 190);
			_CharC_122.Margin = new Padding(4, 0, 4, 0);
			_CharC_122.Name = "_CharC_122";
			_CharC_122.RightToLeft = RightToLeft.No;
			_CharC_122.Size = new Size(24, 24);
			_CharC_122.TabIndex = 395;
			_CharC_122.Text = "A";
			_CharC_122.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_123
			// 
			_CharC_123.BackColor = SystemColors.Control;
			_CharC_123.BorderStyle = BorderStyle.FixedSingle;
			_CharC_123.Cursor = Cursors.Default;
			_CharC_123.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_123.ForeColor = SystemColors.WindowText;
			_CharC_123.Location = new Point(110, 190);
			_CharC_123.Margin = new Padding(4, 0, 4, 0);
			_CharC_123.Name = "_CharC_123";
			_CharC_123.RightToLeft = RightToLeft.No;
			_CharC_123.Size = new Size(24, 24);
			_CharC_123.TabIndex = 394;
			_CharC_123.Text = "A";
			_CharC_123.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_124
			// 
			_CharC_124.BackColor = SystemColors.Control;
			_CharC_124.BorderStyle = BorderStyle.FixedSingle;
			_CharC_124.Cursor = Cursors.Default;
			_CharC_124.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_124.ForeColor = SystemColors.WindowText;
			_CharC_124.Location = new Point(140, 190);
			_CharC_124.Margin = new Padding(4, 0, 4, 0);
			_CharC_124.Name = "_CharC_124";
			_CharC_124.RightToLeft = RightToLeft.No;
			_CharC_124.Size = new Size(24, 24);
			_CharC_124.TabIndex = 393;
			_CharC_124.Text = "A";
			_CharC_124.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_125
			// 
			_CharC_125.BackColor = SystemColors.Control;
			_CharC_125.BorderStyle = BorderStyle.FixedSingle;
			_CharC_125.Cursor = Cursors.Default;
			_CharC_125.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_125.ForeColor = SystemColors.WindowText;
			_CharC_125.Location = new Point(170, 190);
			_CharC_125.Margin = new Padding(4, 0, 4, 0);
			_CharC_125.Name = "_CharC_125";
			_CharC_125.RightToLeft = RightToLeft.No;
			_CharC_125.Size = new Size(24, 24);
			_CharC_125.TabIndex = 392;
			_CharC_125.Text = "A";
			_CharC_125.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_126
			// 
			_CharC_126.BackColor = SystemColors.Control;
			_CharC_126.BorderStyle = BorderStyle.FixedSingle;
			_CharC_126.Cursor = Cursors.Default;
			_CharC_126.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_126.ForeColor = SystemColors.WindowText;
			_CharC_126.Location = new Point(200, 190);
			_CharC_126.Margin = new Padding(4, 0, 4, 0);
			_CharC_126.Name = "_CharC_126";
			_CharC_126.RightToLeft = RightToLeft.No;
			_CharC_126.Size = new Size(24, 24);
			_CharC_126.TabIndex = 391;
			_CharC_126.Text = "A";
			_CharC_126.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_127
			// 
			_CharC_127.BackColor = SystemColors.Control;
			_CharC_127.BorderStyle = BorderStyle.FixedSingle;
			_CharC_127.Cursor = Cursors.Default;
			_CharC_127.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_127.ForeColor = SystemColors.WindowText;
			_CharC_127.Location = new Point(230, 190);
			_CharC_127.Margin = new Padding(4, 0, 4, 0);
			_CharC_127.Name = "_CharC_127";
			_CharC_127.RightToLeft = RightToLeft.No;
			_CharC_127.Size = new Size(24, 24);
			_CharC_127.TabIndex = 390;
			_CharC_127.Text = "A";
			_CharC_127.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_128
			// 
			_CharC_128.BackColor = SystemColors.Control;
			_CharC_128.BorderStyle = BorderStyle.FixedSingle;
			_CharC_128.Cursor = Cursors.Default;
			_CharC_128.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_128.ForeColor = SystemColors.WindowText;
			_CharC_128.Location = new Point(260, 190);
			_CharC_128.Margin = new Padding(4, 0, 4, 0);
			_CharC_128.Name = "_CharC_128";
			_CharC_128.RightToLeft = RightToLeft.No;
			_CharC_128.Size = new Size(24, 24);
			_CharC_128.TabIndex = 389;
			_CharC_128.Text = "A";
			_CharC_128.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_129
			// 
			_CharC_129.BackColor = SystemColors.Control;
			_CharC_129.BorderStyle = BorderStyle.FixedSingle;
			_CharC_129.Cursor = Cursors.Default;
			_CharC_129.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
			_CharC_129.ForeColor = SystemColors.WindowText;
			_CharC_129.Location = new Point(290, 190);
			_CharC_129.Margin = new Padding(4, 0, 4, 0);
			_CharC_129.Name = "_CharC_129";
			_CharC_129.RightToLeft = RightToLeft.No;
			_CharC_129.Size = new Size(24, 24);
			_CharC_129.TabIndex = 388;
			_CharC_129.Text = "A";
			_CharC_129.TextAlign = ContentAlignment.TopCenter;
			// 
			// _CharC_130
			// 
			_CharC_130.BackColor = SystemColors.Control;
			_CharC_130.BorderStyle = BorderStyle.FixedSingle;
			_CharC_130.Cursor = Cursors.Default;
			_CharC_130.Font = new Font("ALA BT Courier", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
		}
	}
}
