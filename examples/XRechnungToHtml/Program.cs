using System;
using System.IO;
using cyravik.Tools.IKVMHelper;

namespace XRechnungToHtml
{
    // Prints the HTML view of an XRechnung invoice (CII or UBL); other XML is printed re-serialized.
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: XRechnungToHtml <invoice.xml>");
                return 2;
            }
            Console.WriteLine(IKVMHelper.Instance.executeSaxon(new FileInfo(args[0])));
            return 0;
        }
    }
}
