/*
 * Editor menu handlers that convert text between Latin script and Bulgarian, Ukrainian,
 * Belorussian, Greek and Serbian, and from Latin to Yiddish. They also delete records by range, by
 * invalid characters or by selection, show OCLC session details, and open a toolbar drop-down and
 * the About box. Every transliteration handler takes its source text from rtxt_Edit the same way:
 * the current selection, or else the whole line under the last right-click point or the caret. It
 * then either puts the result straight on the clipboard or opens frmTransliterate seeded with that
 * text, depending on the name of the menu item that raised the event. Short wrapper handlers pass
 * their own sender on to a full handler, so the name test sees the item that was actually clicked.
 * The two delete commands save the editor text to a temp file and let a meedit60 object rewrite
 * it, then either reload the editor through UpdateEditor or delete the temp files.
 */
namespace MarcEdit {
    using System;
    using System.Windows.Forms;
    using System.IO;

    
    public partial class meEditor : Form, Interfaces.IHost {

        /// <summary>
        /// Transliterates Bulgarian text to Latin. When the sender is the menu item named
        /// fromBulgarianToolStripMenuItem1, the result goes to the clipboard; any other sender
        /// opens frmTransliterate, so the same method serves two menu entries. An empty editor
        /// always opens an empty dialog, whatever the sender.
        /// </summary>
        private void fromBulgarianToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // Stays -1 when text is selected or the editor is empty; it reaches frmTransliterate
            // as gIndex, so -1 there means no single editor line was chosen.
            int int_Index = -1;

            string strOriginal = "";
            // TextLength of zero skips all text lookup, because Lines would be empty and any index
            // into it would fail.
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    // A stored right-click position takes precedence over the caret, so a
                    // context-menu command acts on the line that was clicked, not on the line
                    // where the caret happens to sit.
                    if (rightclickPoint.HasValue)
                    {
                        // GetCharIndexFromPosition gives the character nearest the point; the next
                        // line turns that character offset into a line number.
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        // Same newline count as above, but measured up to the caret
                        // (SelectionStart), which is the insertion point when nothing is selected.
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }

                    int i = int_Index;
                    // The whole logical line is used, not only the text up to the caret or click
                    // point.
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    // A selection may span several lines and is taken as-is. int_Index stays -1
                    // because the text does not map to one line.
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                // With nothing in the editor, the dialog opens with only the conversion type set,
                // so the user types source text there by hand.
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.bulgarian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // GetType() is compared exactly, so only a ToolStripMenuItem itself, not a subclass,
            // can take the clipboard path. The name decides between clipboard output and the
            // dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromBulgarianToolStripMenuItem1")
            {
                string tempResults = new meTransliterate.clsBulgarian().Bulgarian2Transliterated(strOriginal);
                // Trailing CR and LF characters are stripped so the clipboard does not get an
                // extra blank line. Input made only of line breaks becomes empty here.
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                // An empty result gets a message instead of a clipboard write; Clipboard.SetText
                // does not accept an empty string, so this test also keeps that call from
                // throwing.
                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                // Dialog path: gLine carries the original text, and gIndex carries the source line
                // or -1, as context for the editor reference in gEditor.
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.bulgarian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                // A newline is appended after the text, so the dialog's source box ends with a
                // line break.
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }

            return;
        }

