using ICSharpCode.TextEditor.Document;

namespace xmleditor
{
    /// <summary>A span of a document: start offset and length.</summary>
    internal class TextRange
    {
        public TextRange(IDocument document, int offset, int length)
        {
            Document = document;
            Offset = offset;
            Length = length;
        }

        public IDocument Document { get; }
        public int Offset { get; }
        public int Length { get; }
    }
}
