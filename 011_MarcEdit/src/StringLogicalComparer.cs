using System;
using System.Collections;
using System.Windows.Forms;

namespace MarcEdit
{
    /// <summary>
    /// Natural ("logical") string order: runs of digits compare by their numeric value, the rest
    /// compares case-insensitively, so "file2" sorts before "file10".
    /// </summary>
    public static class StringLogicalComparer
    {
        public static int Compare(string x, string y)
        {
            x = x ?? ""; y = y ?? "";
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
                    int r = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
                    if (r != 0) return r;
                }
                else
                {
                    int r = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (r != 0) return r;
                    i++; j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }

    /// <summary>Sorts tree nodes (or any objects) by their text in natural order.</summary>
    public class AlphanumComparator : IComparer
    {
        public int Compare(object x, object y)
        {
            string a = x is TreeNode tx ? tx.Text : x?.ToString();
            string b = y is TreeNode ty ? ty.Text : y?.ToString();
            return StringLogicalComparer.Compare(a, b);
        }
    }
}
