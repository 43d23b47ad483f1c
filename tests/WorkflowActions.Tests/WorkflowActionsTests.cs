using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using cyravik.Contract.Dto;
using cyravik.Contract.WorkflowModel;
using cyravik.Workflow.AppendZUGFeRDAction;
using cyravik.Workflow.ObjectRelationsAction;
using cyravik.Workflow.TemplateAction;
using s2industries.ZUGFeRD;
using WorkflowHost;
using Xfinium.Pdf;
using Xunit;

namespace WorkflowActions.Tests
{
    public class WorkflowActionsTests : IDisposable
    {
        private const string Invoice = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<rsm:CrossIndustryDocument xmlns:rsm=""urn:ferd:CrossIndustryDocument:invoice:1p0"" xmlns:ram=""urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:12"" xmlns:udt=""urn:un:unece:uncefact:data:standard:UnqualifiedDataType:15"">
  <rsm:HeaderExchangedDocument>
    <ram:ID>R-17</ram:ID><ram:TypeCode>380</ram:TypeCode>
    <ram:IssueDateTime><udt:DateTimeString format=""102"">20261201</udt:DateTimeString></ram:IssueDateTime>
  </rsm:HeaderExchangedDocument>
  <rsm:SpecifiedSupplyChainTradeTransaction>
    <ram:ApplicableSupplyChainTradeAgreement>
      <ram:BuyerOrderReferencedDocument><ram:ID>PO-5</ram:ID></ram:BuyerOrderReferencedDocument>
    </ram:ApplicableSupplyChainTradeAgreement>
    <ram:IncludedSupplyChainTradeLineItem>
      <ram:SpecifiedSupplyChainTradeDelivery><ram:BilledQuantity>2.0000</ram:BilledQuantity></ram:SpecifiedSupplyChainTradeDelivery>
      <ram:SpecifiedTradeProduct><ram:Name>Paper</ram:Name></ram:SpecifiedTradeProduct>
    </ram:IncludedSupplyChainTradeLineItem>
  </rsm:SpecifiedSupplyChainTradeTransaction>
</rsm:CrossIndustryDocument>";

        private readonly string _dir = Path.Combine(Path.GetTempPath(), "wfa-" + Guid.NewGuid().ToString("N"));
        private readonly ActionHost _host;

        public WorkflowActionsTests()
        {
            Directory.CreateDirectory(_dir);
            _host = new ActionHost(Path.Combine(_dir, "versions"));
        }

        public void Dispose()
        {
            _host.Dispose();
            Directory.Delete(_dir, true);
        }

        private StoredObject Store(string name, Action<Stream> write)
        {
            var file = Path.Combine(_dir, name);
            using (var stream = File.Create(file))
                write(stream);
            return _host.AddDocument(file);
        }

        private StoredObject StorePdf()
        {
            return Store("invoice.pdf", stream =>
            {
                var doc = new PdfSharp.Pdf.PdfDocument();
                doc.AddPage();
                doc.Save(stream, false);
            });
        }

        private WorkflowActionResult RunRelations(string source, string related, string purpose)
        {
            var action = new ObjectRelationsAction { WorkflowActionHost = _host, SourceObjectId = source, RelatedObjectIds = related, LinkComment = "see also", ExecutionPurpose = purpose };
            return action.RunAction();
        }

        private WorkflowActionResult RunAppend(int objectId, bool validate, string data)
        {
            _host.WorkflowObjects.Clear();
            _host.StartWorkflowOn(objectId);
            var action = new AppendZUGFeRDAction { WorkflowActionHost = _host, UseWorkflowObject = true, ValidateZugferd = validate, ZugferdData = data };
            return action.RunAction();
        }

        private PdfDocumentFileAttachment[] AttachmentsOfLatest(int objectId)
        {
            var version = _host.VersionList.Last(v => v.Object == objectId);
            using (var stream = File.OpenRead(_host.VersionFiles[version.Versionid]))
                return new PdfFixedDocument(stream).FileAttachments.ToArray();
        }

