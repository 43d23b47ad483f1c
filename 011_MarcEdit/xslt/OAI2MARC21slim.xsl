<?xml version="1.0" encoding="UTF-8"?>
<!-- OAI-PMH response (metadata format marc21) to MARCXML: the harvester's crosswalk; every
     marc:record of the response into one marc:collection. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:marc="http://www.loc.gov/MARC21/slim">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>
  <xsl:template match="/">
    <marc:collection>
      <xsl:copy-of select="//marc:record"/>
    </marc:collection>
  </xsl:template>
</xsl:stylesheet>
