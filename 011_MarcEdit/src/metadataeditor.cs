/*
 * Supporting types for the editor form: a compiled pattern that finds https links, small position
 * and line records, and a file-type enum, plus standalone helpers. A text reader wrapper counts
 * each Read call so callers can tell how far reading has gone. A window wrapper lets a raw handle
 * act as a WinForms owner window. A Win32 class sends edit-control messages to switch a control to
 * plain text and find where a line starts, reads the caret position, and loads a native library.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Interfaces;

namespace MarcEdit
{
    public partial class meEditor : Form, IHost
    {
        #region UI Code

        private static readonly Regex HttpsRegex =
                new Regex(@"(?<!\w)https://[^\s<>()\""']+",
                    RegexOptions.IgnoreCase | RegexOptions.Compiled);

        #endregion

        #region Private Variables

        private struct Page_Positions
        {
            public Page_Positions(long start, long end)
            {
                start_position = start;
                end_position = end;
            }
            public long start_position;
            public long end_position;
        }

        private struct LastKnownPosition
        {
            public LastKnownPosition(long page, int num, string scontent)
            {
                page_number = page;
                line_number = num;
                line_content = scontent;
            }
            public long page_number;
            public int line_number;
            public string line_content;
        }

        /// <summary>
        /// The properties are get-only, so a span's start, length and URL stay fixed after
        /// construction.
        /// </summary>
        private sealed class LinkSpan
        {
            public LinkSpan(int start, int length, string url)
            {
                Start = start;
                Length = length;
                Url = url;
            }

            public int Start { get; }
            public int Length { get; }
            public string Url { get; }
        }

        private struct MarcLine
        {
            public string Tag;
            public string Indicators;
            public string Content;
        }

        /// <summary>
        /// The values are set explicitly, so the integers 0 to 3 cast directly to these formats.
        /// </summary>
        public enum file_types
        {
            mrk = 0,
            mrk8 = 1,
            rtf = 2,
            txt = 3
        }

        #endregion
    }

    public class TrackingTextReader : TextReader
    {
        private TextReader _baseReader;
        private int _position;

        public TrackingTextReader(TextReader baseReader)
        {
            this._baseReader = baseReader;
        }

        public override int Read()
        {
            // The count rises before delegating, once for every call.
            _position++;
            return _baseReader.Read();
        }

        public override int Peek()
        {
            // Peek delegates without changing the count, because it does not consume a character.
            return (_baseReader.Peek());
        }

        public int Position
        {
            get { return _position; }
        }
    }

    public class WindowWrapper : IWin32Window
    {
        /// <summary>
        /// Lets a handle from outside WinForms be passed wherever an IWin32Window owner is
        /// expected, such as a dialog's owner.
        /// </summary>
        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }

        private IntPtr _hwnd;
    }



    public class Win32
    {
        [DllImport("kernel32.dll", EntryPoint = "LoadLibraryW", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibraryW([MarshalAs(UnmanagedType.LPWStr)] string s_File);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 wMsg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll")]
        private static extern bool GetCaretPos(out Point lpPoint);
        public static IntPtr LoadLibrary([MarshalAs(UnmanagedType.LPWStr)] string s_File)
        {

            // SetLastError on the import is what makes GetLastWin32Error below report the reason
            // for a failed load, which then becomes the exception.
            IntPtr h_D = LoadLibraryW(s_File);

            if (h_D != IntPtr.Zero)
            {
                return h_D;
            }
            else
            {
                throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error());
            }
        }
        public static IntPtr PlainTextMode(IntPtr handle)
        {
            // EM_SETTEXTMODE with TM_PLAINTEXT asks a rich edit control to switch to plain text
            // mode.
            return SendMessage(handle, EM_SETTEXTMODE, (IntPtr)TM_PLAINTEXT, IntPtr.Zero);
        }
        public static int LinePosition(IntPtr handle, IntPtr lineNumber)
        {
            //EM_LINEINDEX
            // wLine = (WPARAM) line number
            return SendMessage(handle, EM_LINEINDEX, lineNumber, IntPtr.Zero).ToInt32();
        }


        public static Point GetPosition()
        {

            Point position;
            // GetCaretPos reports the caret in client coordinates of the window that owns the
            // caret.
            GetCaretPos(out position);

            return position;
        }

        private const uint WM_USER = 0x400;


        private const int EM_SETTEXTMODE = 1113;
        private const int EM_GETTEXTMODE = 1114;

        private const int EM_LINEINDEX = 0xBB;

        private const int TM_PLAINTEXT = 0x01;
        private const int TM_RICHTEXT = 0x02;
        private const int TM_SINGLELEVELUNDO = 0x04;
        private const int TM_MULTILEVELUNDO = 0x08;
        private const int TM_SINGLECODEPAGE = 0x10;
        private const int TM_MULTICODEPAGE = 0x20;
    }


}
