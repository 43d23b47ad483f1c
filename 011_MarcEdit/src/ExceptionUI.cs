using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>Message boxes for problems the user has to act on.</summary>
    internal static class ExceptionUI
    {
        public static DialogResult ShowMessageBox(MessageBoxIcon icon, string message)
        {
            return MessageBox.Show(message, "MarcEdit", MessageBoxButtons.OK, icon);
        }
    }
}
