using System;
using System.Windows.Forms;

namespace MarcEdit
{
    // Delegates the forms use to hand a control update over to the UI thread (Control.Invoke).
    public delegate void SetTextCallback(TextBox t, string text);
    public delegate void SetLabelCallback(Label t, string text);
    public delegate void SetCheckCallback(CheckBox t, bool b);
    public delegate void EnableCheckCallback(CheckBox t, bool b);
    public delegate void VisibleCheckCallback(CheckBox t, bool b);
    public delegate void VisiblePictureCallback(PictureBox t, bool b);
    public delegate void EnableButtonCallback(Button t, bool b);
    public delegate void SetControlCallback(Control t, bool b);
    public delegate void ClearComboCallback(Control t);
    public delegate void SetComboIndexCallback(Control t, int i);
    public delegate void SetComboCallback(Control t, string s);

    /// <summary>Progress text sent while the editor loads a file.</summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(string statusText) { StatusText = statusText; }
        public string StatusText { get; }
    }

    public delegate void UpdateLoadStatus(object sender, StatusEventArgs e);
}
