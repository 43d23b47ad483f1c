// Stand-in for net.sf.saxon.Query of Saxon-HE .NET: the command-line XQuery processor, run as the jar's
// net.sf.saxon.Query by the machine's java.
using System.Linq;
using net.sf.saxon.s9api;

namespace net.sf.saxon
{
    public static class Query
    {
        /// <summary>Runs the query with the command-line arguments; empty ones are left off the command line.
        /// Throws with Saxon's messages when it fails.</summary>
        public static void main(string[] args)
        {
            SaxonJava.Run("net.sf.saxon.Query", args.Where(a => !string.IsNullOrEmpty(a)));
        }
    }
}
