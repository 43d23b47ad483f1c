using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Interfaces
{
    /// <summary>
    /// What the editor window offers a plug-in: the Startup(IHost) method of a plug-in's
    /// Connection class receives the open editor through it.
    /// </summary>
    public interface IHost
    {
        RichTextBox MarcEditor { get; }

        string GetTempFile();
        void DeleteFile(string sfilename);
        StreamReader ReadFile(string sfilename);
        StreamReader ReadFile(string sfilename, string encoding);
        StreamWriter WriteFile(string sfilename);
        StreamWriter WriteFile(string sfilename, string sencoding);
        void WriteLine(StreamWriter writer, string s);
        string ReadLine(StreamReader reader);
        void CloseFile(StreamReader reader);

        ToolStripButton AddButton(string caption);
        ToolStripButton AddButton(Image icon, string caption);
        ToolStripButton AddButton(string icon, string caption);
        void RemoveButton(ToolStripButton key);

        void LoadFile(string sfilename, bool showstatus, bool setFileName, bool btext_changed);
        void SaveXMLFile(string sfilename, bool showstatus, bool setFileName);
        void AutoSaveFile(string sfilename);
        void SaveFile(string sfilename);
        void SaveFile(string sfilename, bool showstatus, bool setFileName);
    }
}
