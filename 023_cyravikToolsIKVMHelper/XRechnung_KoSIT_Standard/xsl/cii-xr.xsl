<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the XRechnung visualization stylesheet of the same name (not at hand). CII (UN/CEFACT Cross Industry Invoice) -> the invoice XML read by xrechnung-html.xsl. -->
<xsl:stylesheet version="3.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:rsm="urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"
    xmlns:ram="urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"
    xmlns:udt="urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"
    exclude-result-prefixes="rsm ram udt">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template match="/rsm:CrossIndustryInvoice">
    <xsl:variable name="trade" select="rsm:SupplyChainTradeTransaction"/>
    <xsl:variable name="settlement" select="$trade/ram:ApplicableHeaderTradeSettlement"/>
    <xsl:variable name="sums" select="$settlement/ram:SpecifiedTradeSettlementHeaderMonetarySummation"/>
    <xsl:variable name="date" select="string(rsm:ExchangedDocument/ram:IssueDateTime/udt:DateTimeString)"/>
    <invoice>
      <number><xsl:value-of select="rsm:ExchangedDocument/ram:ID"/></number>
      <date><xsl:value-of select="if (string-length($date) = 8) then concat(substring($date, 1, 4), '-', substring($date, 5, 2), '-', substring($date, 7, 2)) else $date"/></date>
      <currency><xsl:value-of select="$settlement/ram:InvoiceCurrencyCode"/></currency>
      <seller><xsl:value-of select="$trade/ram:ApplicableHeaderTradeAgreement/ram:SellerTradeParty/ram:Name"/></seller>
      <buyer><xsl:value-of select="$trade/ram:ApplicableHeaderTradeAgreement/ram:BuyerTradeParty/ram:Name"/></buyer>
      <xsl:for-each select="$trade/ram:IncludedSupplyChainTradeLineItem">
        <line>
          <id><xsl:value-of select="ram:AssociatedDocumentLineDocument/ram:LineID"/></id>
          <name><xsl:value-of select="ram:SpecifiedTradeProduct/ram:Name"/></name>
          <quantity unit="{ram:SpecifiedLineTradeDelivery/ram:BilledQuantity/@unitCode}"><xsl:value-of select="ram:SpecifiedLineTradeDelivery/ram:BilledQuantity"/></quantity>
          <price><xsl:value-of select="ram:SpecifiedLineTradeAgreement/ram:NetPriceProductTradePrice/ram:ChargeAmount"/></price>
          <amount><xsl:value-of select="ram:SpecifiedLineTradeSettlement/ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount"/></amount>
        </line>
      </xsl:for-each>
      <net><xsl:value-of select="$sums/ram:TaxBasisTotalAmount"/></net>
      <tax><xsl:value-of select="$sums/ram:TaxTotalAmount"/></tax>
      <gross><xsl:value-of select="$sums/ram:GrandTotalAmount"/></gross>
      <payable><xsl:value-of select="$sums/ram:DuePayableAmount"/></payable>
    </invoice>
  </xsl:template>
</xsl:stylesheet>
