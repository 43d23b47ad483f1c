// Stands in for Xfinium.Pdf.Annotations (annotation contents, as 006 reads them); filled from PdfPig's page annotations.
using System.Collections;
using System.Collections.Generic;

namespace Xfinium.Pdf.Annotations
{
    public class PdfAnnotation
    {
        internal PdfAnnotation(string contents)
        {
            Contents = contents;
        }

        public string Contents { get; }
    }

    public class PdfAnnotationCollection : IEnumerable<PdfAnnotation>
    {
        private readonly List<PdfAnnotation> _items;

        internal PdfAnnotationCollection(List<PdfAnnotation> items)
        {
            _items = items;
        }

        public IEnumerator<PdfAnnotation> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
