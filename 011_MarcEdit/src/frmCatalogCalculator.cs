/*
 * Turns a typed name into a short letter-and-digit code and copies it to the clipboard. Pressing
 * Enter in the find box or clicking the Find link runs the box text through cutter and shows the
 * result. A non-empty result is selected and copied; an empty one sends focus back to the input.
 * Escape and the Close button both close the form, and the other link opens a web page.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections.Concurrent;

namespace MarcEdit
{
    public partial class frmCatalogCalculator : System.Windows.Forms.Form
    {
        public frmCatalogCalculator()
        {
            InitializeComponent();
            LoadForm();

        }

        internal void LoadForm()
        {
        } // LoadForm()

        private void cmdClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmCatalogCalculator_Load(object sender, EventArgs e)
        {
            cglobal.mglobal.SizeLabels(this, false);
        }

        private void lnkCatalog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            mglobal.OpenURL("https://catalogcalculator.example/");
        } // lnkCatalog_LinkClicked()


        /// <summary>
        /// Builds the code from three lookups. The first letter picks a row of Tables through
        /// dispatch, the second letter picks one character from that row, and every later letter
        /// maps through Table3. A letter's position in userchars indexes all of these strings in
        /// parallel.
        /// </summary>
        private string cutter(string userinput)
        {
            // Keeps only letters after upper-casing, so "o'Brien 2" becomes "OBRIEN"; digits and
            // spaces never reach the lookups.
            userinput = System.Text.RegularExpressions.Regex.Replace(userinput.ToUpper(), "[^A-Z]", "");
            int order = 0;
            string[] Tables = new string[6];
            string Table3;
            int Table = 0;
            // Fewer than two letters gives an empty result, which both callers treat as no answer.
            if (userinput.Length < 2) { return ""; }
            string result = userinput.Substring(0, 1);
            string secondchar = userinput.Substring(1, 1);
            int length = userinput.Length;
            string tmp = result;
            string userchars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ01234567890";
            string dispatch = "1444144414444414342414444455555555555";
            string numbers = "23456789Q";
            Tables[1] = "22233333333445566788999999XXXXXXXXXX";
            Tables[2] = "22334445555566666667899999XXXXXXXXXX";
            Tables[3] = "QQQQQQQQQQQQQQQQQQQQUUUUUUXXXXXXXXXX";
            Tables[4] = "33334444555555666777888899XXXXXXXXXX";
            Tables[5] = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            Table3 = "33334444555566677778889999";
            // The first letter's position in userchars selects a dispatch digit, which names the
            // row of Tables used for the second letter.
            for (int i = 0; i < 36; i++)
            {
                if (userchars.Substring(i, 1) == userinput.Substring(0, 1))
                    Table = Convert.ToInt32(dispatch.Substring(i, 1));

            }
            string firstchareval = "";
            for (int i = 0; i < 36; i++)
            {
                if (userchars.Substring(i, 1) == userinput.Substring(1, 1))
                {
                    firstchareval = Tables[Table].Substring(i, 1);
                    // The row character is appended only when it occurs in numbers, so an X entry
                    // adds nothing for the second letter.
                    for (int j = 0; j < 9; j++)
                    {
                        if (firstchareval == numbers.Substring(j, 1))
                        {
                            result += firstchareval;
                        }
                    }
                }
            }
            // A leading SCH replaces everything built so far with S3. Through order, it also makes
            // the loop below start at the fourth letter instead of the third.
            if ((userinput.Length >= 3) && userinput.Substring(0, 3).ToUpper() == "SCH") result = "S3";
            order = 2;
            if ((userinput.Length >= 3) && userinput.Substring(0, 3) == "SCH") order++;

            // Each remaining letter appends exactly one Table3 character, so the result grows by
            // one per letter.
            for (int i = order; i < length; i++)
            {
                for (int j = 0; j < 36; j++)
                {
                    if (userchars.Substring(j, 1) == userinput.Substring(i, 1))
                    {
                        firstchareval = Table3.Substring(j, 1);
                        result += firstchareval;
                    }
                }
            }
            if (Table == 5) result = "Use A12 - A19 for numerals";
            // A U in second place becomes a leading Q followed by everything after the U, which
            // drops the first letter. That Q sits at index 0, where the check below does not look.
            if ((userinput.Length > 2) && result.Length > 2 && result.Substring(1, 1) == "U") result = "Q" + result.Substring(2);
            // Any Q after the first character swaps the whole result for a guidance message.
            for (int i = 1; i < result.Length; i++) { if (result.Substring(i, 1) == "Q") result = "Use 2 - 29 for Qa - Qt"; }
            return result;
        } // cutter

        private void txt_Find_TextChanged(object sender, EventArgs e)
        {

        }

        private void txt_Find_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Runs the same flow as lnkFind_LinkClicked, triggered by Enter.
                txt_Results.Text = cutter(txt_Find.Text);
                if (txt_Results.Text.Length > 0)
                {
                    txt_Results.SelectAll();
                    txt_Results.Focus();
                    try
                    {
                        // Passing true keeps the text on the clipboard after the form closes. The
                        // empty catch drops any clipboard error so the shown result stays in
                        // place.
                        Clipboard.SetDataObject(txt_Results.Text, true);
                    }
                    catch { }

                }
                else
                {
                    txt_Find.SelectAll();
                    txt_Find.Focus();
                }
            }
        }

        private void lnkFind_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txt_Results.Text = cutter(txt_Find.Text);
            if (txt_Results.Text.Length > 0)
            {
                txt_Results.SelectAll();
                txt_Results.Focus();
                try
                {
                    Clipboard.SetDataObject(txt_Results.Text, true);
                }
                catch { }

            }
            else
            {
                txt_Find.SelectAll();
                txt_Find.Focus();
            }
        }

        private void frmCatalogCalculator_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so Escape closes it even while a text box has focus.
            if (e.KeyCode == Keys.Escape) { this.Close(); }
        }
    }
}
