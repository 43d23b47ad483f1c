<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML to simple Dublin Core (oai_dc), one oai_dc:dc a record: title 245 $a$b, creator 100/110/700,
     subject 650 $a, description 500 $a, publisher and date 260/264 $b $c, type from the leader,
     identifier 020 $a and 856 $u, language 008/35-37. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:marc="http://www.loc.gov/MARC21/slim"
    xmlns:oai_dc="http://www.openarchives.org/OAI/2.0/oai_dc/"
    xmlns:dc="http://purl.org/dc/elements/1.1/"
    exclude-result-prefixes="marc">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>

  <xsl:template match="/">
    <collection>
      <xsl:apply-templates select="//marc:record"/>
    </collection>
  </xsl:template>

  <xsl:template match="marc:record">
    <oai_dc:dc>
      <xsl:for-each select="marc:datafield[@tag='245']">
        <dc:title><xsl:value-of select="normalize-space(concat(marc:subfield[@code='a'], ' ', marc:subfield[@code='b']))"/></dc:title>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='100' or @tag='110' or @tag='700']">
        <dc:creator><xsl:value-of select="marc:subfield[@code='a']"/></dc:creator>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='650']">
        <dc:subject><xsl:value-of select="marc:subfield[@code='a']"/></dc:subject>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='500']">
        <dc:description><xsl:value-of select="marc:subfield[@code='a']"/></dc:description>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='260' or @tag='264']/marc:subfield[@code='b']">
        <dc:publisher><xsl:value-of select="."/></dc:publisher>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='260' or @tag='264']/marc:subfield[@code='c']">
        <dc:date><xsl:value-of select="."/></dc:date>
      </xsl:for-each>
      <xsl:if test="contains('at', substring(marc:leader, 7, 1))">
        <dc:type>text</dc:type>
      </xsl:if>
      <xsl:for-each select="marc:datafield[@tag='020']/marc:subfield[@code='a'] | marc:datafield[@tag='856']/marc:subfield[@code='u']">
        <dc:identifier><xsl:value-of select="."/></dc:identifier>
      </xsl:for-each>
      <xsl:if test="string-length(marc:controlfield[@tag='008']) &gt; 37">
        <dc:language><xsl:value-of select="substring(marc:controlfield[@tag='008'], 36, 3)"/></dc:language>
      </xsl:if>
    </oai_dc:dc>
  </xsl:template>
</xsl:stylesheet>
