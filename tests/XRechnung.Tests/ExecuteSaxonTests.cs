using System;
using System.IO;
using System.Xml.Linq;
using cyravik.Tools.IKVMHelper;
using Xunit;

namespace XRechnung.Tests
{
    public class ExecuteSaxonTests
    {
        private const string Cii = @"<rsm:CrossIndustryInvoice xmlns:rsm='urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100'
    xmlns:ram='urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100'
    xmlns:udt='urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100'>
  <rsm:ExchangedDocument><ram:ID>CII-4711</ram:ID>
    <ram:IssueDateTime><udt:DateTimeString format='102'>20261201</udt:DateTimeString></ram:IssueDateTime></rsm:ExchangedDocument>
  <rsm:SupplyChainTradeTransaction>
    <ram:ApplicableHeaderTradeSettlement><ram:InvoiceCurrencyCode>EUR</ram:InvoiceCurrencyCode>
      <ram:SpecifiedTradeSettlementHeaderMonetarySummation><ram:GrandTotalAmount>119.00</ram:GrandTotalAmount>
      </ram:SpecifiedTradeSettlementHeaderMonetarySummation></ram:ApplicableHeaderTradeSettlement>
  </rsm:SupplyChainTradeTransaction>
</rsm:CrossIndustryInvoice>";

        private const string Ubl = @"<Invoice xmlns='urn:oasis:names:specification:ubl:schema:xsd:Invoice-2'
    xmlns:cac='urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2'
    xmlns:cbc='urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2'>
  <cbc:ID>UBL-0815</cbc:ID><cbc:IssueDate>2026-12-02</cbc:IssueDate><cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>
  <cac:LegalMonetaryTotal><cbc:TaxInclusiveAmount currencyID='EUR'>59.50</cbc:TaxInclusiveAmount></cac:LegalMonetaryTotal>
</Invoice>";

        /// <summary>
        /// executeSaxon takes a FileInfo, so the XML goes to a temp file first. The finally block
        /// deletes that file even when the transform throws.
        /// </summary>
        private static string Run(string xml)
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, xml);
                return IKVMHelper.Instance.executeSaxon(new FileInfo(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// A CII and a UBL invoice must both render as HTML showing "Rechnung " plus the invoice
        /// ID, and the grand total followed by its currency.
        /// </summary>
        [Theory]
        [InlineData(Cii, "CII-4711", "119.00 EUR")]
        [InlineData(Ubl, "UBL-0815", "59.50 EUR")]
        public void Invoice_becomes_html_with_number_and_total(string xml, string number, string total)
        {
            var html = Run(xml);

            Assert.Contains("<html", html);
            Assert.Contains("Rechnung " + number, html);
            Assert.Contains(total, html);
        }

        [Fact]
        public void Other_xml_comes_back_reserialized()
        {
            var xml = "<?xml version=\"1.0\"?>\n<order   id=\"7\"><item>a</item></order>";

            // Non-invoice XML is expected back as XElement.ToString() gives it: the XML
            // declaration is gone and the extra spaces inside the start tag are collapsed.
            Assert.Equal(XElement.Parse(xml).ToString(), Run(xml));
        }

        [Fact]
        public void Missing_file_throws()
        {
            // The path does not exist, and the helper must report this as ApplicationException.
            Assert.Throws<ApplicationException>(() => IKVMHelper.Instance.executeSaxon(new FileInfo("/nonexistent/invoice.xml")));
        }
    }
}
