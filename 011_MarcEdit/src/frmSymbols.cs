/*
 * Shows a 256-cell character grid and a list of superscript, subscript and Greek entries, and
 * inserts the chosen item as text into the parent editor. On load, FillArray maps each byte value
 * 0–255 to the string to insert. DoChars then captions each _CharC_ label from that table, and the
 * list is filled in the order GetExtended expects. A red background on one label is the selection
 * state that Character_Click, lstSymbols_SelectedIndexChanged and cmd_Insert_Click all share;
 * choosing a list item clears it, and clicking a label clears the list selection. Insert puts the
 * chosen string on the clipboard, calls Paste on the MarcEditor of objParent, and closes the form.
 */
using System;

namespace MarcEdit
{
	public partial class frmSymbols : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owning editor window. cmd_Insert_Click pastes into its MarcEditor, so a caller must set
		/// this before the user presses Insert.
		/// </summary>
		public meEditor objParent;
		
		/// <summary>
		/// Holds the 30 entries added in Form1_Load. Its SelectedIndex is passed straight to
		/// GetExtended, so item order is the lookup key.
		/// </summary>
		public System.Windows.Forms.ListBox lstSymbols;
		public System.Windows.Forms.Label Label1;
		/// <summary>
		/// Character labels. The number after _CharC_ in each name is both the character code
		/// DoChars displays and the index into arr_Diacritics. Names are parsed at runtime, so
		/// renaming a label or changing its number breaks the lookup. Declaration order does not
		/// matter, which is why 149–153 and 156–159 appear further down.
		/// </summary>
		public System.Windows.Forms.Label _CharC_0;
		public System.Windows.Forms.Label _CharC_1;
		public System.Windows.Forms.Label _CharC_2;
		public System.Windows.Forms.Label _CharC_3;
		public System.Windows.Forms.Label _CharC_4;
		public System.Windows.Forms.Label _CharC_5;
		public System.Windows.Forms.Label _CharC_6;
		public System.Windows.Forms.Label _CharC_7;
		public System.Windows.Forms.Label _CharC_8;
		public System.Windows.Forms.Label _CharC_9;
		public System.Windows.Forms.Label _CharC_10;
		public System.Windows.Forms.Label _CharC_11;
		public System.Windows.Forms.Label _CharC_12;
		public System.Windows.Forms.Label _CharC_13;
		public System.Windows.Forms.Label _CharC_14;
		public System.Windows.Forms.Label _CharC_15;
		public System.Windows.Forms.Label _CharC_16;
		public System.Windows.Forms.Label _CharC_17;
		public System.Windows.Forms.Label _CharC_18;
		public System.Windows.Forms.Label _CharC_19;
		public System.Windows.Forms.Label _CharC_20;
		public System.Windows.Forms.Label _CharC_21;
		public System.Windows.Forms.Label _CharC_22;
		public System.Windows.Forms.Label _CharC_23;
		public System.Windows.Forms.Label _CharC_24;
		public System.Windows.Forms.Label _CharC_25;
		public System.Windows.Forms.Label _CharC_26;
		public System.Windows.Forms.Label _CharC_27;
		public System.Windows.Forms.Label _CharC_28;
		public System.Windows.Forms.Label _CharC_29;
		public System.Windows.Forms.Label _CharC_30;
		public System.Windows.Forms.Label _CharC_31;
		public System.Windows.Forms.Label _CharC_32;
		public System.Windows.Forms.Label _CharC_33;
		public System.Windows.Forms.Label _CharC_34;
		public System.Windows.Forms.Label _CharC_35;
		public System.Windows.Forms.Label _CharC_36;
		public System.Windows.Forms.Label _CharC_37;
		public System.Windows.Forms.Label _CharC_38;
		public System.Windows.Forms.Label _CharC_39;
		public System.Windows.Forms.Label _CharC_40;
		public System.Windows.Forms.Label _CharC_41;
		public System.Windows.Forms.Label _CharC_42;
		public System.Windows.Forms.Label _CharC_43;
		public System.Windows.Forms.Label _CharC_44;
		public System.Windows.Forms.Label _CharC_45;
		public System.Windows.Forms.Label _CharC_46;
		public System.Windows.Forms.Label _CharC_47;
		public System.Windows.Forms.Label _CharC_48;
		public System.Windows.Forms.Label _CharC_49;
		public System.Windows.Forms.Label _CharC_50;
		public System.Windows.Forms.Label _CharC_51;
		public System.Windows.Forms.Label _CharC_52;
		public System.Windows.Forms.Label _CharC_53;
		public System.Windows.Forms.Label _CharC_54;
		public System.Windows.Forms.Label _CharC_55;
		public System.Windows.Forms.Label _CharC_56;
		public System.Windows.Forms.Label _CharC_57;
		public System.Windows.Forms.Label _CharC_58;
		public System.Windows.Forms.Label _CharC_59;
		public System.Windows.Forms.Label _CharC_60;
		public System.Windows.Forms.Label _CharC_61;
		public System.Windows.Forms.Label _CharC_62;
		public System.Windows.Forms.Label _CharC_63;
		public System.Windows.Forms.Label _CharC_64;
		public System.Windows.Forms.Label _CharC_65;
		public System.Windows.Forms.Label _CharC_66;
		public System.Windows.Forms.Label _CharC_67;
		public System.Windows.Forms.Label _CharC_68;
		public System.Windows.Forms.Label _CharC_69;
		public System.Windows.Forms.Label _CharC_70;
		public System.Windows.Forms.Label _CharC_71;
		public System.Windows.Forms.Label _CharC_72;
		public System.Windows.Forms.Label _CharC_73;
		public System.Windows.Forms.Label _CharC_74;
		public System.Windows.Forms.Label _CharC_75;
		public System.Windows.Forms.Label _CharC_76;
		public System.Windows.Forms.Label _CharC_77;
		public System.Windows.Forms.Label _CharC_78;
		public System.Windows.Forms.Label _CharC_79;
		public System.Windows.Forms.Label _CharC_80;
		public System.Windows.Forms.Label _CharC_81;
		public System.Windows.Forms.Label _CharC_82;
		public System.Windows.Forms.Label _CharC_83;
		public System.Windows.Forms.Label _CharC_84;
		public System.Windows.Forms.Label _CharC_85;
		public System.Windows.Forms.Label _CharC_86;
		public System.Windows.Forms.Label _CharC_87;
		public System.Windows.Forms.Label _CharC_88;
		public System.Windows.Forms.Label _CharC_89;
		public System.Windows.Forms.Label _CharC_90;
		public System.Windows.Forms.Label _CharC_91;
		public System.Windows.Forms.Label _CharC_92;
		public System.Windows.Forms.Label _CharC_93;
		public System.Windows.Forms.Label _CharC_94;
		public System.Windows.Forms.Label _CharC_95;
		public System.Windows.Forms.Label _CharC_96;
		public System.Windows.Forms.Label _CharC_97;
		public System.Windows.Forms.Label _CharC_98;
		public System.Windows.Forms.Label _CharC_99;
		public System.Windows.Forms.Label _CharC_100;
		public System.Windows.Forms.Label _CharC_101;
		public System.Windows.Forms.Label _CharC_102;
		public System.Windows.Forms.Label _CharC_103;
		public System.Windows.Forms.Label _CharC_104;
		public System.Windows.Forms.Label _CharC_105;
		public System.Windows.Forms.Label _CharC_106;
		public System.Windows.Forms.Label _CharC_107;
		public System.Windows.Forms.Label _CharC_108;
		public System.Windows.Forms.Label _CharC_109;
		public System.Windows.Forms.Label _CharC_110;
		public System.Windows.Forms.Label _CharC_111;
		public System.Windows.Forms.Label _CharC_112;
		public System.Windows.Forms.Label _CharC_113;
		public System.Windows.Forms.Label _CharC_114;
		public System.Windows.Forms.Label _CharC_115;
		public System.Windows.Forms.Label _CharC_116;
		public System.Windows.Forms.Label _CharC_117;
		public System.Windows.Forms.Label _CharC_118;
		public System.Windows.Forms.Label _CharC_119;
		public System.Windows.Forms.Label _CharC_120;
		public System.Windows.Forms.Label _CharC_121;
		public System.Windows.Forms.Label _CharC_122;
		public System.Windows.Forms.Label _CharC_123;
		public System.Windows.Forms.Label _CharC_124;
		public System.Windows.Forms.Label _CharC_125;
		public System.Windows.Forms.Label _CharC_126;
		public System.Windows.Forms.Label _CharC_127;
		public System.Windows.Forms.Label _CharC_128;
		public System.Windows.Forms.Label _CharC_129;
		public System.Windows.Forms.Label _CharC_130;
		public System.Windows.Forms.Label _CharC_131;
		public System.Windows.Forms.Label _CharC_132;
		public System.Windows.Forms.Label _CharC_133;
		public System.Windows.Forms.Label _CharC_134;
		public System.Windows.Forms.Label _CharC_135;
		public System.Windows.Forms.Label _CharC_136;
		public System.Windows.Forms.Label _CharC_137;
		public System.Windows.Forms.Label _CharC_138;
		public System.Windows.Forms.Label _CharC_139;
		public System.Windows.Forms.Label _CharC_140;
		public System.Windows.Forms.Label _CharC_141;
		public System.Windows.Forms.Label _CharC_142;
		public System.Windows.Forms.Label _CharC_143;
		public System.Windows.Forms.Label _CharC_144;
		public System.Windows.Forms.Label _CharC_145;
		public System.Windows.Forms.Label _CharC_146;
		public System.Windows.Forms.Label _CharC_147;
		public System.Windows.Forms.Label _CharC_148;
		public System.Windows.Forms.Label _CharC_154;
		public System.Windows.Forms.Label _CharC_155;
		public System.Windows.Forms.Label _CharC_160;
		
