<?xml version="1.0" encoding="UTF-8"?>
<!-- Stand-in for the XRechnung visualization stylesheet of the same name (not at hand). The invoice XML made by cii-xr.xsl or ubl-invoice-xr.xsl -> an HTML page. -->
<xsl:stylesheet version="3.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" version="5" indent="yes"/>

  <xsl:template match="/invoice">
    <html>
      <head><title>Rechnung <xsl:value-of select="number"/></title></head>
      <body>
        <h1>Rechnung <xsl:value-of select="number"/></h1>
        <p>Rechnungsdatum: <xsl:value-of select="date"/></p>
        <p>Verkäufer: <xsl:value-of select="seller"/></p>
        <p>Käufer: <xsl:value-of select="buyer"/></p>
        <table border="1">
          <tr><th>Pos.</th><th>Artikel</th><th>Menge</th><th>Einheit</th><th>Preis</th><th>Betrag</th></tr>
          <xsl:for-each select="line">
            <tr>
              <td><xsl:value-of select="id"/></td>
              <td><xsl:value-of select="name"/></td>
              <td><xsl:value-of select="quantity"/></td>
              <td><xsl:value-of select="quantity/@unit"/></td>
              <td><xsl:value-of select="price"/></td>
              <td><xsl:value-of select="amount"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <table>
          <tr><td>Summe netto</td><td><xsl:value-of select="net, currency" separator=" "/></td></tr>
          <tr><td>Umsatzsteuer</td><td><xsl:value-of select="tax, currency" separator=" "/></td></tr>
          <tr><td>Summe brutto</td><td><xsl:value-of select="gross, currency" separator=" "/></td></tr>
          <tr><td>Zahlbetrag</td><td><xsl:value-of select="payable, currency" separator=" "/></td></tr>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
