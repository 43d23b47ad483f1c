using System.IO;
using System.Media;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Application-wide message filter that plays the click sound of a control when it is clicked:
    /// the control's own sound from cglobal.ClickStream, else the "default" one. Messages always
    /// go on to their control.
    /// </summary>
    internal class CaptureEvents : IMessageFilter
    {
        private const int WM_LBUTTONDOWN = 0x0201;

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg != WM_LBUTTONDOWN || cglobal.ClickStream.Count == 0) return false;

            Control c = Control.FromHandle(m.HWnd);
            string sound;
            if (c == null || !cglobal.ClickStream.TryGetValue(c.Handle.ToString() + c.Name, out sound))
                cglobal.ClickStream.TryGetValue("default", out sound);

            if (sound != null)
            {
                string path = cglobal.mglobal.SoundDataPath() + sound;
                if (File.Exists(path))
                    new SoundPlayer(path).Play();
            }
            return false;
        }
    }
}