		public System.Windows.Forms.Label _CharC_161;
		public System.Windows.Forms.Label _CharC_162;
		public System.Windows.Forms.Label _CharC_163;
		public System.Windows.Forms.Label _CharC_164;
		public System.Windows.Forms.Label _CharC_165;
		public System.Windows.Forms.Label _CharC_166;
		private System.Windows.Forms.Button cmd_Insert;
		private System.Windows.Forms.Button cmdClose;
		
		public System.Windows.Forms.ToolTip ToolTip1;
		public System.Windows.Forms.Label _CharC_149;
		public System.Windows.Forms.Label _CharC_150;
		public System.Windows.Forms.Label _CharC_151;
		public System.Windows.Forms.Label _CharC_152;
		public System.Windows.Forms.Label _CharC_153;
		public System.Windows.Forms.Label _CharC_156;
		public System.Windows.Forms.Label _CharC_157;
		public System.Windows.Forms.Label _CharC_158;
		public System.Windows.Forms.Label _CharC_159;
		public System.Windows.Forms.Label _CharC_167;
		public System.Windows.Forms.Label _CharC_168;
		public System.Windows.Forms.Label _CharC_169;
		public System.Windows.Forms.Label _CharC_170;
		public System.Windows.Forms.Label _CharC_171;
		public System.Windows.Forms.Label _CharC_172;
		public System.Windows.Forms.Label _CharC_173;
		public System.Windows.Forms.Label _CharC_174;
		public System.Windows.Forms.Label _CharC_175;
		public System.Windows.Forms.Label _CharC_176;
		public System.Windows.Forms.Label _CharC_177;
		public System.Windows.Forms.Label _CharC_178;
		public System.Windows.Forms.Label _CharC_179;
		public System.Windows.Forms.Label _CharC_180;
		public System.Windows.Forms.Label _CharC_181;
		public System.Windows.Forms.Label _CharC_182;
		public System.Windows.Forms.Label _CharC_183;
		public System.Windows.Forms.Label _CharC_184;
		public System.Windows.Forms.Label _CharC_185;
		public System.Windows.Forms.Label _CharC_186;
		public System.Windows.Forms.Label _CharC_187;
		public System.Windows.Forms.Label _CharC_188;
		public System.Windows.Forms.Label _CharC_189;
		public System.Windows.Forms.Label _CharC_190;
		public System.Windows.Forms.Label _CharC_191;
		public System.Windows.Forms.Label _CharC_192;
		public System.Windows.Forms.Label _CharC_193;
		public System.Windows.Forms.Label _CharC_194;
		public System.Windows.Forms.Label _CharC_195;
		public System.Windows.Forms.Label _CharC_196;
		public System.Windows.Forms.Label _CharC_197;
		public System.Windows.Forms.Label _CharC_198;
		public System.Windows.Forms.Label _CharC_199;
		public System.Windows.Forms.Label _CharC_200;
		public System.Windows.Forms.Label _CharC_201;
		public System.Windows.Forms.Label _CharC_202;
		public System.Windows.Forms.Label _CharC_203;
		public System.Windows.Forms.Label _CharC_204;
		public System.Windows.Forms.Label _CharC_205;
		public System.Windows.Forms.Label _CharC_206;
		public System.Windows.Forms.Label _CharC_207;
		public System.Windows.Forms.Label _CharC_208;
		public System.Windows.Forms.Label _CharC_209;
		public System.Windows.Forms.Label _CharC_210;
		public System.Windows.Forms.Label _CharC_211;
		public System.Windows.Forms.Label _CharC_212;
		
