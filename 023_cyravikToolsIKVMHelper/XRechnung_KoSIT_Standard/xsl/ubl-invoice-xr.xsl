<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the XRechnung visualization stylesheet of the same name (not at hand). UBL 2.1 Invoice -> the invoice XML read by xrechnung-html.xsl. -->
<xsl:stylesheet version="3.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ubl="urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"
    xmlns:cac="urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
    xmlns:cbc="urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"
    exclude-result-prefixes="ubl cac cbc">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template match="/ubl:Invoice">
    <xsl:variable name="sums" select="cac:LegalMonetaryTotal"/>
    <invoice>
      <number><xsl:value-of select="cbc:ID"/></number>
      <date><xsl:value-of select="cbc:IssueDate"/></date>
      <currency><xsl:value-of select="cbc:DocumentCurrencyCode"/></currency>
      <seller><xsl:apply-templates select="cac:AccountingSupplierParty/cac:Party"/></seller>
      <buyer><xsl:apply-templates select="cac:AccountingCustomerParty/cac:Party"/></buyer>
      <xsl:for-each select="cac:InvoiceLine">
        <line>
          <id><xsl:value-of select="cbc:ID"/></id>
          <name><xsl:value-of select="cac:Item/cbc:Name"/></name>
          <quantity unit="{cbc:InvoicedQuantity/@unitCode}"><xsl:value-of select="cbc:InvoicedQuantity"/></quantity>
          <price><xsl:value-of select="cac:Price/cbc:PriceAmount"/></price>
          <amount><xsl:value-of select="cbc:LineExtensionAmount"/></amount>
        </line>
      </xsl:for-each>
      <net><xsl:value-of select="$sums/cbc:TaxExclusiveAmount"/></net>
      <tax><xsl:value-of select="cac:TaxTotal[1]/cbc:TaxAmount"/></tax>
      <gross><xsl:value-of select="$sums/cbc:TaxInclusiveAmount"/></gross>
      <payable><xsl:value-of select="$sums/cbc:PayableAmount"/></payable>
    </invoice>
  </xsl:template>

  <!-- The legal name when given, else the trading name. -->
  <xsl:template match="cac:Party">
    <xsl:value-of select="(cac:PartyLegalEntity/cbc:RegistrationName, cac:PartyName/cbc:Name)[1]"/>
  </xsl:template>
</xsl:stylesheet>