        [Fact]
        public void ObjectRelations_CreatesThenRemovesRelations()
        {
            for (int i = 0; i < 3; i++)
                Store("doc" + i + ".txt", s => s.WriteByte(1));

            Assert.Equal(WorkflowActionResult.CONTINUE, RunRelations("1", "2; 3", ObjectRelationsAction.createObjectLink));
            Assert.Equal(new[] { "1>2 see also", "1>3 see also" }, _host.Relations.Select(r => r.SourceObjectId + ">" + r.RelatedObjectId + " " + r.Comment));

            Assert.Equal(WorkflowActionResult.CONTINUE, RunRelations(" 1 ", "3", ObjectRelationsAction.removeObjectLink));
            Assert.Equal(new[] { 2 }, _host.Relations.Select(r => r.RelatedObjectId));
        }

        [Theory]
        [InlineData("1", "", WorkflowActionResult.ERROR)]      // empty list: refused as an error
        [InlineData("1", "abc", WorkflowActionResult.CONTINUE)] // non-numeric entry: logged and skipped
        [InlineData("x", "2", WorkflowActionResult.ERROR)]      // non-numeric source
        public void ObjectRelations_RefusesEmptyOrNonNumericIds(string source, string related, WorkflowActionResult expected)
        {
            Store("a.txt", s => s.WriteByte(1));
            Store("b.txt", s => s.WriteByte(1));

            Assert.Equal(expected, RunRelations(source, related, ObjectRelationsAction.createObjectLink));
            Assert.Empty(_host.Relations);
            Assert.Contains(((ConsoleLog)_host.Log).Lines, l => l.StartsWith("ERROR"));
        }

        [Fact]
        public void Template_ImportsIntoFolderStructure()
        {
            Store("letter.txt", s => s.WriteByte(1));
            var action = new TemplateAction { WorkflowActionHost = _host, ImportUser = "importer", TemplateConfiguration = "<import><folder name='Letters'><document objectid='1'/></folder></import>" };

            Assert.Equal(WorkflowActionResult.Success, action.RunAction());
            var folder = _host.Objects.Single(o => o.Type == "folder");
            Assert.Equal(folder.Id, _host.Objects.Single(o => o.Id == 1).ParentId);
            Assert.Contains("INFO Import 'Example workflow' by importer: 0 error(s)", ((ConsoleLog)_host.ServerLog).Lines);
        }

        [Theory]
        [InlineData("<import><folder/></import>")]                  // the import counts an error
        [InlineData("<import><folder name='A'></import>")]           // not XML
        public void Template_ImportErrorsMakeTheResultAnError(string template)
        {
            var action = new TemplateAction { WorkflowActionHost = _host, TemplateConfiguration = template };

            Assert.Equal(WorkflowActionResult.Error, action.RunAction());
        }

        [Fact]
        public void AppendZugferd_EmbedsInvoiceAndSkipsPdfThatHasOne()
        {
            var pdf = StorePdf();

            Assert.Equal(WorkflowActionResult.OK, RunAppend(pdf.Id, true, Invoice));
            var attachment = Assert.Single(AttachmentsOfLatest(pdf.Id));
            Assert.Equal("ZUGFeRD-invoice.xml", attachment.FileName);
            Assert.Equal("R-17", InvoiceDescriptor.Load(new MemoryStream(attachment.Payload)).InvoiceNo);
            var latest = _host.VersionList.Last();
            Assert.Equal(latest.Versionid, _host.WorkflowObjects.Single().VersionId);

            Assert.Equal(WorkflowActionResult.OK, RunAppend(pdf.Id, true, Invoice));
            Assert.Same(latest, _host.VersionList.Last());
        }

        [Fact]
        public void AppendZugferd_RefusesInvalidDataAndNonPdf()
        {
            var pdf = StorePdf();
            var text = Store("note.txt", s => s.WriteByte(1));

            Assert.Equal(WorkflowActionResult.ERROR, RunAppend(pdf.Id, true, "<invoice/>"));
            Assert.Equal(WorkflowActionResult.ERROR, RunAppend(text.Id, false, Invoice));
            Assert.Equal(2, _host.VersionList.Count);
        }