		public System.Windows.Forms.Label _CharC_213;
		public System.Windows.Forms.Label _CharC_214;
		public System.Windows.Forms.Label _CharC_215;
		public System.Windows.Forms.Label _CharC_216;
		public System.Windows.Forms.Label _CharC_217;
		public System.Windows.Forms.Label _CharC_218;
		public System.Windows.Forms.Label _CharC_219;
		public System.Windows.Forms.Label _CharC_220;
		public System.Windows.Forms.Label _CharC_221;
		public System.Windows.Forms.Label _CharC_222;
		
		public System.Windows.Forms.Label _CharC_223;
		public System.Windows.Forms.Label _CharC_224;
		public System.Windows.Forms.Label _CharC_225;
		public System.Windows.Forms.Label _CharC_226;
		public System.Windows.Forms.Label _CharC_227;
		public System.Windows.Forms.Label _CharC_228;
		public System.Windows.Forms.Label _CharC_229;
		public System.Windows.Forms.Label _CharC_230;
		public System.Windows.Forms.Label _CharC_231;
		public System.Windows.Forms.Label _CharC_232;
		public System.Windows.Forms.Label _CharC_233;
		public System.Windows.Forms.Label _CharC_234;
		public System.Windows.Forms.Label _CharC_235;
		public System.Windows.Forms.Label _CharC_236;
		public System.Windows.Forms.Label _CharC_237;
		public System.Windows.Forms.Label _CharC_238;
		public System.Windows.Forms.Label _CharC_239;
		public System.Windows.Forms.Label _CharC_240;
		public System.Windows.Forms.Label _CharC_241;
		public System.Windows.Forms.Label _CharC_242;
		public System.Windows.Forms.Label _CharC_243;
		public System.Windows.Forms.Label _CharC_244;
		
