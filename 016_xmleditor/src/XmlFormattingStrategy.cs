using ICSharpCode.TextEditor.Document;

namespace xmleditor
{
    /// <summary>Formatting strategy the editor is given for XML documents.</summary>
    internal class XmlFormattingStrategy : DefaultFormattingStrategy
    {
    }
}
