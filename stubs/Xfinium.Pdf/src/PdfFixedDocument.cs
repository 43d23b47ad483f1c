// Stands in for Xfinium.Pdf's PdfFixedDocument, PdfPage and file attachments (the members 006 and 021 call).
// Pages, text, annotations and form fields are read with PdfPig; attachments are added and the document saved with PDFsharp.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UglyToad.PdfPig;
using UglyToad.PdfPig.AcroForms;
using UglyToad.PdfPig.Content;
using Xfinium.Pdf.Annotations;
using Xfinium.Pdf.Forms;

namespace Xfinium.Pdf
{
    public class PdfFixedDocument
    {
        internal readonly byte[] Data;
        internal readonly PdfDocument Document;

        public PdfFixedDocument(Stream stream)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            Data = ms.ToArray();
            Document = PdfDocument.Open(Data);
            Document.TryGetForm(out AcroForm form);

            var pages = new List<PdfPage>();
            foreach (Page page in Document.GetPages())
                pages.Add(new PdfPage(this, page, form));
            Pages = new PdfPageCollection(pages);

            var attachments = new List<PdfDocumentFileAttachment>();
            if (Document.Advanced.TryGetEmbeddedFiles(out IReadOnlyList<EmbeddedFile> files))
                foreach (EmbeddedFile file in files)
                    attachments.Add(new PdfDocumentFileAttachment { FileName = file.Name, Payload = file.Bytes.ToArray(), Existing = true });
            FileAttachments = new PdfDocumentFileAttachmentCollection(attachments);
        }

        public PdfPageCollection Pages { get; }

        public PdfDocumentFileAttachmentCollection FileAttachments { get; }

        /// <summary>Writes the whole document, with the attachments added since loading, over the stream's content.</summary>
        public void Save(Stream stream)
        {
            byte[] result;
            using (var doc = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(Data), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Modify))
            {
                foreach (PdfDocumentFileAttachment attachment in FileAttachments)
                    if (!attachment.Existing)
                        attachment.AddTo(doc);
                var output = new MemoryStream();
                doc.Save(output, false);
                result = output.ToArray();
            }
            if (stream.CanSeek)
            {
                stream.Position = 0;
                stream.SetLength(0);
            }
            stream.Write(result, 0, result.Length);
            stream.Flush();
        }
    }

    public class PdfPageCollection
    {
        private readonly List<PdfPage> _pages;

        internal PdfPageCollection(List<PdfPage> pages)
        {
            _pages = pages;
        }

        public int Count => _pages.Count;

        public PdfPage this[int index] => _pages[index];
    }

    public class PdfPage
    {
        internal readonly PdfFixedDocument Owner;
        internal readonly Page Page;

        internal PdfPage(PdfFixedDocument owner, Page page, AcroForm form)
        {
            Owner = owner;
            Page = page;
            var annotations = new List<PdfAnnotation>();
            foreach (var annotation in page.GetAnnotations())
                annotations.Add(new PdfAnnotation(annotation.Content));
            Annotations = new PdfAnnotationCollection(annotations);
            var fields = new List<PdfField>();
            if (form != null)
                foreach (var field in form.GetFieldsForPage(page.Number))
                    fields.Add(PdfField.From(field));
            Fields = new PdfFieldCollection(fields);
        }

        public PdfAnnotationCollection Annotations { get; }

        public PdfFieldCollection Fields { get; }
    }

    public class PdfDocumentFileAttachmentCollection : IEnumerable<PdfDocumentFileAttachment>
    {
        private readonly List<PdfDocumentFileAttachment> _items;

        internal PdfDocumentFileAttachmentCollection(List<PdfDocumentFileAttachment> items)
        {
            _items = items;
        }

        public void Add(PdfDocumentFileAttachment attachment) => _items.Add(attachment);

        public IEnumerator<PdfDocumentFileAttachment> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
