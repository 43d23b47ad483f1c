// Stands in for Xfinium.Pdf.Forms (the form fields of a page and their values, as 006 reads them); filled from PdfPig's AcroForm.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UglyToad.PdfPig.AcroForms.Fields;

namespace Xfinium.Pdf.Forms
{
    public class PdfField
    {
        /// <summary>The field's value: the text of a text box, the selected option of a list or combo box (a string[] when several are selected).</summary>
        public object Value { get; internal set; }

        internal static PdfField From(AcroFieldBase field)
        {
            switch (field)
            {
                case AcroTextField text:
                    return new PdfTextBoxField { Value = text.Value };
                case AcroListBoxField list:
                    return new PdfListBoxField { Value = Selected(list.SelectedOptions) };
                case AcroComboBoxField combo:
                    return new PdfComboBoxField { Value = Selected(combo.SelectedOptions) };
                default:
                    return new PdfField();
            }
        }

        private static object Selected(IReadOnlyList<string> options)
        {
            if (options == null || options.Count == 0)
                return null;
            return options.Count == 1 ? (object)options[0] : options.ToArray();
        }
    }

    public class PdfTextBoxField : PdfField
    {
        public string Text => Value as string;
    }

    public class PdfListBoxField : PdfField
    {
    }

    public class PdfComboBoxField : PdfField
    {
    }

    public class PdfFieldCollection : IEnumerable<PdfField>
    {
        private readonly List<PdfField> _items;

        internal PdfFieldCollection(List<PdfField> items)
        {
            _items = items;
        }

        public IEnumerator<PdfField> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
