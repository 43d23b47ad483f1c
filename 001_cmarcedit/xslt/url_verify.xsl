<?xml version="1.0" encoding="UTF-8"?>
<!-- The URL check report (check_url.HTTPClass) as an HTML page: one row a URL. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="UTF-8" indent="yes"/>
  <xsl:template match="/url_report">
    <html>
      <head><title>URL Report</title></head>
      <body>
        <h1>URL Report</h1>
        <table border="1">
          <tr><th>Record</th><th>Title</th><th>URL</th><th>Status</th><th>Message</th></tr>
          <xsl:for-each select="record/url">
            <tr>
              <td><xsl:value-of select="../@number"/></td>
              <td><xsl:value-of select="../title"/></td>
              <td><a href="{.}"><xsl:value-of select="."/></a></td>
              <td><xsl:value-of select="@status"/></td>
              <td><xsl:value-of select="@message"/></td>
            </tr>
          </xsl:for-each>
        </table>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
