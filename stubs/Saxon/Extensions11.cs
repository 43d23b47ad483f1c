// Stand-in for the extension methods of SaxonHE11s9apiExtensions (file overloads of the s9api calls).
using System.IO;
using net.sf.saxon.s9api;

namespace net.liberty_development.SaxonHE11s9apiExtensions
{
    public static class SaxonExtensions
    {
        public static XsltExecutable Compile(this XsltCompiler compiler, FileInfo stylesheet)
        {
            return SaxonHE12s9apiExtensions.SaxonExtensions.Compile(compiler, stylesheet);
        }

        public static Serializer NewSerializer(this Processor processor, FileInfo output)
        {
            return new Serializer(output.FullName);
        }
    }
}