        /// <summary>
        /// Reverse of the Bulgarian handler above: Latin text to Bulgarian, using the same text
        /// selection and the same empty-editor dialog. The clipboard path is taken only when the
        /// sender is named toBulgarianToolStripMenuItem1.
        /// </summary>
        private void toBulgarianToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;


            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }

                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2bulgarian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Any other sender opens frmTransliterate in latin2bulgarian mode with the chosen
            // text.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toBulgarianToolStripMenuItem1")
            {
                string tempResults = new meTransliterate.clsBulgarian().Transliterated2Bulgarian(strOriginal);
                // Same trailing CR/LF trim as the other handlers, so an all-line-break result ends
                // up empty and triggers the failure message.
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2bulgarian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Ukrainian to Latin. The wrapper fromUkrainianToolStripMenuItem_Click forwards its own
        /// sender here, so clicks on either item end up in this method and the name test below
        /// picks the route.
        /// </summary>
        private void fromUkrainianToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    { 
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }

                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.ukrainian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Here the clipboard route belongs to the item named without the "1" suffix, which is
            // the item whose handler is the wrapper, not this method's own item.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromUkrainianToolStripMenuItem")
            {
                // A new clsUkrainian is created on each click; no converter instance is kept
                // between calls.
                string tempResults = new meTransliterate.clsUkrainian().Ukrainian2Transliterated(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.ukrainian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }
        /// <summary>
        /// Latin to Ukrainian. It is built like the Ukrainian-to-Latin handler and is also reached
        /// through a wrapper that forwards the original sender.
        /// </summary>
        private void toUkrainianToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }

                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2ukrainian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Clipboard route only for the item named toUkrainianToolStripMenuItem; the "1" item
            // opens the dialog in latin2ukrainian mode.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toUkrainianToolStripMenuItem")
            {
                string tempResults = new meTransliterate.clsUkrainian().Transliterated2Ukrainian(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2ukrainian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Forwards the clicked item as sender, so the name test in the full handler sees this item
        /// and sends the result to the clipboard. The new EventArgs has no effect, because the
        /// target reads only sender.
        /// </summary>
        private void fromUkrainianToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            fromUkrainianToolStripMenuItem1_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Same forwarding as above for Latin to Ukrainian; the event args are not read by the
        /// target.
        /// </summary>
        private void toUkrainianToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            toUkrainianToolStripMenuItem1_Click(sender, new EventArgs());
        }

        private void toolStripMenuItem60_Click(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Belorussian to Latin, with the same source-text lookup: selection, else the line at the
        /// right-click point or caret, else an empty dialog when the editor has no text.
        /// </summary>
        private void fromBelorussianToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.belorussian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Clipboard route only for the item named fromBelorussianToolStripMenuItem1; every
            // other sender, including a non-menu control, gets the dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromBelorussianToolStripMenuItem1")
            {
                string tempResults = new meTransliterate.clsBelorussian().Belorussian2Transliterated(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.belorussian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Latin to Belorussian. It follows the same steps as the other handlers; the fields are
        /// referenced without "this.", which reads the same members.
        /// </summary>
        private void toBelorussianToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if ((rtxt_Edit.TextLength > 0))
            {
                if (rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = int_Index;
                    strOriginal = rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2belorussian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Clipboard route for the item named toBelorussianToolStripMenuItem; all other senders
            // open the dialog in latin2belorussian mode.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toBelorussianToolStripMenuItem")
            {
                string tempResults = new meTransliterate.clsBelorussian().Transliterated2Belorussian(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2belorussian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;

        }

        /// <summary>
        /// Greek to Latin. A wrapper, fromGreekToolStripMenuItem1_Click, forwards its sender here,
        /// so both Greek-to-Latin menu items end up in this body.
        /// </summary>
        private void fromGreekToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                   
                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.greek2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // The clipboard route goes to the "1" item, which is the item handled by the wrapper;
            // the item wired straight to this method gets the dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromGreekToolStripMenuItem1")
            {
                string tempResults = new meTransliterate.clsGreek().Greek2Transliterated(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.greek2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Latin to Greek. It shares the same selection and empty-editor steps and is also reached
        /// through the toGreekToolStripMenuItem1 wrapper.
        /// </summary>
        private void toGreekToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if ((rtxt_Edit.TextLength > 0))
            {
                if ((rtxt_Edit.SelectionLength == 0))
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = rtxt_Edit.Text.Substring(0, rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = int_Index;
                    strOriginal = rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2greek;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Clipboard route for toGreekToolStripMenuItem1, which is again the wrapper's item;
            // the directly wired item opens the dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toGreekToolStripMenuItem1")
            {
                string tempResults = new meTransliterate.clsGreek().Transliterated2Greek(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2greek;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Forwards the clicked item so the name test in fromGreekToolStripMenuItem_Click matches
        /// it and takes the clipboard route.
        /// </summary>
        private void fromGreekToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            fromGreekToolStripMenuItem_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Forwards the clicked item so toGreekToolStripMenuItem_Click sees its name and copies the
        /// Greek result to the clipboard.
        /// </summary>
        private void toGreekToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            toGreekToolStripMenuItem_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Serbian to Latin, reached directly and through the fromSerbianToolStripMenuItem_Click
        /// wrapper.
        /// </summary>
        private void fromSerbianToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.serbian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // The item named without "1" (the wrapper's item) gets the clipboard; the directly
            // wired item opens the serbian2latin dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "fromSerbianToolStripMenuItem")
            {
                string tempResults = new meTransliterate.clsSerbian().Serbian2Transliterated(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.serbian2latin;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Latin to Serbian, built like the Serbian-to-Latin handler and also reached through a
        /// forwarding wrapper.
        /// </summary>
        private void toSerbianToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2serbian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Clipboard route for toSerbianToolStripMenuItem only; other senders get the
            // latin2serbian dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toSerbianToolStripMenuItem")
            {
                string tempResults = new meTransliterate.clsSerbian().Transliterated2Serbian(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2serbian;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }
            return;
        }

        /// <summary>
        /// Passes the clicked item on unchanged so the full handler can tell it apart by name.
        /// </summary>
        private void fromSerbianToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            fromSerbianToolStripMenuItem1_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Passes the clicked item on unchanged; the target reads only sender.
        /// </summary>
        private void toSerbianToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            toSerbianToolStripMenuItem1_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Latin to Yiddish; no Yiddish-to-Latin handler is shown. It is reached directly and
        /// through toYiddishToolStripMenuItem_Click.
        /// </summary>
        private void toYiddishToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
        {
            int int_Index = -1;

            string strOriginal = "";
            if (this.rtxt_Edit.TextLength > 0)
            {
                if (this.rtxt_Edit.SelectionLength == 0)
                {
                    if (rightclickPoint.HasValue)
                    {
                        int_Index = this.rtxt_Edit.GetCharIndexFromPosition(rightclickPoint.Value);
                        int_Index = this.rtxt_Edit.Text.Substring(0, int_Index).Split('\n').Length - 1;
                    }
                    else
                    {
                        int_Index = this.rtxt_Edit.Text.Substring(0, this.rtxt_Edit.SelectionStart).Split('\n').Length - 1;
                    }
                    int i = int_Index;
                    strOriginal = this.rtxt_Edit.Lines[i];
                }
                else
                {
                    strOriginal = this.rtxt_Edit.SelectedText;
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2yiddish;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.Show();
                return;
            }

            // Clipboard route for the wrapper's item, toYiddishToolStripMenuItem; the directly
            // wired item opens the latin2yiddish dialog.
            if (sender.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem) && ((ToolStripMenuItem)sender).Name == "toYiddishToolStripMenuItem")
            {
                string tempResults = new meTransliterate.clsYiddish().Transliterated2Yiddish(strOriginal);
                tempResults = tempResults.TrimEnd("\n\r".ToCharArray());

                if (!string.IsNullOrEmpty(tempResults))
                {
                    System.Windows.Forms.Clipboard.SetText(tempResults);
                    cglobal.mglobal.RaiseMessage("Results have been copied to the clipboard");
                }
                else
                {
                    cglobal.mglobal.RaiseMessage("No transliteration could be generated");
                }
            }
            else
            {
                frmTransliterate objTransliterate = new frmTransliterate();
                objTransliterate.gTranType = frmTransliterate.Transliterate_Type.latin2yiddish;
                objTransliterate.gIndex = int_Index;
                objTransliterate.gEditor = this;
                objTransliterate.gLine = strOriginal;
                objTransliterate.txtSource.AppendText(strOriginal + System.Environment.NewLine);
                objTransliterate.Show();
            }

            return;
        }

        /// <summary>
        /// Forwards the clicked item so the name test above matches and the result goes to the
        /// clipboard.
        /// </summary>
        private void toYiddishToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            toYiddishToolStripMenuItem1_Click(sender, new EventArgs());
        }

        /// <summary>
        /// Deletes records chosen by number or range. The editor text is written to a temp file,
        /// meedit60 works on that file, and the editor is reloaded only when at least one record
        /// was removed.
        /// </summary>
        private void byRangeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            string Input_Value;
            string strCurrFile;

            // The prompt's default value is empty; an empty or cancelled entry leaves the method
            // before any file is written.
            InputBox.ShowInputBox("Which records would you like to delete? (example: 1,3-5)", "Delete Record(s)", out Input_Value,"");

            if (string.IsNullOrEmpty(Input_Value))
            {
                return;
            }

            // The current editor contents, including unsaved edits, go to a fresh temp file, so
            // deletion never touches Loaded_File directly.
            strCurrFile = cglobal.mglobal.GenerateTempFile("");
            SaveFile(strCurrFile);

            // The meedit60 object is created with the editor's current encoding, pEncoding, so the
            // temp file is read the way SaveFile wrote it.
            meedit60.meedit60 objDelete = cglobal.mglobal.CreateMEditObject(pEncoding);
            int count = 0;
            // The returned file holds the records kept; count receives the number deleted.
            string strReportFile = objDelete.DeleteRecords(ref strCurrFile, ref Input_Value, ref count);

            // strCurrFile was passed by ref and is tested after the call, so a path cleared or
            // replaced by DeleteRecords decides this branch. The editor is updated only for a
            // count above zero and a non-empty path.
            if (count > 0 && strCurrFile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, strCurrFile, strReportFile);

            }
            else if (strReportFile.Length > 0)
            {
                // Nothing was deleted but a report was produced, so both the temp copy and the
                // report are removed.
                System.IO.File.Delete(strCurrFile);
                System.IO.File.Delete(strReportFile);
            }
            else
            {
                // No deletions and no report: only the temp copy needs cleaning up.
                System.IO.File.Delete(strCurrFile);
            }
            cglobal.mglobal.RaiseMessage("Process has completed.");

        }

        /// <summary>
        /// Removes records that have invalid Unicode characters in the given field or field range.
        /// It follows the same temp-file, ref-argument and cleanup pattern as the range delete
        /// above.
        /// </summary>
        private void withInvalidCharactersToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            string Input_Value;
            string strCurrFile;
            string strOutputFile;

            // The entry is a field number such as 245 or a pattern such as 24x. An empty answer or
            // a cancel returns before any file is created.
            InputBox.ShowInputBox("MarcEdit can evaluate specific fields and remove records that contain invalid Unicode characters in that field." + "\r\n" + "Fields can be defined as a particular field, or a field range as in the following examples: Single: 245; Multiple: 24x (will process 240-249)" + "\r\n" + "Invalid records will be saved in a file with the same name as the source but with a _bad{date}.mrk extension.  Enter a field number...", "Delete Record(s)", out Input_Value, "");

            if (string.IsNullOrEmpty(Input_Value))
            {
                return;
            }

            // Editor text, including unsaved changes, is saved to a temp file, which is the file
            // actually filtered.
            strCurrFile = cglobal.mglobal.GenerateTempFile("");
            SaveFile(strCurrFile);

            //create _bad file pathing
            strOutputFile = "";
            // With no loaded file there is no base name, so strOutputFile stays empty and no _bad
            // path is supplied.
            if (!string.IsNullOrEmpty(Loaded_File))
            {
                // The loaded path is kept whole, so "recs.mrk" becomes "recs.mrk_bad" plus a
                // 14-digit timestamp plus ".mrk"; the original extension stays inside the new
                // name.
                strOutputFile = Loaded_File + "_bad" + System.DateTime.Now.ToString("yyyyMMddhhmmss") + ".mrk";
            }

            int i = 0;
            // i receives the number of records affected, and strCurrFile and strOutputFile may be
            // changed through their ref parameters.
            string tempResult = cglobal.mglobal.CreateMEditObject(pEncoding).DeleteRecordsWithInvalidCharacters(ref strCurrFile, ref strOutputFile, ref Input_Value, ref i);

            // Same rule as the range delete: reload only when something changed and a result path
            // remains.
            if (i > 0 && strCurrFile.Length > 0)
            {
                cglobal.mglobal.UpdateEditor(this, strCurrFile, tempResult);

            }
            else if (tempResult.Length > 0)
            {
                // No changes, but a result file exists: both temp files are deleted so they do not
                // pile up.
                System.IO.File.Delete(strCurrFile);
                System.IO.File.Delete(tempResult);
            }
            else
            {
                System.IO.File.Delete(strCurrFile);
            }
            // The message reports i, so a run that removed nothing reads "0 changes".
            cglobal.mglobal.RaiseMessage("Process has completed with " + i.ToString() + " changes.");
        }

        #region Menu Handlers
        /// <summary>
        /// Opens the record selection dialog in delete mode, bound to this editor and fixed to the
        /// loaded file.
        /// </summary>
        private void mnuEditDeleteRecordsSelected_Click(System.Object sender, System.EventArgs e)
        {
            frmSelectMARCRecords frm = new frmSelectMARCRecords();
            frm.bool_Delete = true;
            frm.bool_Editor = true;
            frm.objEditor = this;
            // The title comes from the dictionary under frmMain/title; the given text is what
            // LoadDictionary is passed as the fallback.
            frm.Text = cglobal.cxmlini.LoadDictionary(cglobal.objDoc, "frmMain", "title", "MarcEdit: Delete Selected MARC Records");

            // When IsChanged(this) returns false the method ends here, so the dialog configured
            // above is never shown.
            if (!IsChanged(this))
            {
                return;
            }

            // select_source_file is set before the dialog opens, so it already holds the loaded
            // file while the dialog runs.
            select_source_file = Loaded_File;

            // The source box is filled and locked, and Generate is disabled, so the dialog works
            // only on the editor's loaded file.
            frm.txtSource.Text = Loaded_File;
            frm.txtSource.Enabled = false;
            frm.cmd_Generate.Enabled = false;
            // Modal with this editor as owner; the method waits until the dialog closes.
            frm.ShowDialog(this);
        }
        #endregion

        /// <summary>
        /// Queries OCLC session information for the current profile and shows the returned
        /// key/value pairs, or the last error and debug details, in a results window.
        /// </summary>
        private void mnuOCLCSessionData_Click(object sender, EventArgs e)
        {
            // The empty argument is passed straight to LoadOCLCCurrentProfile; the profile's
            // metadata and secret keys feed the authentication object.
            mglobal.oclc_profile profile = cglobal.mglobal.LoadOCLCCurrentProfile("");
            // The third and fourth constructor arguments are passed as empty strings.
            oclc_api.oclc_api_authentication api_auth = new oclc_api.oclc_api_authentication(profile.metadata_key, profile.secret_key, "", "");
            // Proxy, institution symbol and affiliate symbol are all set before
            // Session_Information is called, so the request uses them.
            api_auth.SetProxy = cglobal.PublicProxy;
            api_auth.InstSymbol = profile.inst_code;
            api_auth.AttributeSymbol = profile.affiliate_code;
            // A null table means the request failed; otherwise each entry is printed.
            System.Collections.Hashtable ht_result = api_auth.Session_Information();
            string tempResult = "Session Information: \nProfile: " + profile.current_profile + "\n";

            // On failure LastError and Debug_Info from the same api_auth object are shown, so they
            // describe this request.
            if (ht_result == null)
            {
                tempResult += "Session Information couldn't be generated." +
                            "\n*******************************" +
                            "\nLast Error: " + api_auth.LastError +
                            "\nDebug Info: " + api_auth.Debug_Info;
            }
            else
            {
                // Hashtable keys come out in no sorted or insertion order, so the listing order
                // may differ from run to run.
                foreach (object key in ht_result.Keys)
                {
                    tempResult += "****************************************" +
                                "\nKey: " + key.ToString() + "\nValue: " + ht_result[key].ToString() +
                                "\n***********************************************\n";

                }
            }

            // The results window is modeless; the handler returns right after showing it.
            frmResults objResults = new frmResults();
            objResults.LoadString(tempResult);
            objResults.Show();
        }

        /// <summary>
        /// Clicking the main part of the split button opens the same drop-down as its arrow, so
        /// both parts behave alike.
        /// </summary>
        private void tbTaskListToolbar_ButtonClick(object sender, EventArgs e)
        {
            tbTaskListToolbar.ShowDropDown();
        }

        private void aboutMarcEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            // The About panel is raised above the form's other panels before the modal dialog
            // opens, so it is what the user sees first.
            frm.PAboutMarcEdit.BringToFront();
            frm.ShowDialog();
        }
    }
}