		public System.Windows.Forms.Label _CharC_245;
		public System.Windows.Forms.Label _CharC_246;
		public System.Windows.Forms.Label _CharC_247;
		public System.Windows.Forms.Label _CharC_248;
		public System.Windows.Forms.Label _CharC_249;
		public System.Windows.Forms.Label _CharC_250;
		public System.Windows.Forms.Label _CharC_251;
		public System.Windows.Forms.Label _CharC_252;
		public System.Windows.Forms.Label _CharC_253;
		public System.Windows.Forms.Label _CharC_254;
		public System.Windows.Forms.Label _CharC_255;
		/// <summary>
		/// Maps each byte value to the string inserted for it; FillArray fills it, and DoChars and
		/// cmd_Insert_Click read it. All 256 slots must be non-null before DoChars runs, because it
		/// reads Length on the entry for every label.
		/// </summary>
		string[] arr_Diacritics = new string[256];
		public System.Windows.Forms.Label[] lb_list = new System.Windows.Forms.Label[256];
		/// <summary>
		/// Designer container, released in Dispose only when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Builds the designer controls, then hooks Character_Click to each control in the form's
		/// direct Controls collection whose name contains _Char. A character label nested inside a
		/// panel or group box would not be visited by this loop and would get no click handler from
		/// it.
		/// </summary>
		public frmSymbols()
		{
			InitializeComponent();
			for (int a = 0; a < Controls.Count; a++)
			{
				// Substring match, so every _CharC_ label qualifies while Label1, the list and the
				// buttons do not.
				if (Controls[a].Name.IndexOf("_Char") > -1)
				{
					Controls[a].Click += new System.EventHandler(Character_Click);
				}
			}
		}
		
		/// <summary>
		/// Entry point that runs this dialog as the main form of a Windows Forms message loop. The
		/// thread is single-threaded apartment, which the clipboard calls in cmd_Insert_Click
		/// require.
		/// </summary>
		[System.STAThread()]
		static void  Main()
		{
			System.Windows.Forms.Application.Run(new frmSymbols());
		}
		
		/// <summary>
		/// Captions each _CharC_ label from its own name. The text after _CharC_ is parsed as c,
		/// and the label shows the character whose code is c, unless arr_Diacritics[c] is exactly
		/// four characters long, in which case the caption is blank. FillArray must run first.
		/// Example: _CharC_65 has entry "A" (length 1) and shows A; _CharC_11 has "{0B}" (length 4)
		/// and shows nothing; _CharC_27 has "{esc}" (length 5) and still shows the character with
		/// code 27.
		/// </summary>
		void  DoChars()
		{
			int a = 0;
			for (int b = 0; b < Controls.Count; b++)
			{
				// Only names containing _CharC_ reach the parse below; any other _Char control
				// gets a click handler in the constructor but no caption here.
				if (Controls[b].Name.IndexOf("_CharC_") > -1)
				{
					// Convert.ToInt32 throws FormatException if anything but digits follows
					// _CharC_, and a number above 255 would index past the 256-slot array.
					int c = Convert.ToInt32(Controls[b].Name.Replace("_CharC_", ""));
					
					if (arr_Diacritics[c].Length == 4)
					{
						Controls[b].Text = "";
					}
					else
					{
						// The caption is (char)c, not the table string. So _CharC_225 shows the
						// character U+00E1 while Insert pastes "{grave}" for it.
						Controls[b].Text = ((char) c).ToString();
					}
					a++;
				}
			}
		}
		
		
		/// <summary>
		/// Order matters: FillArray must run before DoChars, which reads the table. The list then
		/// receives 14 superscript, 14 subscript and 2 Greek entries at indexes 0–13, 14–27 and
		/// 28–29, matching the case numbers in GetExtended. Adding, removing or reordering an item
		/// here without changing that switch shifts every later insertion.
		/// </summary>
		void  Form1_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
			
