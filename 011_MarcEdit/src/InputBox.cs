/*
 * Shows a modal dialog with a message label, one text box and OK/Cancel buttons, and hands the
 * typed text back to the caller. ShowInputBox is the only entry point: it builds the form through
 * the private constructor, presets the text box, blocks in ShowDialog, then reads the text and the
 * _bool_cancel flag that the button handlers set before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MarcEdit
{
	public class InputBox : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.TextBox txtInput;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

        bool _bool_cancel;
        string _message = "";
        string _title = "";
        int _width = 500, _height = 500;

		private InputBox(string sMessage, string sTitle)
		{
            // Starts as true so a dialog closed any way other than OK (title-bar close, Alt+F4) is
            // reported as Cancel; it also makes the Cancel button visible further down.
            _bool_cancel = true;
            _message = sMessage;
            _title = sTitle;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            LoadForm();
            this.lblMessage.Text = _message;
            this.Text = _title;
            this.btnCancel.Visible = _bool_cancel;
        }

        internal void LoadForm()
        {
        }

        /// <summary>
        /// Counts "\n" characters; a Windows "\r\n" break counts once, so "a\r\nb\nc" gives 2.
        /// </summary>
        private int getNumNewLines(string s1)
        {
            string pattern = "\n";
            System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(pattern);
            return r.Matches(s1).Count;
        }


		private void btnOK_Click(object sender, System.EventArgs e)
		{
            _bool_cancel = false;
            this.DialogResult = DialogResult.OK;
            this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
            _bool_cancel = true;
            this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		public static DialogResult ShowInputBox(string sMessage, string sTitle, out string sValue, string sdefault = "")
		{
            InputBox inputBox = new InputBox(sMessage, sTitle);

            inputBox.txtInput.Text = sdefault;
			inputBox.ShowDialog();
			// sValue receives the text even when the result is Cancel, so callers must check the
			// returned DialogResult before using it.
			sValue = inputBox.txtInput.Text;
            if (inputBox._bool_cancel)
                return DialogResult.Cancel;
            return DialogResult.OK;
		}

		private void InputBox_Load(object sender, System.EventArgs e)
		{
			cglobal.mglobal.SizeLabels(this, false);
		}
        #region Code I can live without

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtInput = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(12, 66);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(640, 22);
            this.txtInput.TabIndex = 0;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(12, 20);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(640, 43);
            this.lblMessage.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.Control;
            this.btnOK.Location = new System.Drawing.Point(12, 99);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 31);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.Control;
            this.btnCancel.Location = new System.Drawing.Point(109, 99);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 31);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // InputBox
            // 
            this.AcceptButton = this.btnOK;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(676, 137);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.InputBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #endregion
    }
}
