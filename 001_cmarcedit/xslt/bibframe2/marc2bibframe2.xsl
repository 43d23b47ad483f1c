<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML to BIBFRAME 2 (RDF/XML), plainest form: for each record a bf:Work with its title and
     creator and a bf:Instance of it with its title and identifiers (LCCN, ISBN, ISSN, local id).
     Parameters as -bibframe passes them: baseuri, idfield (a tag, or tag$code such as 035$a),
     serialization (rdfxml only). -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:marc="http://www.loc.gov/MARC21/slim"
    xmlns:rdf="http://www.w3.org/1999/02/22-rdf-syntax-ns#"
    xmlns:rdfs="http://www.w3.org/2000/01/rdf-schema#"
    xmlns:bf="http://id.loc.gov/ontologies/bibframe/"
    exclude-result-prefixes="marc">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>
  <xsl:param name="baseuri" select="'http://example.org/'"/>
  <xsl:param name="idfield" select="'001'"/>
  <xsl:param name="serialization" select="'rdfxml'"/>

  <xsl:variable name="idtag" select="substring($idfield, 1, 3)"/>
  <xsl:variable name="idcode" select="substring-after($idfield, '$')"/>
  <xsl:variable name="base">
    <xsl:value-of select="$baseuri"/>
    <xsl:if test="substring($baseuri, string-length($baseuri)) != '/'">/</xsl:if>
  </xsl:variable>

  <xsl:template match="/">
    <rdf:RDF>
      <xsl:apply-templates select="//marc:record"/>
    </rdf:RDF>
  </xsl:template>

  <xsl:template match="marc:record">
    <xsl:variable name="localid">
      <xsl:choose>
        <xsl:when test="$idcode != ''">
          <xsl:value-of select="normalize-space(marc:datafield[@tag=$idtag][1]/marc:subfield[@code=$idcode][1])"/>
        </xsl:when>
        <xsl:otherwise>
          <xsl:value-of select="normalize-space(marc:controlfield[@tag=$idtag][1])"/>
        </xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="id">
      <xsl:choose>
        <xsl:when test="$localid != ''"><xsl:value-of select="$localid"/></xsl:when>
        <xsl:otherwise><xsl:value-of select="generate-id()"/></xsl:otherwise>
      </xsl:choose>
    </xsl:variable>
    <xsl:variable name="title" select="marc:datafield[@tag='245'][1]"/>

    <bf:Work rdf:about="{$base}{$id}#Work">
      <xsl:apply-templates select="$title"/>
      <xsl:for-each select="marc:datafield[@tag='100' or @tag='110' or @tag='111']">
        <bf:contribution>
          <bf:PrimaryContribution>
            <bf:agent>
              <bf:Agent>
                <rdfs:label><xsl:value-of select="normalize-space(marc:subfield[@code='a'])"/></rdfs:label>
              </bf:Agent>
            </bf:agent>
          </bf:PrimaryContribution>
        </bf:contribution>
      </xsl:for-each>
      <bf:hasInstance rdf:resource="{$base}{$id}#Instance"/>
    </bf:Work>

    <bf:Instance rdf:about="{$base}{$id}#Instance">
      <bf:instanceOf rdf:resource="{$base}{$id}#Work"/>
      <xsl:apply-templates select="$title"/>
      <xsl:for-each select="marc:datafield[@tag='010']/marc:subfield[@code='a']">
        <bf:identifiedBy><bf:Lccn><rdf:value><xsl:value-of select="normalize-space(.)"/></rdf:value></bf:Lccn></bf:identifiedBy>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='020']/marc:subfield[@code='a']">
        <bf:identifiedBy><bf:Isbn><rdf:value><xsl:value-of select="normalize-space(.)"/></rdf:value></bf:Isbn></bf:identifiedBy>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='022']/marc:subfield[@code='a']">
        <bf:identifiedBy><bf:Issn><rdf:value><xsl:value-of select="normalize-space(.)"/></rdf:value></bf:Issn></bf:identifiedBy>
      </xsl:for-each>
      <xsl:if test="$localid != ''">
        <bf:identifiedBy><bf:Local><rdf:value><xsl:value-of select="$localid"/></rdf:value></bf:Local></bf:identifiedBy>
      </xsl:if>
    </bf:Instance>
  </xsl:template>

  <xsl:template match="marc:datafield[@tag='245']">
    <bf:title>
      <bf:Title>
        <bf:mainTitle><xsl:value-of select="normalize-space(marc:subfield[@code='a'])"/></bf:mainTitle>
        <xsl:if test="marc:subfield[@code='b']">
          <bf:subtitle><xsl:value-of select="normalize-space(marc:subfield[@code='b'])"/></bf:subtitle>
        </xsl:if>
      </bf:Title>
    </bf:title>
  </xsl:template>
</xsl:stylesheet>