			FillArray(arr_Diacritics);
			DoChars();
			
			//Superscripts
			lstSymbols.Items.Add("superscript 0");
			lstSymbols.Items.Add("superscript 1");
			lstSymbols.Items.Add("superscript 2");
			lstSymbols.Items.Add("superscript 3");
			lstSymbols.Items.Add("superscript 4");
			lstSymbols.Items.Add("superscript 5");
			lstSymbols.Items.Add("superscript 6");
			lstSymbols.Items.Add("superscript 7");
			lstSymbols.Items.Add("superscript 8");
			lstSymbols.Items.Add("superscript 9");
			lstSymbols.Items.Add("superscript (");
			lstSymbols.Items.Add("superscript -");
			lstSymbols.Items.Add("superscript +");
			lstSymbols.Items.Add("superscript )");
			
			//Subscripts
			lstSymbols.Items.Add("subscript 0");
			lstSymbols.Items.Add("subscript 1");
			lstSymbols.Items.Add("subscript 2");
			lstSymbols.Items.Add("subscript 3");
			lstSymbols.Items.Add("subscript 4");
			lstSymbols.Items.Add("subscript 5");
			lstSymbols.Items.Add("subscript 6");
			lstSymbols.Items.Add("subscript 7");
			lstSymbols.Items.Add("subscript 8");
			lstSymbols.Items.Add("subscript 9");
			lstSymbols.Items.Add("subscript (");
			lstSymbols.Items.Add("subscript -");
			lstSymbols.Items.Add("subscript +");
			lstSymbols.Items.Add("subscript )");
			
