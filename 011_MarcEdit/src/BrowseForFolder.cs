using System.Windows.Forms;

namespace MarcEdit
{
    public class BrowseForFolder
    {
        /// <summary>Asks for a folder; returns its path, or "" when the dialog is cancelled.</summary>
        public string browseDialog(string description, string startPath = "")
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = description;
                if (!string.IsNullOrEmpty(startPath)) dialog.SelectedPath = startPath;
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : "";
            }
        }
    }
}
