/*
 * Adds a form extension that centres the form in the working area of its screen, clamped so a form
 * larger than that area starts at its top-left corner.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
 
namespace MarcEdit
{
    public static class clsFormExtension
    {
        public static void ReallyCenterToScreen(this Form sform)
        {
            Screen screen = Screen.FromControl(sform);

            Rectangle workingArea = screen.WorkingArea;
            // With a working area at X 0 and 1920 wide, an 800-wide form gets X 560. A 2000-wide
            // form gives -40, which Math.Max raises to 0.
            sform.Location = new Point
            {
                X = Math.Max(workingArea.X, workingArea.X + (workingArea.Width - sform.Width) / 2),
                Y = Math.Max(workingArea.Y, workingArea.Y + (workingArea.Height - sform.Height) / 2)
            };
        }
    }
}
