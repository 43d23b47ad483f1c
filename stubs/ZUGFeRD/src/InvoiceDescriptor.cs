// Stands in for the ZUGFeRD invoice library's InvoiceDescriptor, TradeLineItem, Tax and BankAccount (the members 021 calls).
// Reads and writes ZUGFeRD 1.0 cross-industry-invoice XML (rsm:CrossIndustryDocument) in the Basic and Extended profiles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    public class TradeLineItem
    {
        public QuantityCodes UnitCode { get; set; }

        internal string LineID;
        internal string Name;
        internal decimal BilledQuantity;
        internal decimal? NetUnitPrice;
        internal decimal? LineTotalAmount;
    }

    public class Tax
    {
        public decimal Percent { get; set; }
        public decimal BasisAmount { get; set; }
        public TaxTypes TypeCode { get; set; }
        public TaxCategoryCodes CategoryCode { get; set; }

        internal decimal TaxAmount => Math.Round(BasisAmount * Percent / 100m, 2, MidpointRounding.AwayFromZero);
    }

    public class BankAccount
    {
        public string IBAN { get; set; }
        public string BIC { get; set; }
    }

    internal class Party
    {
        internal string Name, Postcode, City, Street;
        internal CountryCodes Country;
        internal readonly List<KeyValuePair<TaxRegistrationSchemeID, string>> TaxRegistrations = new List<KeyValuePair<TaxRegistrationSchemeID, string>>();
    }

    public class InvoiceDescriptor
    {
        private const string Rsm = "urn:ferd:CrossIndustryDocument:invoice:1p0";
        private const string Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12";
        private const string Udt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15";

        private Party _seller;
        private Party _buyer;
        private CurrencyCodes _currency;

        public string InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public string OrderNo { get; set; }
        public InvoiceType Type { get; set; }
        public decimal GrandTotalAmount { get; set; }
        public decimal LineTotalAmount { get; set; }
        public List<TradeLineItem> TradeLineItems { get; } = new List<TradeLineItem>();
        public List<Tax> Taxes { get; } = new List<Tax>();
        public List<BankAccount> CreditorBankAccounts { get; } = new List<BankAccount>();

        public static InvoiceDescriptor CreateInvoice(string invoiceNo, DateTime invoiceDate, CurrencyCodes currency)
        {
            return new InvoiceDescriptor { InvoiceNo = invoiceNo, InvoiceDate = invoiceDate, _currency = currency, Type = InvoiceType.Invoice };
        }

        public void SetBuyer(string name, string postcode, string city, string street, CountryCodes country)
        {
            _buyer = new Party { Name = name, Postcode = postcode, City = city, Street = street, Country = country };
        }

        public void SetSeller(string name, string postcode, string city, string street, CountryCodes country)
        {
            _seller = new Party { Name = name, Postcode = postcode, City = city, Street = street, Country = country };
        }

        public void AddSellerTaxRegistration(string no, TaxRegistrationSchemeID schemeId)
        {
            if (_seller == null)
                _seller = new Party();
            _seller.TaxRegistrations.Add(new KeyValuePair<TaxRegistrationSchemeID, string>(schemeId, no));
        }

        /// <summary>Reads a ZUGFeRD 1.0 invoice: header, order reference, currency, line items and totals.</summary>
        public static InvoiceDescriptor Load(Stream stream)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(stream);
            // The library also reads ZUGFeRD 2.x invoices; this stub reads only 1.0 and throws on
            // anything else.
            if (doc.DocumentElement.LocalName != "CrossIndustryDocument" || doc.DocumentElement.NamespaceURI != Rsm)
                throw new NotSupportedException("Not a ZUGFeRD 1.0 invoice: " + doc.DocumentElement.Name);

            var ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("rsm", Rsm);
            ns.AddNamespace("ram", Ram);
            ns.AddNamespace("udt", Udt);
            XmlNode root = doc.DocumentElement;
            string Text(XmlNode node, string path) => node.SelectSingleNode(path, ns)?.InnerText.Trim();
            decimal? Amount(XmlNode node, string path) => Text(node, path) is string s && s.Length > 0 ? decimal.Parse(s, CultureInfo.InvariantCulture) : (decimal?)null;

            // Unlike the library's Load, this leaves the seller, buyer, taxes and bank accounts
            // unset.
            var result = new InvoiceDescriptor { InvoiceNo = Text(root, "rsm:HeaderExchangedDocument/ram:ID") };
            var date = Text(root, "rsm:HeaderExchangedDocument/ram:IssueDateTime/udt:DateTimeString");
            if (!string.IsNullOrEmpty(date))
                result.InvoiceDate = DateTime.ParseExact(date, "yyyyMMdd", CultureInfo.InvariantCulture);
            if (int.TryParse(Text(root, "rsm:HeaderExchangedDocument/ram:TypeCode"), out int typeCode))
                result.Type = (InvoiceType)typeCode;

            XmlNode transaction = root.SelectSingleNode("rsm:SpecifiedSupplyChainTradeTransaction", ns);
            if (transaction == null)
                return result;
            result.OrderNo = Text(transaction, "ram:ApplicableSupplyChainTradeAgreement/ram:BuyerOrderReferencedDocument/ram:ID");
            Enum.TryParse(Text(transaction, "ram:ApplicableSupplyChainTradeSettlement/ram:InvoiceCurrencyCode"), out result._currency);
            const string summation = "ram:ApplicableSupplyChainTradeSettlement/ram:SpecifiedTradeSettlementMonetarySummation/";
            result.LineTotalAmount = Amount(transaction, summation + "ram:LineTotalAmount") ?? 0;
            result.GrandTotalAmount = Amount(transaction, summation + "ram:GrandTotalAmount") ?? 0;

            foreach (XmlNode line in transaction.SelectNodes("ram:IncludedSupplyChainTradeLineItem", ns))
            {
                var item = new TradeLineItem
                {
                    LineID = Text(line, "ram:AssociatedDocumentLineDocument/ram:LineID"),
                    Name = Text(line, "ram:SpecifiedTradeProduct/ram:Name"),
                    BilledQuantity = Amount(line, "ram:SpecifiedSupplyChainTradeDelivery/ram:BilledQuantity") ?? 0,
                    NetUnitPrice = Amount(line, "ram:SpecifiedSupplyChainTradeAgreement/ram:NetPriceProductTradePrice/ram:ChargeAmount"),
                    LineTotalAmount = Amount(line, "ram:SpecifiedSupplyChainTradeSettlement/ram:SpecifiedTradeSettlementMonetarySummation/ram:LineTotalAmount")
                };
                var unit = (line.SelectSingleNode("ram:SpecifiedSupplyChainTradeDelivery/ram:BilledQuantity", ns) as XmlElement)?.GetAttribute("unitCode");
                if (!Enum.TryParse(unit, out QuantityCodes unitCode) || !Enum.IsDefined(typeof(QuantityCodes), unitCode))
                    unitCode = QuantityCodes.Unknown;
                item.UnitCode = unitCode;
                result.TradeLineItems.Add(item);
            }
            return result;
        }

        /// <summary>Writes the invoice as ZUGFeRD 1.0 XML (UTF-8) in the given profile.</summary>
        public void Save(Stream stream, ZUGFeRDVersion version, Profile profile)
        {
            // The version argument is ignored. The stub always writes ZUGFeRD 1.0, while the
            // library writes the format of the version it is given.
            bool extended = profile == Profile.Extended;
            var w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true });
            string currency = _currency == CurrencyCodes.Unknown ? null : _currency.ToString();
            void Element(string name, string value)
            {
                if (!string.IsNullOrEmpty(value))
                    w.WriteElementString("ram", name, Ram, value);
            }
            void AmountElement(string name, decimal value, string format = "0.00")
            {
                w.WriteStartElement("ram", name, Ram);
                if (currency != null)
                    w.WriteAttributeString("currencyID", currency);
                w.WriteString(value.ToString(format, CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
            void PartyElement(string name, Party party)
            {
                if (party == null)
                    return;
                w.WriteStartElement("ram", name, Ram);
                Element("Name", party.Name);
                w.WriteStartElement("ram", "PostalTradeAddress", Ram);
                Element("PostcodeCode", party.Postcode);
                Element("LineOne", party.Street);
                Element("CityName", party.City);
                if (party.Country != CountryCodes.Unknown)
                    Element("CountryID", party.Country.ToString());
                w.WriteEndElement();
                foreach (var registration in party.TaxRegistrations)
                {
                    w.WriteStartElement("ram", "SpecifiedTaxRegistration", Ram);
                    w.WriteStartElement("ram", "ID", Ram);
                    w.WriteAttributeString("schemeID", registration.Key.ToString());
                    w.WriteString(registration.Value);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }

            w.WriteStartDocument();
            w.WriteStartElement("rsm", "CrossIndustryDocument", Rsm);
            w.WriteAttributeString("xmlns", "ram", null, Ram);
            w.WriteAttributeString("xmlns", "udt", null, Udt);

            w.WriteStartElement("rsm", "SpecifiedExchangedDocumentContext", Rsm);
            w.WriteStartElement("ram", "GuidelineSpecifiedDocumentContextParameter", Ram);
            Element("ID", Rsm + (extended ? ":extended" : ":basic"));
            w.WriteEndElement();
            w.WriteEndElement();

            w.WriteStartElement("rsm", "HeaderExchangedDocument", Rsm);
            Element("ID", InvoiceNo);
            Element("Name", Type.ToString());
            Element("TypeCode", ((int)Type).ToString(CultureInfo.InvariantCulture));
            if (InvoiceDate.HasValue)
            {
                w.WriteStartElement("ram", "IssueDateTime", Ram);
                w.WriteStartElement("udt", "DateTimeString", Udt);
                w.WriteAttributeString("format", "102");
                w.WriteString(InvoiceDate.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();

            w.WriteStartElement("rsm", "SpecifiedSupplyChainTradeTransaction", Rsm);
            w.WriteStartElement("ram", "ApplicableSupplyChainTradeAgreement", Ram);
            PartyElement("SellerTradeParty", _seller);
            PartyElement("BuyerTradeParty", _buyer);
            if (extended && !string.IsNullOrEmpty(OrderNo))
            {
                w.WriteStartElement("ram", "BuyerOrderReferencedDocument", Ram);
                Element("ID", OrderNo);
                w.WriteEndElement();
            }
            w.WriteEndElement();

            w.WriteStartElement("ram", "ApplicableSupplyChainTradeSettlement", Ram);
            Element("InvoiceCurrencyCode", currency);
            foreach (var account in CreditorBankAccounts)
            {
                w.WriteStartElement("ram", "SpecifiedTradeSettlementPaymentMeans", Ram);
                Element("TypeCode", "58");
                w.WriteStartElement("ram", "PayeePartyCreditorFinancialAccount", Ram);
                Element("IBANID", account.IBAN);
                w.WriteEndElement();
                w.WriteStartElement("ram", "PayeeSpecifiedCreditorFinancialInstitution", Ram);
                Element("BICID", account.BIC);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            foreach (var tax in Taxes)
            {
                w.WriteStartElement("ram", "ApplicableTradeTax", Ram);
                AmountElement("CalculatedAmount", tax.TaxAmount);
                Element("TypeCode", tax.TypeCode.ToString());
                AmountElement("BasisAmount", tax.BasisAmount);
                if (extended && tax.CategoryCode != TaxCategoryCodes.Unknown)
                    Element("CategoryCode", tax.CategoryCode.ToString());
                Element("ApplicablePercent", tax.Percent.ToString("0.00", CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
            w.WriteStartElement("ram", "SpecifiedTradeSettlementMonetarySummation", Ram);
            AmountElement("LineTotalAmount", LineTotalAmount);
            AmountElement("ChargeTotalAmount", 0m);
            AmountElement("AllowanceTotalAmount", 0m);
            AmountElement("TaxBasisTotalAmount", Taxes.Sum(t => t.BasisAmount));
            AmountElement("TaxTotalAmount", Taxes.Sum(t => t.TaxAmount));
            AmountElement("GrandTotalAmount", GrandTotalAmount);
            w.WriteEndElement();
            w.WriteEndElement();

            foreach (var item in TradeLineItems)
            {
                w.WriteStartElement("ram", "IncludedSupplyChainTradeLineItem", Ram);
                if (extended)
                {
                    w.WriteStartElement("ram", "AssociatedDocumentLineDocument", Ram);
                    Element("LineID", item.LineID);
                    w.WriteEndElement();
                    if (item.NetUnitPrice.HasValue)
                    {
                        w.WriteStartElement("ram", "SpecifiedSupplyChainTradeAgreement", Ram);
                        w.WriteStartElement("ram", "NetPriceProductTradePrice", Ram);
                        AmountElement("ChargeAmount", item.NetUnitPrice.Value, "0.0000");
                        w.WriteEndElement();
                        w.WriteEndElement();
                    }
                }
                w.WriteStartElement("ram", "SpecifiedSupplyChainTradeDelivery", Ram);
                w.WriteStartElement("ram", "BilledQuantity", Ram);
                if (item.UnitCode != QuantityCodes.Unknown)
                    w.WriteAttributeString("unitCode", item.UnitCode.ToString());
                w.WriteString(item.BilledQuantity.ToString("0.0000", CultureInfo.InvariantCulture));
                w.WriteEndElement();
                w.WriteEndElement();
                if (extended && item.LineTotalAmount.HasValue)
                {
                    w.WriteStartElement("ram", "SpecifiedSupplyChainTradeSettlement", Ram);
                    w.WriteStartElement("ram", "SpecifiedTradeSettlementMonetarySummation", Ram);
                    AmountElement("LineTotalAmount", item.LineTotalAmount.Value);
                    w.WriteEndElement();
                    w.WriteEndElement();
                }
                w.WriteStartElement("ram", "SpecifiedTradeProduct", Ram);
                Element("Name", item.Name);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndDocument();
            w.Flush();
        }
    }
}
