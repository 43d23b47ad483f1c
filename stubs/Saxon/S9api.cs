// Stand-in for the s9api classes of Saxon-HE .NET (SaxonHE12s9api, and the SaxonHE11s9api calls): only the members callers use. Compiling
// keeps the stylesheet's file and building keeps the document's file; applyTemplates and Transform run Saxon-HE for Java
// (SaxonJava.Transform) with the global context item or the given file as source.
using System.IO;

namespace net.sf.saxon.s9api
{
    public class Processor
    {
        public Processor(bool licensedEdition) { }

        public XsltCompiler newXsltCompiler() { return new XsltCompiler(); }

        public DocumentBuilder newDocumentBuilder() { return new DocumentBuilder(); }
    }

    public class XsltCompiler { }

    public class DocumentBuilder { }

    public class XsltExecutable
    {
        internal readonly string StylesheetPath;

        internal XsltExecutable(string stylesheetPath) { StylesheetPath = stylesheetPath; }

        public Xslt30Transformer load30() { return new Xslt30Transformer(this); }
    }

    public class XdmValue { }

    public class XdmNode : XdmValue
    {
        internal readonly string DocumentPath;

        internal XdmNode(string documentPath) { DocumentPath = documentPath; }
    }

    public interface Destination { }

    public class Serializer : Destination
    {
        internal readonly TextWriter Writer;
        internal readonly string OutputPath;

        internal Serializer(TextWriter writer) { Writer = writer; }

        internal Serializer(string outputPath) { OutputPath = outputPath; }

        public void close() { Writer?.Flush(); }
    }

    public class Xslt30Transformer
    {
        private readonly XsltExecutable _executable;
        private XdmNode _globalContextItem;

        internal Xslt30Transformer(XsltExecutable executable) { _executable = executable; }

        public void setGlobalContextItem(XdmNode item) { _globalContextItem = item; }

        public void applyTemplates(XdmValue selection, Destination destination)
        {
            var source = (XdmNode)(selection ?? _globalContextItem);
            SaxonJava.Transform(_executable.StylesheetPath, source.DocumentPath, (Serializer)destination);
        }

        public void Transform(FileInfo source, Serializer destination)
        {
            SaxonJava.Transform(_executable.StylesheetPath, source.FullName, destination);
        }
    }
}