			//Greek
			lstSymbols.Items.Add("Greek Alpha");
			lstSymbols.Items.Add("Greek Beta");
		}
		/// <summary>
		/// Writes one string per byte value 0–255 into the given array, which needs at least 256
		/// slots. Printable ASCII maps to itself, and named values map to brace mnemonics such as
		/// {acute}. Values without a name get a four-character "{XX}" form, which DoChars shows as
		/// a blank label.
		/// </summary>
		private void  FillArray(string[] str_array)
		{
            str_array[0] = "{00}";
            str_array[1] = "{01}";
            str_array[2] = "{02}";
            str_array[3] = "{03}";
            str_array[4] = "{04}";
            str_array[5] = "{05}";
            str_array[6] = "{06}";
            str_array[7] = "{07}";
            str_array[8] = "{08}";
            str_array[9] = "{09}";
            // A real line feed is stored here, and a real carriage return at 13, unlike the braced
            // placeholders around them.
            str_array[10] = "\n";
            str_array[11] = "{0B}";
            str_array[12] = "{0C}";
            str_array[13] = "\r";
            str_array[14] = "{0E}";
            str_array[15] = "{0F}";
            str_array[16] = "{10}";
            str_array[17] = "{11}";
            str_array[18] = "{12}";
            str_array[19] = "{13}";
            str_array[20] = "{14}";
            str_array[21] = "{15}";
            str_array[22] = "{16}";
            str_array[23] = "{17}";
            str_array[24] = "{18}";
            str_array[25] = "{19}";
            str_array[26] = "{1A}";
            // Five characters long, so DoChars still captions this label even though the entry is
            // braced.
            str_array[27] = "{esc}";
            str_array[28] = "{1C}";
            str_array[29] = "{1D}";
            str_array[30] = "{1E}";
            // Index 31 holds a literal dollar sign, while the dollar sign's own code at 36 is
            // written as the mnemonic {dollar}.
            str_array[31] = "$";
            str_array[32] = " ";
            str_array[33] = "!";
            str_array[34] = "\"";
            str_array[35] = "#";
            str_array[36] = "{dollar}";
            str_array[37] = "%";
            str_array[38] = "&";
            str_array[39] = "\'";
            str_array[40] = "(";
            str_array[41] = ")";
            str_array[42] = "*";
            str_array[43] = "+";
            str_array[44] = ",";
            str_array[45] = "-";
            str_array[46] = ".";
            str_array[47] = "/";
            str_array[48] = "0";
            str_array[49] = "1";
            str_array[50] = "2";
            str_array[51] = "3";
            str_array[52] = "4";
            str_array[53] = "5";
            str_array[54] = "6";
            str_array[55] = "7";
            str_array[56] = "8";
            str_array[57] = "9";
            str_array[58] = ":";
            str_array[59] = ";";
            str_array[60] = "<";
            str_array[61] = "=";
            str_array[62] = ">";
            str_array[63] = "?";
            str_array[64] = "@";
            str_array[65] = "A";
            str_array[66] = "B";
            str_array[67] = "C";
            str_array[68] = "D";
            str_array[69] = "E";
            str_array[70] = "F";
            str_array[71] = "G";
            str_array[72] = "H";
            str_array[73] = "I";
            str_array[74] = "J";
            str_array[75] = "K";
            str_array[76] = "L";
            str_array[77] = "M";
            str_array[78] = "N";
            str_array[79] = "O";
            str_array[80] = "P";
            str_array[81] = "Q";
            str_array[82] = "R";
            str_array[83] = "S";
            str_array[84] = "T";
            str_array[85] = "U";
            str_array[86] = "V";
            str_array[87] = "W";
            str_array[88] = "X";
            str_array[89] = "Y";
            str_array[90] = "Z";
            str_array[91] = "[";
            str_array[92] = "\\";
            str_array[93] = "]";
            str_array[94] = "^";
            str_array[95] = "_";
            str_array[96] = "`";
            str_array[97] = "a";
            str_array[98] = "b";
            str_array[99] = "c";
            str_array[100] = "d";
            str_array[101] = "e";
            str_array[102] = "f";
            str_array[103] = "g";
            str_array[104] = "h";
            str_array[105] = "i";
            str_array[106] = "j";
            str_array[107] = "k";
            str_array[108] = "l";
            str_array[109] = "m";
            str_array[110] = "n";
            str_array[111] = "o";
            str_array[112] = "p";
            str_array[113] = "q";
            str_array[114] = "r";
            str_array[115] = "s";
            str_array[116] = "t";
            str_array[117] = "u";
            str_array[118] = "v";
            str_array[119] = "w";
            str_array[120] = "x";
            str_array[121] = "y";
            str_array[122] = "z";
            // The curly braces themselves are stored as {lcub} and {rcub} rather than as literal
            // characters.
            str_array[123] = "{lcub}";
            str_array[124] = "|";
            str_array[125] = "{rcub}";
            str_array[126] = "~";
            str_array[127] = "{7F}";
            str_array[128] = "{80}";
            str_array[129] = "{81}";
            str_array[130] = "{82}";
            str_array[131] = "{83}";
            str_array[132] = "{84}";
            str_array[133] = "{85}";
            str_array[134] = "{86}";
            str_array[135] = "{87}";
            str_array[136] = "{88}";
            str_array[137] = "{89}";
            str_array[138] = "{8A}";
            str_array[139] = "{8B}";
            str_array[140] = "{8C}";
            str_array[141] = "{joiner}";
            str_array[142] = "{nonjoin}";
            str_array[143] = "{8F}";
            str_array[144] = "{90}";
            str_array[145] = "{91}";
            str_array[146] = "{92}";
            str_array[147] = "{93}";
            str_array[148] = "{94}";
            str_array[149] = "{95}";
            str_array[150] = "{96}";
            str_array[151] = "{97}";
            str_array[152] = "{98}";
            str_array[153] = "{99}";
            str_array[154] = "{9A}";
            str_array[155] = "{9B}";
            str_array[156] = "{9C}";
            str_array[157] = "{9D}";
            str_array[158] = "{9E}";
            str_array[159] = "{9F}";
            str_array[160] = "{A0}";
            str_array[161] = "{Lstrok}";
            str_array[162] = "{Ostrok}"; 
            str_array[163] = "{Dstrok}"; 
            str_array[164] = "{THORN}"; 
            str_array[165] = "{AElig}"; 
            str_array[166] = "{OElig}"; 
            str_array[167] = "{softsign}"; 
            str_array[168] = "{middot}"; 
            str_array[169] = "{flat}"; 
            str_array[170] = "{reg}"; 
            str_array[171] = "{plusmn}"; 
            str_array[172] = "{Ohorn}"; 
            str_array[173] = "{Uhorn}";
            str_array[174] = "{mlrhring}"; 
            str_array[175] = "{AF}"; 
            str_array[176] = "{mllhring}";
            str_array[177] = "{lstrok}"; 
            str_array[178] = "{ostrok}"; 
            str_array[179] = "{dstrok}"; 
            str_array[180] = "{thorn}"; 
            str_array[181] = "{aelig}"; 
            str_array[182] = "{oelig}"; 
            str_array[183] = "{hardsign}"; 
            str_array[184] = "{inodot}"; 
            str_array[185] = "{pound}"; 
            str_array[186] = "{eth}"; 
            str_array[187] = "{BB}";
            str_array[188] = "{ohorn}"; 
            str_array[189] = "{uhorn}"; 
            str_array[190] = "{BE}"; 
            str_array[191] = "{BF}";
            str_array[192] = "{deg}"; 
            str_array[193] = "{scriptl}"; 
            str_array[194] = "{phono}"; 
            str_array[195] = "{copy}"; 
            str_array[196] = "{sharp}"; 
            str_array[197] = "{iquest}"; 
            str_array[198] = "{iexcl}"; 
            str_array[199] = "{C7}";
            str_array[200] = "{C8}"; 
            str_array[201] = "{C9}"; 
            str_array[202] = "{CA}"; 
            str_array[203] = "{CB}"; 
            str_array[204] = "{CC}"; 
            str_array[205] = "{CD}"; 
            str_array[206] = "{CE}"; 
            str_array[207] = "{CF}";
            str_array[208] = "{D0}"; 
            str_array[209] = "{D1}"; 
            str_array[210] = "{D2}"; 
            str_array[211] = "{D3}"; 
            str_array[212] = "{D4}"; 
            str_array[213] = "{D5}"; 
            str_array[214] = "{D6}"; 
            str_array[215] = "{D7}";
            str_array[216] = "{D8}"; 
            str_array[217] = "{D9}"; 
            str_array[218] = "{DA}"; 
            str_array[219] = "{DB}"; 
            str_array[220] = "{DC}"; 
            str_array[221] = "{DD}"; 
            str_array[222] = "{DE}"; 
            str_array[223] = "{DF}";
            str_array[224] = "{hooka}"; 
            str_array[225] = "{grave}"; 
            str_array[226] = "{acute}"; 
            str_array[227] = "{circ}"; 
            str_array[228] = "{tilde}"; 
            str_array[229] = "{macr}"; 
            str_array[230] = "{breve}";
            str_array[231] = "{dot}"; 
            str_array[232] = "{uml}"; 
            str_array[233] = "{caron}"; 
            str_array[234] = "{ring}"; 
            str_array[235] = "{llig}"; 
            str_array[236] = "{rlig}"; 
            str_array[237] = "{rcommaa}"; 
            str_array[238] = "{dblac}"; 
            str_array[239] = "{candra}"; 
            str_array[240] = "{cedil}"; 
            str_array[241] = "{ogon}"; 
            str_array[242] = "{dotb}"; 
            str_array[243] = "{dbldotb}"; 
            str_array[244] = "{ringb}"; 
            str_array[245] = "{dblunder}"; 
            str_array[246] = "{under}"; 
            str_array[247] = "{commab}"; 
            str_array[248] = "{rcedil}"; 
            str_array[249] = "{breveb}"; 
            str_array[250] = "{ldbltil}"; 
            str_array[251] = "{rdbltil}"; 
            str_array[252] = "{FC}"; 
            str_array[253] = "{FD}"; 
            str_array[254] = "{commaa}"; 
            str_array[255] = "{FF}";
        }
		
		
		/// <summary>
		/// Toggles the clicked label as the single selected character, using a red background as
		/// the mark. It first clears the list selection, then resets every red control to the
		/// form's colour. If the clicked label was among them, it stays cleared, so a second click
		/// deselects; otherwise it alone is painted red. Example: click _CharC_65 and it turns red;
		/// click _CharC_66 and 65 resets while 66 turns red; click 66 again and nothing is
		/// selected.
		/// </summary>
		private void  Character_Click(System.Object sender, System.EventArgs e)
		{
			bool bl_sel = true;
			System.Windows.Forms.Label l_label = null;
			
			// Clearing the list matters because cmd_Insert_Click reaches the red-label branch only
			// when SelectedIndex is -1.
			lstSymbols.SelectedIndex = - 1;
			
			l_label = (System.Windows.Forms.Label) sender;
			int idx = Convert.ToInt32(l_label.Name.Substring(l_label.Name.IndexOf("_", 1) + 1));
			
			for (int a = 0; a < Controls.Count; a++)
			{
				// Equality with Color.Red is the selection test throughout this form, so giving
				// any control a red BackColor elsewhere would make it count as selected.
				if (Controls[a].BackColor == System.Drawing.Color.Red)
				{
					if (Controls[a] == l_label)
					{
						bl_sel = false;
					}
					Controls[a].BackColor = this.BackColor;
				}
			}
			if (bl_sel)
			{
				l_label.BackColor = System.Drawing.Color.Red;
			}
			
		}
		
		/// <summary>
		/// Closes the form without touching the clipboard or the editor.
		/// </summary>
		void  cmdClose_Click(System.Object sender, System.EventArgs e)
		{
            Close();
		}
		/// <summary>
		/// Maps a list index to the text pasted for it. The symbol sits between "{esc}" plus a mode
		/// letter and a closing "{esc}s": p for the superscript block, b for subscript, and g for
		/// the two Greek entries. Example: index 17 ("subscript 3") returns "{esc}b3{esc}s". Any
		/// index outside 0–29 falls through and returns an empty string.
		/// </summary>
		private string GetExtended(int i)
		{
			
			switch (i)
			{
				//Superscript
				case 0: 
					return "{esc}p0{esc}s";
				case 1: 
					return "{esc}p1{esc}s";
				case 2: 
					return "{esc}p2{esc}s";
				case 3: 
					return "{esc}p3{esc}s";
				case 4: 
					return "{esc}p4{esc}s";
				case 5: 
					return "{esc}p5{esc}s";
				case 6: 
					return "{esc}p6{esc}s";
				case 7: 
					return "{esc}p7{esc}s";
				case 8: 
					return "{esc}p8{esc}s";
				case 9: 
					return "{esc}p9{esc}s";
				case 10: 
					return "{esc}p({esc}s";
				case 11: 
					return "{esc}p-{esc}s";
				case 12: 
					return "{esc}p+{esc}s";
				case 13: 
					return "{esc}p){esc}s";
				//Subscript
				case 14: 
					return "{esc}b0{esc}s";
				case 15: 
					return "{esc}b1{esc}s";
				case 16: 
					return "{esc}b2{esc}s";
				case 17: 
					return "{esc}b3{esc}s";
				case 18: 
					return "{esc}b4{esc}s";
				case 19: 
					return "{esc}b5{esc}s";
				case 20: 
					return "{esc}b6{esc}s";
				case 21: 
					return "{esc}b7{esc}s";
				case 22: 
					return "{esc}b8{esc}s";
				case 23: 
					return "{esc}b9{esc}s";
				case 24: 
					return "{esc}b({esc}s";
				case 25: 
					return "{esc}b-{esc}s";
				case 26: 
					return "{esc}b+{esc}s";
				case 27: 
					return "{esc}b){esc}s";
				//Greek Characters
				case 28: 
					return "{esc}ga{esc}s";
				case 29: 
					return "{esc}gb{esc}s";
			}
			return "";
		}
		
		/// <summary>
		/// Inserts by replacing the system clipboard's contents and then calling Paste on the
		/// parent's MarcEditor, so whatever the user had copied is overwritten. A list selection
		/// takes priority; otherwise the first red control in Controls order is used. If neither
		/// exists, nothing is pasted. In every case the form closes afterwards.
		/// </summary>
		void  cmd_Insert_Click(System.Object sender, System.EventArgs e)
		{
			if (lstSymbols.SelectedIndex > - 1)
			{
				// The list index is the key into GetExtended; for example, "Greek Beta" at index
				// 29 gives "{esc}gb{esc}s".
				System.Windows.Forms.Clipboard.SetDataObject(GetExtended(lstSymbols.SelectedIndex));
				objParent.MarcEditor.Paste();
			}
			else
			{
				for (int a = 0; a < Controls.Count; a++)
				{
					if (Controls[a].BackColor == System.Drawing.Color.Red)
					{
						// Same name parse as Character_Click. IndexOf("_", 1) skips the leading
						// underscore and finds the one before the number, so "_CharC_225" yields
						// 225 and pastes arr_Diacritics[225], which is "{grave}".
						System.Windows.Forms.Clipboard.SetDataObject(arr_Diacritics[Convert.ToInt32(Controls[a].Name.Substring(Controls[a].Name.IndexOf("_", 1) + 1))]);
						objParent.MarcEditor.Paste();
						// Stops at the first match; after each Character_Click at most one label
						// is red.
						break;
					}
				}
			}
            Close();
		}
		
		/// <summary>
		/// Clears any red label so that a list choice and a character choice are not both marked.
		/// Character_Click does the reverse by setting the list's SelectedIndex to -1.
		/// </summary>
		void  lstSymbols_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			for (int a = 0; a < Controls.Count; a++)
			{
				if (Controls[a].BackColor == System.Drawing.Color.Red)
				{
					Controls[a].BackColor = this.BackColor;
				}
			}
		}
		
		void  _CharC_230_Click(System.Object sender, System.EventArgs e)
		{
			
		}

		void  _CharC_211_Click(System.Object sender, System.EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Releases the designer container only on explicit disposal, when disposing is true. The
		/// base Form then releases the window and its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
    }
}
