using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>Shows the sort arrow in a list view's column header (Windows common controls).</summary>
    public static class ListViewExtensions
    {
        private const int LVM_GETHEADER = 0x1000 + 31;
        private const int HDM_GETITEM = 0x1200 + 11;
        private const int HDM_SETITEM = 0x1200 + 12;
        private const int HDI_FORMAT = 0x0004;
        private const int HDF_SORTUP = 0x0400;
        private const int HDF_SORTDOWN = 0x0200;

        [StructLayout(LayoutKind.Sequential)]
        private struct HDITEM
        {
            public int mask, cxy;
            public IntPtr pszText, hbm;
            public int cchTextMax, fmt;
            public IntPtr lParam;
            public int iImage, iOrder, type;
            public IntPtr pvFilter;
            public int state;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessageItem(IntPtr hWnd, int msg, IntPtr wParam, ref HDITEM lParam);

        public static void SetSortIcon(this ListView listView, int columnIndex, SortOrder order)
        {
            // Sort arrows live on the header control, so its handle is fetched first.
            IntPtr header = SendMessage(listView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
            for (int i = 0; i < listView.Columns.Count; i++)
            {
                // With mask HDI_FORMAT only fmt is read and written. The struct's field order must
                // match the native HDITEM.
                HDITEM item = new HDITEM { mask = HDI_FORMAT };
                // Reading fmt first keeps the column's other format bits, such as alignment.
                SendMessageItem(header, HDM_GETITEM, (IntPtr)i, ref item);
                // Clearing both arrow bits on every column leaves one arrow at most;
                // SortOrder.None clears them all.
                item.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
                if (i == columnIndex && order == SortOrder.Ascending) item.fmt |= HDF_SORTUP;
                if (i == columnIndex && order == SortOrder.Descending) item.fmt |= HDF_SORTDOWN;
                SendMessageItem(header, HDM_SETITEM, (IntPtr)i, ref item);
            }
        }
    }
}
