<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML to MARC text (mnemonic) as the MARC engine reads it: one "=TAG  data" line a field, a blank
     in the leader, control fields and indicators written as "\", a "$" in the data as "{dollar}",
     a blank line after each record. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:marc="http://www.loc.gov/MARC21/slim">
  <xsl:output method="text" encoding="UTF-8"/>

  <xsl:template match="/">
    <xsl:apply-templates select="//marc:record"/>
  </xsl:template>

  <xsl:template match="marc:record">
    <xsl:text>=LDR  </xsl:text>
    <xsl:value-of select="translate(marc:leader, ' ', '\')"/>
    <xsl:text>&#13;&#10;</xsl:text>
    <xsl:for-each select="marc:controlfield">
      <xsl:value-of select="concat('=', @tag, '  ', translate(., ' ', '\'))"/>
      <xsl:text>&#13;&#10;</xsl:text>
    </xsl:for-each>
    <xsl:for-each select="marc:datafield">
      <xsl:value-of select="concat('=', @tag, '  ', translate(concat(@ind1, @ind2), ' ', '\'))"/>
      <xsl:for-each select="marc:subfield">
        <xsl:value-of select="concat('$', @code)"/>
        <xsl:call-template name="dollar">
          <xsl:with-param name="s" select="."/>
        </xsl:call-template>
      </xsl:for-each>
      <xsl:text>&#13;&#10;</xsl:text>
    </xsl:for-each>
    <xsl:text>&#13;&#10;</xsl:text>
  </xsl:template>

  <xsl:template name="dollar">
    <xsl:param name="s"/>
    <xsl:choose>
      <xsl:when test="contains($s, '$')">
        <xsl:value-of select="concat(substring-before($s, '$'), '{dollar}')"/>
        <xsl:call-template name="dollar">
          <xsl:with-param name="s" select="substring-after($s, '$')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="$s"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