        [Fact]
        public void AppendZugferd_CloudValidationBuildsExtendedInvoiceFromProperties()
        {
            var pdf = StorePdf();
            var values = new Dictionary<string, object>
            {
                ["CURRENCY"] = "eur", ["OBJ_VOUCHERNUMBER"] = "V-9", ["OBJ_VOUCHERTYPE"] = "GUTSCHRIFT", ["NET1"] = "100", ["TAXRATE1"] = "19%",
                ["NET2"] = null, ["TAXRATE2"] = null, ["NET3"] = null, ["TAXRATE3"] = null, ["GROSS"] = "119", ["RECIPIENTCOUNTRY"] = "AT",
                ["RECIPIENTNAME"] = "Buyer", ["RECIPIENTZIP"] = null, ["RECIPIENTCITY"] = null, ["RECIPIENTADDRESS"] = null,
                ["SUPPLIERCOUNTRY"] = "DE", ["SUPPLIERNAME"] = "Seller", ["SUPPLIERZIP"] = null, ["SUPPLIERCITY"] = null, ["SUPPLIERADDRESS"] = null,
                ["SUPPLIERTAXREGISTRATION"] = "DE123", ["SUPPLIERIBAN"] = "DE02120300000000202051", ["SUPPLIERSWIFT"] = "BYLADEM1001"
            };
            pdf.Properties.AddRange(values.Select(v => new WorkflowActionObjectProperty { FieldName = v.Key, FieldValue = v.Value }));
            pdf.Properties.Add(new WorkflowActionObjectProperty { FieldName = "OBJ_VOUCHERDATE", FieldValueDateTime = new DateTime(2026, 12, 3) });
            _host.WorkflowInstance.Workflowname = "WF_SYS_CLOUDVALIDATION";
            _host.GatewayConfigurations.Add(new Cloudservicegatewaypluginconfigurations
            {
                Cloudservicegatewaypluginclass = "cyravik.Plugins.CloudServiceGatewayPlugin.Cyravik", Isactive = 1,
                Configuration = "{\"Values\":[{\"FieldName\":\"attachzugferdoption\",\"FieldValue\":\"Attach validated ZUGFeRD extended\"}]}"
            });

            Assert.Equal(WorkflowActionResult.OK, RunAppend(pdf.Id, true, Invoice));
            var xml = System.Text.Encoding.UTF8.GetString(Assert.Single(AttachmentsOfLatest(pdf.Id)).Payload);
            var invoice = InvoiceDescriptor.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(xml)));
            Assert.Equal(("V-9", new DateTime(2026, 12, 3), InvoiceType.CreditNote, "PO-5", 119m, 100m),
                (invoice.InvoiceNo, invoice.InvoiceDate.Value, invoice.Type, invoice.OrderNo, invoice.GrandTotalAmount, invoice.LineTotalAmount));
            Assert.Equal(QuantityCodes.PCE, Assert.Single(invoice.TradeLineItems).UnitCode);
            Assert.Contains(":extended</ram:ID>", xml);
            Assert.Contains("<ram:CalculatedAmount currencyID=\"EUR\">19.00</ram:CalculatedAmount>", xml);

            // An explicit ObjectID takes the invoice data from that object, not from the first workflow object.
            var other = StorePdf();
            other.Properties.AddRange(pdf.Properties.Select(p => new WorkflowActionObjectProperty { FieldName = p.FieldName, FieldValue = p.FieldName == "OBJ_VOUCHERNUMBER" ? "V-10" : p.FieldValue, FieldValueDateTime = p.FieldValueDateTime }));
            _host.WorkflowObjects.Clear();
            _host.StartWorkflowOn(pdf.Id);
            _host.StartWorkflowOn(other.Id);
            var byId = new AppendZUGFeRDAction { WorkflowActionHost = _host, ObjectID = other.Id.ToString(), ValidateZugferd = true, ZugferdData = Invoice };
            Assert.Equal(WorkflowActionResult.OK, byId.RunAction());
            Assert.Equal("V-10", InvoiceDescriptor.Load(new MemoryStream(Assert.Single(AttachmentsOfLatest(other.Id)).Payload)).InvoiceNo);
        }
    }
}
