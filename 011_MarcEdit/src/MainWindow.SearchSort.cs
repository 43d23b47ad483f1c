/*
 * Orders ListView rows by a list of column indexes, moving to the next column only when the
 * earlier ones tie, and compares cells numerically where both parse as numbers. A red "NULL" cell
 * is treated as -1. In descending mode with ByCheck set, the column logic is bypassed and rows are
 * ordered by checked state plus item text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

//This just creates a comparer that resorts a listview based 
//on listview item properties

namespace MarcEdit
{
    class ListViewItemComparer : IComparer<ListViewItem>
    {
        private int[] mColonne;
        public bool ByCheck;
        private SortOrder order;

        public ListViewItemComparer(int[] mCols)
        {
            this.mColonne = mCols;
            this.order = SortOrder.Ascending;
        }

        public ListViewItemComparer(int[] mCols, SortOrder order, bool pByCheck = false)
        {
            this.mColonne = mCols;
            this.order = order;
            this.ByCheck = pByCheck;
        }

        public int Compare(ListViewItem x, ListViewItem y)
        {
            // If mColonne is empty the loop never runs and every pair compares as -1, or 1 when
            // descending.
            int ret = -1;

            foreach (int col in mColonne)
            {
                double dx, dy;
                string sx = "", sy = "";

                if (x.SubItems[col].Text == "NULL" && x.SubItems[col].ForeColor == System.Drawing.Color.Red)
                {
                    sx = "-1";
                }
                else
                {
                    sx = x.SubItems[col].Text;
                }

                if (y.SubItems[col].Text == "NULL" && y.SubItems[col].ForeColor == System.Drawing.Color.Red)
                {
                    sy = "-1";
                }
                else
                {
                    sy = y.SubItems[col].Text;
                }

                // Both numeric: compare as doubles, so "9" sorts before "10" although string order
                // would put "10" first. Exactly one numeric: the numeric cell sorts first.
                // Neither: culture-sensitive String.Compare.
                if (Double.TryParse(sx, out dx) && Double.TryParse(sy, out dy))
                {
                    if (dx == dy) ret = 0;
                    else if (dx > dy) ret = 1;
                    else ret = -1;
                }
                else if (Double.TryParse(sx, out dx) && !Double.TryParse(sy, out dy))
                {
                    ret = -1;
                }
                else if (!Double.TryParse(sx, out dx) && Double.TryParse(sy, out dy))
                {
                    ret = 1;
                }
                else
                {
                    ret = String.Compare(sx, sy);
                }

                if (ret != 0) break;
            }

            // ByCheck only has an effect when the order is Descending; in Ascending it is ignored.
            if (order == SortOrder.Descending)
                if (!ByCheck)
                    ret *= -1;
                else
                    return -StringLogicalComparer.Compare(x.Checked.ToString() + ":" + x.Text, y.Checked.ToString() + ":" + y.Text);
            return ret;
        }
    }
}
