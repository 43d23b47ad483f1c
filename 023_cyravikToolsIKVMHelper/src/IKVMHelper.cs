/*
 * Renders an invoice XML file as HTML using Saxon XSLT 3.0 in two passes. The root element's
 * namespace picks a first stylesheet for CII or UBL input, that pass's output is written to a
 * temporary file, and a second stylesheet turns that file into HTML. Stylesheets are found under
 * the executing assembly's directory. One shared instance is handed out through a locked, lazily
 * created getter.
 */
using net.sf.saxon.s9api;
using net.liberty_development.SaxonHE12s9apiExtensions;
using System;
using System.IO;
using System.Text;
using System.Xml.Linq;

namespace cyravik.Tools.IKVMHelper
{
    public sealed class IKVMHelper
    {
        /// <summary>
        /// Private so that instances come only from Instance.
        /// </summary>
        private IKVMHelper() { }

        private static IKVMHelper _instance = null;
        private static readonly object _lock = new object();
        /// <summary>
        /// Matched by exact, case-sensitive string equality against the root element's namespace.
        /// </summary>
        private static string ciiFormat = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        private static string ublFormat = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";

        public static IKVMHelper Instance
        {
            get
            {
                // The lock makes concurrent first calls create just one instance.
                lock (_lock)
                {
                    // If has not been instantiated yet, instantiate now
                    if (_instance == null)
                    {
                        _instance = new IKVMHelper();
                    }
                    // If has been instantiated, return the existing instance
                    return _instance;
                }
            }
        }

        public string executeSaxon(FileInfo invoiceFile)
        {
            bool isLicensed = false;
            // A new Saxon processor is built on every call, with the unlicensed feature set.
            Processor processor = new Processor(isLicensed);

            if (!invoiceFile.Exists)
            {
                throw new ApplicationException($"File {invoiceFile} does not exist.");
            }

            // The file is parsed here only to read the root namespace; malformed XML throws at
            // this point, and Saxon parses the file again below.
            var invoiceElement = XElement.Load(invoiceFile.FullName);
            var rootNSName = invoiceElement.Name.NamespaceName;

            var ublFound = rootNSName.Equals(ublFormat);
            var ciiFound = rootNSName.Equals(ciiFormat);
            if (ublFound || ciiFound){
                // Stylesheet paths are resolved against the folder holding this assembly, not the
                // working directory.
                string solutionPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string xsltPath = "";
                if (ciiFound) { 
                    xsltPath = "XRechnung_KoSIT_Standard\\xsl\\cii-xr.xsl";    
                }else{

                    xsltPath = "XRechnung_KoSIT_Standard\\xsl\\ubl-invoice-xr.xsl";    
                }
                FileInfo xsltFile = new FileInfo(Path.Combine(solutionPath, xsltPath));
                var xsltCompiler = processor.newXsltCompiler();
                var xslt30Transformer = xsltCompiler.Compile(xsltFile).load30();               
                var docBuilder = processor.newDocumentBuilder();
                var xdmNode = docBuilder.Build(invoiceFile);
                // Setting the global context item lets global variables in the stylesheet see the
                // invoice, while applyTemplates starts from the same node.
                xslt30Transformer.setGlobalContextItem(xdmNode);
                var htmlText = new StringBuilder();
                using (TextWriter writer = new StringWriter(htmlText))
                {
                    var serializer = processor.NewSerializer(writer);
                    xslt30Transformer.applyTemplates(xdmNode, serializer);
                }
                // The using block has disposed the writer by here, so the builder holds the full
                // first-pass output.
                string strFirstTransformed = htmlText.ToString();
                // GetTempFileName creates an empty file, which the second pass then reads back as
                // its input document.
                var tempFilePath = Path.GetTempFileName();
                var tempFile = new FileInfo(tempFilePath);
                try
                {
                    File.WriteAllText(tempFilePath, strFirstTransformed);
                    FileInfo xsltFile2 = new FileInfo(Path.Combine(solutionPath, "XRechnung_KoSIT_Standard\\xsl\\xrechnung-html.xsl"));
                    // The same compiler is reused for the second stylesheet.
                    xslt30Transformer = xsltCompiler.Compile(xsltFile2).load30();
                    xdmNode = docBuilder.Build(tempFile);
                    xslt30Transformer.setGlobalContextItem(xdmNode);
                    var htmlText2 = new StringBuilder();
                    using (TextWriter writer = new StringWriter(htmlText2))
                    {
                        var serializer = processor.NewSerializer(writer);
                        xslt30Transformer.applyTemplates(xdmNode, serializer);
                    }
                    return htmlText2.ToString();
                }
                finally
                {
                    // Runs whether the second pass returns or throws, so the temporary file does
                    // not outlive the call.
                    tempFile.Delete();
                }

            }else{
                // Unrecognised namespaces skip both transforms and return the XML re-serialised by
                // LINQ to XML.
                return invoiceElement.ToString();
            }
           

        }

    }
}
