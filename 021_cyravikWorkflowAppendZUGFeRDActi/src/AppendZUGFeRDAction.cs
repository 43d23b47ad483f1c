/*
 * Embeds ZUGFeRD invoice XML as a file attachment in the latest PDF version of a DMS object and
 * stores the changed PDF back on that object. RunAction picks the object from the first workflow
 * object or from the configured ObjectID. In the WF_SYS_CLOUDVALIDATION workflow it also reads an
 * active cloud gateway plugin setting that chooses a basic rebuild, an extended rebuild or no
 * attachment at all. The XML can be checked first by loading it as an InvoiceDescriptor, and in
 * the cloud validation workflow it is replaced by an invoice built from the workflow object's
 * properties, with line items and order number taken from that descriptor. The PDF is downloaded
 * to a temp file and gains the attachment unless it already has one; it is then uploaded through
 * SetVersion and ImportLocalFileWithUploadGuid, and, when the workflow object was used, that
 * object is swapped for the new version in the host's list.
 */
#region

using System;
using System.IO;
using System.Linq;
using s2industries.ZUGFeRD;
using Xfinium.Pdf;
using cyravik.Contract.Common;
using cyravik.Contract.Dto;
using cyravik.Contract.Operations.Documents;
using cyravik.Contract.Plugins.CloudServiceGatewayPlugin;
using cyravik.Contract.Plugins.WorkflowActionPlugin;
using cyravik.Contract.WorkflowModel;
using ServiceStack;
using ServiceStack.Text;
using System.Net;

#endregion

namespace cyravik.Workflow.AppendZUGFeRDAction
{
    /// <summary>
    /// RunAction reads WorkflowActionHost through _h on every path, so the host must be set before
    /// it is called. The four attributed properties below are the action's configuration fields.
    /// </summary>
    [WorkflowActionInfo(WorkflowActionClass = "cyravik.Workflow.AppendZUGFeRDAction", WorkflowActionName = "AppendZUGFeRDAction",
           WorkflowActionDescription = "Appends the ZUGFeRD XML to the PDF")]
    public class AppendZUGFeRDAction : IWorkflowAction
    {
        /// <summary>
        /// When true, ObjectID is ignored and the object comes from the first entry of
        /// WorkflowObjects. After a successful upload that entry is replaced by one pointing at the
        /// object's latest version.
        /// </summary>
        [WorkflowActionConfiguration(Category = "Action configuration", FieldName = "Use workflow object",FieldType = "B",  
            FieldDescription = "If true, the workflow object will be used for the ZUGFeRD attachement.\"", 
          Required = true)]
        public bool UseWorkflowObject { get; set; }

        /// <summary>
        /// When true, the XML must parse and load as an InvoiceDescriptor with an invoice date and
        /// number. Only then does zfd hold the line items and order number that the cloud
        /// validation rebuild copies; otherwise the rebuild reads them from a freshly constructed
        /// descriptor.
        /// </summary>
        [WorkflowActionConfiguration(Category = "Action configuration", FieldName = "Validate ZUGFeRD", FieldType = "B",
                FieldDescription = "If true, the ZUGFeRD will be validated.\"",
                Required = true)]
        public bool ValidateZugferd { get; set; }
        
        /// <summary>
        /// Read only when UseWorkflowObject is false. An empty value fails at once with
        /// ObjectIdMissing. Text that does not parse to a positive number leaves the ID at 0, which
        /// fails later with ErrorNoPdfDocument unless the attachment is deactivated.
        /// </summary>
        [WorkflowActionConfiguration(Category = "Action configuration", FieldName = "ObjectID", FieldPrompt = "Object ID", FieldType = "S",
          FieldDescription = "The object ID of the element where the ZUGFeRD data will be attached to (always on the latest version).",
          Required = false)]
        public string ObjectID { get; set; }

