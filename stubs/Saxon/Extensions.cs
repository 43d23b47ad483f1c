// Stand-in for the extension methods of SaxonHE12s9apiExtensions (file and writer overloads of the s9api calls).
using System.IO;
using net.sf.saxon.s9api;

namespace net.liberty_development.SaxonHE12s9apiExtensions
{
    public static class SaxonExtensions
    {
        public static XsltExecutable Compile(this XsltCompiler compiler, FileInfo stylesheet)
        {
            return new XsltExecutable(stylesheet.FullName);
        }

        public static XdmNode Build(this DocumentBuilder builder, FileInfo document)
        {
            return new XdmNode(document.FullName);
        }

        public static Serializer NewSerializer(this Processor processor, TextWriter writer)
        {
            return new Serializer(writer);
        }
    }
}
