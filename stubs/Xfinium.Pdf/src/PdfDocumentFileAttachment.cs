// Stands in for Xfinium.Pdf's PdfDocumentFileAttachment and PdfFileAttachmentRelationship (the members 021 calls).
// The file is embedded with PDFsharp when the document is saved.
using System.IO;
using PdfSharp.Pdf;

namespace Xfinium.Pdf
{
    public enum PdfFileAttachmentRelationship
    {
        Alternative
    }

    public class PdfDocumentFileAttachment
    {
        internal bool Existing;

        public byte[] Payload { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string MimeType { get; set; }
        public PdfFileAttachmentRelationship RelationshipToOwner { get; set; }

        /// <summary>Embeds the file and gives its file specification the description, relationship and MIME type; lists it in the catalog's /AF.</summary>
        internal void AddTo(PdfSharp.Pdf.PdfDocument doc)
        {
            doc.AddEmbeddedFile(FileName, new MemoryStream(Payload));
            PdfArray names = doc.Internals.Catalog.Elements.GetDictionary("/Names").Elements.GetDictionary("/EmbeddedFiles").Elements.GetArray("/Names");
            PdfDictionary spec = null;
            for (int i = 0; i + 1 < names.Elements.Count; i += 2)
                if (names.Elements.GetString(i) == FileName)
                    spec = (PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)names.Elements[i + 1]).Value;
            if (Description != null)
                spec.Elements["/Desc"] = new PdfString(Description);
            spec.Elements["/UF"] = new PdfString(FileName);
            spec.Elements["/AFRelationship"] = new PdfName("/" + RelationshipToOwner);
            if (MimeType != null)
            {
                var file = (PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)spec.Elements.GetDictionary("/EF").Elements["/F"]).Value;
                file.Elements["/Subtype"] = new PdfName("/" + MimeType);
            }
            PdfArray af = doc.Internals.Catalog.Elements.GetArray("/AF");
            if (af == null)
            {
                af = new PdfArray(doc);
                doc.Internals.Catalog.Elements["/AF"] = af;
            }
            af.Elements.Add(spec.Reference);
        }
    }
}