        /// <summary>
        /// The XML text to embed. It must be non-empty even in the cloud validation workflow,
        /// because the emptiness check runs before the text is replaced by the rebuilt invoice.
        /// </summary>
        [WorkflowActionConfiguration(Category = "Action configuration", FieldName = "ZUGFeRD_Data",
                FieldPrompt = "ZUGFeRD Data", FieldType = "S",
                FieldDescription = "Appends ZUGFeRD Data on a PDF file for the passed object ID.",
                Required = true)]
        public string ZugferdData { get; set; }

        public IWorkflowActionHost WorkflowActionHost { get; set; }

        /// <summary>
        /// Short alias for WorkflowActionHost, used throughout RunAction; both return the same
        /// host.
        /// </summary>
        internal IWorkflowActionHost _h => WorkflowActionHost;

        /// <summary>
        /// Returns OK when the attachment is added, is already present or is deactivated, and
        /// returns ERROR for each checked failure or for any exception thrown inside the main try.
        /// Exceptions from the steps before that try, such as the object lookup and the plugin
        /// configuration lookup, propagate to the caller instead.
        /// </summary>
        public WorkflowActionResult RunAction()
        {
            // 0 means that no object has been chosen. It is checked only later, after the
            // deactivated case has had the chance to skip the whole action.
            var objectID = 0;
            if (UseWorkflowObject)
            {
                // Needs at least one workflow object; this lookup sits outside the try, so an
                // empty list raises out of RunAction rather than returning ERROR.
                objectID = _h.WorkflowObjects[0].ObjectId; 
            }
            else if (!string.IsNullOrEmpty(ObjectID)) 
            {
                // ToInt(0) falls back to 0 for text that is not a number, so "abc" leaves objectID
                // at 0, and "-5" fails the positive test and also leaves it at 0.
                if (ObjectID.ToInt(0) > 0)
                {
                    objectID = ObjectID.ToInt(0);
                }
            }
            else
            {
                _h.Log.Error(Properties.Resources.ObjectIdMissing); 
                return WorkflowActionResult.ERROR;
            }

            var zugferdCompleteData = ZugferdData;
            // GetTempFileName creates an empty file at once; both files are removed in the finally
            // block of the main try.
            var tempFile = Path.GetTempFileName();
            var tempFatFilename = Path.GetTempFileName();
            // Outside the cloud validation workflow these defaults stand: not disabled, basic flag
            // set, extended flag clear. usemainzugferd starts true and no branch sets it false.
            var zugferdTypeConfig = "";
            var disabled = false;
            var usemainzugferd = true;
            var usemainzugferdextended = false;
            // Stays a freshly constructed descriptor unless ValidateZugferd loads the XML into it;
            // the rebuild below reads its TradeLineItems and OrderNo either way.
            var zfd = new InvoiceDescriptor();
            // Gets its payload and metadata only just before it is added to the PDF.
            var fat = new PdfDocumentFileAttachment();

            // The attachment mode comes from the plugin configuration only in this workflow.
            // Elsewhere the defaults above apply and no rebuild happens.
            if (_h.WorkflowInstance.Workflowname=="WF_SYS_CLOUDVALIDATION")
            {
                // Takes the first active configuration of the named plugin class; if there is
                // none, zugferdTypeConfig stays empty.
                var cyravikZugFerd = WorkflowActionHost.CloudServiceGateway.GetActiveCloudServiceGatewayPluginConfigurations()
                   .Where(x => x.Cloudservicegatewaypluginclass.Equals("cyravik.Plugins.CloudServiceGatewayPlugin.Cyravik") && x.Isactive == 1).FirstOrDefault();
                if (cyravikZugFerd != null)
                {
                    // The configuration is JSON text. Its Values list is searched for the
                    // AttachZUGFeRDOption field, with the field name matched ignoring case.
                    var adc_configList = cyravikZugFerd.Configuration.FromJson<CloudServiceGatewayPluginConfig>().Values;
                    var configurationZugFerdEntry = adc_configList.Where(x => x.FieldName.Equals("AttachZUGFeRDOption", StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    if (configurationZugFerdEntry != null)
                    {
                        if (configurationZugFerdEntry.FieldValue != null)
                            zugferdTypeConfig = configurationZugFerdEntry.FieldValue.ToString();
                    }
                }

                // These value comparisons are exact and case-sensitive. An empty or unrecognised
                // value changes nothing, so the basic rebuild still runs because usemainzugferd is
                // already true.
                if (zugferdTypeConfig == "Attach validated ZUGFeRD basic")
                {
                    usemainzugferd = true;
                } else if (zugferdTypeConfig == "Attach validated ZUGFeRD extended")
                {
                    // Extended takes precedence over basic, both in the rebuild condition and in
                    // the choice of save profile below.
                    usemainzugferdextended = true;
                } else if (zugferdTypeConfig == "deactivated")
                {
                    // Deactivated skips everything inside the try, including the object ID check,
                    // and the action ends as OK with SkipZugferdAttach.
                    disabled = true;
                }
                
            }

            try
            {
                if (!disabled)
                {
                    // Reached for a non-empty ObjectID that is not a positive number, or for a
                    // workflow object whose ID is 0.
                    if (objectID == 0)
                    {
                        _h.Log.Error(Properties.Resources.ErrorNoPdfDocument); 
                        return WorkflowActionResult.ERROR;
                    }

                    if (ValidateZugferd)
                    {
                        using (var ms = new MemoryStream())
                        {
                            try
                            {
                                //First validate the xml data.
                                var doc = new System.Xml.XmlDocument();
                                // Setting XmlResolver to null keeps LoadXml from resolving
                                // external resources such as DTDs while it parses.
                                doc.XmlResolver = null;
                                doc.LoadXml(zugferdCompleteData);
                                // Saving the parsed document into ms and rewinding to position 0
                                // lets InvoiceDescriptor.Load read it from the start. A parse
                                // error is caught above and logged as NoValidZugferdData.
                                doc.Save(ms);
                                ms.Flush();
                                ms.Position = 0;
                            }
                            catch
                            {
                                _h.Log.Error(Properties.Resources.NoValidZugferdData);
                                return WorkflowActionResult.ERROR;
                            }

                            try
                            {
                                // Load replaces the constructed zfd. An invoice date and an
                                // invoice number are the minimum this check demands, and any load
                                // error is reported the same way as bad XML.
                                zfd = InvoiceDescriptor.Load(ms);

                                if (!zfd.InvoiceDate.HasValue)
                                {
                                    _h.Log.Error(Properties.Resources.NoValidZugferdData);
                                    return WorkflowActionResult.ERROR;
                                }

                                if (string.IsNullOrEmpty(zfd.InvoiceNo))
                                {
                                    _h.Log.Error(Properties.Resources.NoValidZugferdData);
                                    return WorkflowActionResult.ERROR;
                                }
                            }
                            catch
                            {
                                _h.Log.Error(Properties.Resources.NoValidZugferdData);
                                return WorkflowActionResult.ERROR;
                            }
                        }
                    }
                    
                    // Without a version filter, the request asks only for the latest version of
                    // objectID, so exactly one result is expected.
                    var getVersionList = new GetVersionList();
                    if (getVersionList.FilterByVersionId == 0)
                    {
                        getVersionList.FilterByObjectId = objectID;
                        getVersionList.LatestOnly = true;
                    }

                    // This check comes after validation, so when ValidateZugferd is set an empty
                    // string has already failed at LoadXml.
                    if (string.IsNullOrEmpty(zugferdCompleteData))
                    {
                        _h.Log.Error(Properties.Resources.NoValidZugferdData);
                        return WorkflowActionResult.ERROR;
                    }
                    
                    var getVersionListResponse = _h.RunApiMethod<GetVersionListResponse>(getVersionList);
                    // Zero versions and several versions are both treated as no usable PDF.
                    if (getVersionListResponse.ResultList == null || getVersionListResponse.ResultList.Count != 1)
                    {
                        _h.Log.Error(Properties.Resources.ErrorNoPdfDocument); 
                        return WorkflowActionResult.ERROR;
                    }

                    var dtoVersions = getVersionListResponse.ResultList[0];
                    // Only a PDF extension is accepted, compared ignoring case, so "pdf" passes.
                    if (!dtoVersions.Fileextension.Equals(@"PDF", StringComparison.CurrentCultureIgnoreCase))
                    {
                        _h.Log.Error(Properties.Resources.ErrorNoPdfDocument); 
                        return WorkflowActionResult.ERROR;
                    }

                    // & binds tighter than |, so this reads (cloud validation workflow &&
                    // usemainzugferd) | usemainzugferdextended. Because usemainzugferd is always
                    // true and the extended flag is set only in that workflow, the rebuild runs
                    // exactly when the workflow is WF_SYS_CLOUDVALIDATION and the attachment is
                    // not deactivated.
                    if (_h.WorkflowInstance.Workflowname == "WF_SYS_CLOUDVALIDATION" & usemainzugferd | usemainzugferdextended)
                    {
                        var adc_zugferd_based_on_rechnung = "";
                        // The invoice data comes from the workflow object of the PDF's object. An object
                        // that is not among the workflow objects has no properties here, so the action
                        // ends as ERROR.
                        var properties = _h.WorkflowObjects.FirstOrDefault(o => o.ObjectId == objectID)?.ObjectProperties;

                        // Every property lookup below uses SingleOrDefault on FieldName, so a
                        // field name listed twice throws, and the action ends as ERROR through the
                        // outer catch.
                        CurrencyCodes cc_currency = default(CurrencyCodes);
                        if (properties.SingleOrDefault(y => y.FieldName == "CURRENCY").FieldValue != null)
                        {
                            // The value is upper-cased before parsing, so "eur" is tried as "EUR".
                            // A value that still names no CurrencyCodes member keeps the enum's
                            // default.
                            var adc_current_currency = properties.SingleOrDefault(y => y.FieldName == "CURRENCY").FieldValue.ToString().ToUpper();
                            try
                            {
                                cc_currency = (CurrencyCodes)Enum.Parse(typeof(CurrencyCodes), adc_current_currency);
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        // Voucher number and voucher date have no null guard. A null voucher
                        // number or voucher date makes this line throw, which ends the action as
                        // ERROR.
                        var adc_new_invoice = InvoiceDescriptor.CreateInvoice(properties.SingleOrDefault(y => y.FieldName == "OBJ_VOUCHERNUMBER").FieldValue.ToString(), (DateTime)(properties.SingleOrDefault(y => y.FieldName == "OBJ_VOUCHERDATE").FieldValueDateTime), cc_currency);

                        if (usemainzugferdextended)
                        {
                            // Extended mode copies the line items of the validated descriptor and
                            // gives any item with no unit code the piece code PCE.
                            foreach (var adc_tli in zfd.TradeLineItems)
                            {
                                if (adc_tli.UnitCode == default(QuantityCodes))
                                    adc_tli.UnitCode = QuantityCodes.PCE;
                                adc_new_invoice.TradeLineItems.Add(adc_tli);
                            }
                        }

                        // adc_gross_charge collects the sum of NET1 to NET3 and is stored as
                        // LineTotalAmount. For example, NET1 "100", NET2 "50.5" and a null NET3
                        // give 150.5. Convert.ToDecimal parses with the current culture, so the
                        // decimal separator must match it.
                        decimal adc_gross_charge = 0;
                        if (properties.SingleOrDefault(y => y.FieldName == "NET1").FieldValue != null)
                        {
                            var adc_value = properties.SingleOrDefault(y => y.FieldName == "NET1").FieldValue.ToString();
                            adc_gross_charge += Convert.ToDecimal(adc_value);
                        }
                        if (properties.SingleOrDefault(y => y.FieldName == "NET2").FieldValue != null)
                        {
                            var adc_value = properties.SingleOrDefault(y => y.FieldName == "NET2").FieldValue.ToString();
                            adc_gross_charge += Convert.ToDecimal(adc_value);
                        }
                        if (properties.SingleOrDefault(y => y.FieldName == "NET3").FieldValue != null)
                        {
                            var adc_value = properties.SingleOrDefault(y => y.FieldName == "NET3").FieldValue.ToString();
                            adc_gross_charge += Convert.ToDecimal(adc_value);
                        }

                        // GrandTotalAmount is taken from GROSS as given and is not compared with
                        // the net sum or the taxes.
                        if (properties.SingleOrDefault(y => y.FieldName == "GROSS").FieldValue != null)
                        {
                            var adc_value = properties.SingleOrDefault(y => y.FieldName == "GROSS").FieldValue.ToString();
                            adc_new_invoice.GrandTotalAmount = Convert.ToDecimal(adc_value);
                        }

                        adc_new_invoice.LineTotalAmount = adc_gross_charge;

                        // A null voucher type leaves Type as CreateInvoice set it. Any text other
                        // than the three listed, such as "RECHNUNG", maps to a plain invoice.
                        if (properties.SingleOrDefault(y => y.FieldName == "OBJ_VOUCHERTYPE").FieldValue != null)
                        {
                            switch (properties.SingleOrDefault(y => y.FieldName == "OBJ_VOUCHERTYPE").FieldValue.ToString())
                            {
                                case "GUTSCHRIFT":
                                    adc_new_invoice.Type = InvoiceType.CreditNote;
                                    break;
                                case "STORNO":
                                    adc_new_invoice.Type = InvoiceType.Cancellation;
                                    break;
                                case "RECHNUNGSKORREKTUR":
                                    adc_new_invoice.Type = InvoiceType.Correction;
                                    break;
                                default:
                                    adc_new_invoice.Type = InvoiceType.Invoice;
                                    break;
                            }
                        }


                        // Unlike the currency, country values are not upper-cased, so they must
                        // match a CountryCodes member name exactly; otherwise the default country
                        // is used.
                        CountryCodes cc_recipientcountry = default(CountryCodes);
                        if (properties.SingleOrDefault(y => y.FieldName == "RECIPIENTCOUNTRY").FieldValue != null)
                        {
                            var adc_current_currency = properties.SingleOrDefault(y => y.FieldName == "RECIPIENTCOUNTRY").FieldValue.ToString();
                            try
                            {
                                cc_recipientcountry = (CountryCodes)Enum.Parse(typeof(CountryCodes), adc_current_currency);
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        // Missing buyer name and address parts are passed to SetBuyer as empty
                        // strings.
                        var adc_recipientname = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "RECIPIENTNAME").FieldValue != null)
                        {
                            adc_recipientname = properties.SingleOrDefault(y => y.FieldName == "RECIPIENTNAME").FieldValue.ToString();
                        }
                        var adc_recipientzip = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "RECIPIENTZIP").FieldValue != null)
                        {
                            adc_recipientzip = properties.SingleOrDefault(y => y.FieldName == "RECIPIENTZIP").FieldValue.ToString();
                        }
                        var adc_recipientcity = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "RECIPIENTCITY").FieldValue != null)
                        {
                            adc_recipientcity = properties.SingleOrDefault(y => y.FieldName == "RECIPIENTCITY").FieldValue.ToString();
                        }
                        var adc_recipientaddress = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "RECIPIENTADDRESS").FieldValue != null)
                        {
                            adc_recipientaddress = properties.SingleOrDefault(y => y.FieldName == "RECIPIENTADDRESS").FieldValue.ToString();
                        }

                        adc_new_invoice.SetBuyer(adc_recipientname, adc_recipientzip, adc_recipientcity, adc_recipientaddress, cc_recipientcountry);

                        // Start Sender
                        CountryCodes adc_suppliercountry = default(CountryCodes);
                        // The seller country follows the same rule as the recipient country: no
                        // upper-casing, and the default on failure.
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERCOUNTRY").FieldValue != null)
                        {
                            var adc_current_currency = properties.SingleOrDefault(y => y.FieldName == "SUPPLIERCOUNTRY").FieldValue.ToString();
                            try
                            {
                                adc_suppliercountry = (CountryCodes)Enum.Parse(typeof(CountryCodes), adc_current_currency);
                            }
                            catch
                            {
                                // ignored
                            }
                        }

                        var adc_suppliername = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERNAME").FieldValue != null)
                        {
                            adc_suppliername = properties.SingleOrDefault(y => y.FieldName == "SUPPLIERNAME").FieldValue.ToString();
                        }
                        var adc_supplierzip = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERZIP").FieldValue != null)
                        {
                            adc_supplierzip = properties.SingleOrDefault(y => y.FieldName == "SUPPLIERZIP").FieldValue.ToString();
                        }
                        var adc_suppliercity = "";
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERCITY").FieldValue != null)
                        {
                            adc_suppliercity = properties.SingleOrDefault(y => y.FieldName == "SUPPLIERCITY").FieldValue.ToString();
                        }
                        var adc_supplieraddress= "";
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERADDRESS").FieldValue != null)
                        {
                            adc_supplieraddress= properties.SingleOrDefault(y => y.FieldName == "SUPPLIERADDRESS").FieldValue.ToString();
                        }

                        adc_new_invoice.SetSeller(adc_suppliername, adc_supplierzip, adc_suppliercity, adc_supplieraddress, adc_suppliercountry);

                        // The supplier tax registration is added only when present, always with
                        // scheme VA.
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERTAXREGISTRATION").FieldValue != null)
                        {
                            adc_new_invoice.AddSellerTaxRegistration(properties.SingleOrDefault(y => y.FieldName == "SUPPLIERTAXREGISTRATION").FieldValue.ToString(), TaxRegistrationSchemeID.VA);
                        }

                        // The order number comes from the validated descriptor, not from the
                        // object properties.
                        adc_new_invoice.OrderNo = zfd.OrderNo;

                        // A bank account is added only when both IBAN and SWIFT are present;
                        // either one alone adds nothing.
                        if (properties.SingleOrDefault(y => y.FieldName == "SUPPLIERIBAN").FieldValue != null && properties.SingleOrDefault(y => y.FieldName == "SUPPLIERSWIFT").FieldValue != null)
                        {
                            adc_new_invoice.CreditorBankAccounts.Add(new BankAccount
                            {
                                IBAN = properties.SingleOrDefault(y => y.FieldName == "SUPPLIERIBAN").FieldValue.ToString(),
                                BIC = properties.SingleOrDefault(y => y.FieldName == "SUPPLIERSWIFT").FieldValue.ToString()
                            });
                        }


                        // Each tax slot needs both its rate and its net amount. The percent sign
                        // is stripped, so "19%" gives a 19 percent standard-rated (S) entry on
                        // NET1, and "0%" gives an exempt (E) entry.
                        if (properties.SingleOrDefault(y => y.FieldName == "TAXRATE1").FieldValue != null && properties.SingleOrDefault(y => y.FieldName == "NET1").FieldValue != null)
                        {
                            var adc_tax_1_percent = properties.SingleOrDefault(y => y.FieldName == "TAXRATE1").FieldValue.ToString().Replace("%", "");
                            var adc_tax_1_net = properties.SingleOrDefault(y => y.FieldName == "NET1").FieldValue.ToString();
                            adc_new_invoice.Taxes.Add(new Tax
                            {
                                Percent = Convert.ToDecimal(adc_tax_1_percent),
                                BasisAmount = Convert.ToDecimal(adc_tax_1_net),
                                TypeCode = TaxTypes.VAT,
                                CategoryCode = Convert.ToDecimal(adc_tax_1_percent) == 0 ? TaxCategoryCodes.E : TaxCategoryCodes.S
                            });
                        }

                        // Same rule for the second slot: a rate without NET2 is dropped.
                        if (properties.SingleOrDefault(y => y.FieldName == "TAXRATE2").FieldValue != null && properties.SingleOrDefault(y => y.FieldName == "NET2").FieldValue != null)
                        {
                            var adc_tax_2_percent = properties.SingleOrDefault(y => y.FieldName == "TAXRATE2").FieldValue.ToString().Replace("%", "");
                            var adc_tax_2_net = properties.SingleOrDefault(y => y.FieldName == "NET2").FieldValue.ToString();
                            adc_new_invoice.Taxes.Add(new Tax
                            {
                                Percent = Convert.ToDecimal(adc_tax_2_percent),
                                BasisAmount = Convert.ToDecimal(adc_tax_2_net),
                                TypeCode = TaxTypes.VAT,
                                CategoryCode = Convert.ToDecimal(adc_tax_2_percent) == 0 ? TaxCategoryCodes.E : TaxCategoryCodes.S
                            });
                        }



                        // Same rule for the third slot, paired with NET3.
                        if (properties.SingleOrDefault(y => y.FieldName == "TAXRATE3").FieldValue != null && properties.SingleOrDefault(y => y.FieldName == "NET3").FieldValue != null)
                        {
                            var adc_tax_3_percent = properties.SingleOrDefault(y => y.FieldName == "TAXRATE3").FieldValue.ToString().Replace("%", "");
                            var adc_tax_3_net = properties.SingleOrDefault(y => y.FieldName == "NET3").FieldValue.ToString();
                            adc_new_invoice.Taxes.Add(new Tax
                            {
                                Percent = Convert.ToDecimal(adc_tax_3_percent),
                                BasisAmount = Convert.ToDecimal(adc_tax_3_net),
                                TypeCode = TaxTypes.VAT,
                                CategoryCode = Convert.ToDecimal(adc_tax_3_percent) == 0 ? TaxCategoryCodes.E : TaxCategoryCodes.S
                            });
                        }

                        // The rebuilt invoice is written as ZUGFeRD version 1, using Extended when
                        // the extended flag is set and Basic otherwise. The stream is then rewound
                        // and read back as text.
                        using (MemoryStream adc_new_zugferd_data = new MemoryStream())
                        {
                            try
                            {
                                if (usemainzugferd&&!usemainzugferdextended)
                                    adc_new_invoice.Save(adc_new_zugferd_data, ZUGFeRDVersion.Version1, Profile.Basic);
                                else
                                    adc_new_invoice.Save(adc_new_zugferd_data, ZUGFeRDVersion.Version1, Profile.Extended);
                                adc_new_zugferd_data.Flush();
                                adc_new_zugferd_data.Position = 0;
                                adc_zugferd_based_on_rechnung = adc_new_zugferd_data.ReadToEnd();
                            }
                            catch
                            {
                                _h.Log.Error(Properties.Resources.CouldNotSaveTheNewZugferd);
                                return WorkflowActionResult.ERROR;
                            }
                        }

                        // From here on, the rebuilt XML replaces the configured ZugferdData.
                        zugferdCompleteData = adc_zugferd_based_on_rechnung;
                    }

                    //Get the document from the cyravik server and save is on the filesystem
                    var getDocumentRequest = new GetDocument
                        {CheckOut = false, DownloadAsAttachment = true, DownloadPreviewDocument = false, VersionId = dtoVersions.Versionid, ObjectId = objectID};
                    // The download is streamed in 64 KiB chunks into tempFile. A status other than
                    // OK throws and ends as ERROR without a log entry.
                    using (var response = WorkflowActionHost.GetDocumentForWorkflow(getDocumentRequest))
                    using (var responseStream = response.GetResponseStream())
                    using (var reader = new BinaryReader(responseStream))
                    {
                        if (response.StatusCode != HttpStatusCode.OK)
                            throw new WebException("Got response status code: " + response.StatusCode);

                        using (var outputStream = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                        {
                            var buffer = new byte[1024 * 64];
                            var bytesRead = 0;

                            while ((bytesRead = reader.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                outputStream.Write(buffer, 0, bytesRead);
                                outputStream.Flush();
                            }

                            outputStream.Close();
                            response.Close();
                        }
                    }

                    //Start appending the ZUGFeRD XML to the PDF
                    if (String.IsNullOrEmpty(zugferdCompleteData)) throw new NotSupportedException("Empty string!!");
                    try
                    {
                        // The XML text is embedded as UTF-8 bytes. The catch only rethrows with
                        // the message, and the outer catch turns that into ERROR.
                        var data = System.Text.Encoding.UTF8.GetBytes(zugferdCompleteData);
                        fat.Payload = data;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }
                   
                    // The PDF is loaded from this stream and saved back into it, so tempFile holds
                    // the changed document that is uploaded afterwards.
                    using (var stream = new FileStream(tempFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        try
                        {
                            var attachment = new PdfFixedDocument(stream);

                            if (attachment.FileAttachments != null)
                            {
                                // If any attachment already has one of these three exact,
                                // case-sensitive names, the action returns OK without changing or
                                // uploading the PDF.
                                foreach (PdfDocumentFileAttachment existingAttachment in attachment.FileAttachments)
                                {
                                    if (existingAttachment.FileName == "ZUGFeRD-invoice.xml" || existingAttachment.FileName == "zugferd-invoice.xml" || existingAttachment.FileName == "factur-x.xml")
                                    {
                                        _h.Log.Info(Properties.Resources.AlreadyExistingZugferd); 
                                        return WorkflowActionResult.OK;
                                    }
                                }
                            }
                            fat.FileName = @"ZUGFeRD-invoice.xml";
                            fat.Description = @"ZUGFeRD of the pdf document";
                            fat.MimeType = @"text/xml";
                            // Alternative marks the XML as another representation of the PDF's
                            // content, the relationship used for embedded invoice data.
                            fat.RelationshipToOwner = PdfFileAttachmentRelationship.Alternative;
                            attachment.FileAttachments.Add(fat);

                            try
                            {
                                // Any save failure is logged as a protected PDF, whatever its
                                // cause.
                                attachment.Save(stream);
                            }
                            catch
                            {
                                _h.Log.Error(Properties.Resources.ErrorProtectedPdf);
                                return WorkflowActionResult.ERROR;
                            }
                        }
                        finally
                        {
                            stream.Close();
                        }
                    }

                    //Put back the changed document to the cyravik DMS
                    var setVersion = new SetVersion
                        {CheckIn = false, ObjectId = dtoVersions.Object, VersionComment = "Workflow", VersionOriginalFilename = dtoVersions.Originalfilename};
                    // SetVersion must run first, because its response supplies the upload GUID
                    // under which tempFile is then imported for the object.
                    var setVersionResponse = _h.RunApiMethod<SetVersionResponse>(setVersion);
                    _h.ImportLocalFileWithUploadGuid(tempFile, setVersionResponse.DocUploadGuid);

                    //Refresh the dtoVersions after the changes
                    getVersionList = new GetVersionList { FilterByObjectId = dtoVersions.Object, LatestOnly = true };
                    // The list is queried again after the import to pick up the object's latest
                    // version.
                    getVersionListResponse = _h.RunApiMethod<GetVersionListResponse>(getVersionList);

                    if (UseWorkflowObject)
                    {
                        // The first workflow object is removed and the refreshed one is appended,
                        // so with several workflow objects the updated entry moves to the end of
                        // the list.
                        _h.WorkflowObjects.RemoveAt(0);
                        dtoVersions = getVersionListResponse.ResultList[0];
                        var workflowActionObject = new WorkflowActionObject(dtoVersions.Object, dtoVersions.Versionid, null);
                        _h.WorkflowObjects.Add(workflowActionObject);
                    }

                    _h.Log.Info(Properties.Resources.CompleteZugferdAttachment); 
                    return WorkflowActionResult.OK;
                }
                
                // Reached only when the cloud configuration deactivated the attachment.
                _h.Log.Info(Properties.Resources.SkipZugferdAttach); 
                return WorkflowActionResult.OK;
            }
            catch (Exception)
            {
                // All exceptions, including the WebException and NotSupportedException thrown
                // above, end as ERROR without being logged.
                return WorkflowActionResult.ERROR;
            }
            finally
            {
                //Delete the temp file
                if (File.Exists(tempFile)) File.Delete(tempFile);
                // Runs after every return inside the try, including the OK paths, so neither temp
                // file outlives the action from that point on.
                if (File.Exists(tempFatFilename)) File.Delete(tempFatFilename);
            }
        }
    }
}
