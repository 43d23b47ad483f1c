<?xml version="1.0" encoding="UTF-8"?>
<!-- MARCXML to BIBFRAME 2 (RDF/XML), plainest form: for each record a bf:Work with its title,
     creator and other contributors (1XX, 7XX), subjects (650) and summary (520), and a bf:Instance
     of it with its title, identifiers (LCCN, ISBN, ISSN, local id), responsibility statement,
     edition, provision activity (264, 260), extent (300) and notes (500).
     Parameters as -bibframe passes them: baseuri, idfield (a tag, or tag$code such as 035$a),
     serialization (rdfxml only). -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:marc="http://www.loc.gov/MARC21/slim"
    xmlns:rdf="http://www.w3.org/1999/02/22-rdf-syntax-ns#"
    xmlns:rdfs="http://www.w3.org/2000/01/rdf-schema#"
    xmlns:bf="http://id.loc.gov/ontologies/bibframe/"
    xmlns:madsrdf="http://www.loc.gov/mads/rdf/v1#"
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
      <xsl:for-each select="marc:datafield[@tag='700' or @tag='710' or @tag='711']">
        <bf:contribution>
          <bf:Contribution>
            <bf:agent>
              <bf:Agent>
                <rdfs:label><xsl:value-of select="normalize-space(marc:subfield[@code='a'])"/></rdfs:label>
              </bf:Agent>
            </bf:agent>
          </bf:Contribution>
        </bf:contribution>
      </xsl:for-each>
      <!-- A subject heading is one label with its parts joined by two hyphens; a heading with
           subdivisions also lists its parts by kind (topic $a $x, form $v, period $y, place $z). -->
      <xsl:for-each select="marc:datafield[@tag='650']">
        <bf:subject>
          <bf:Topic>
            <rdfs:label>
              <xsl:for-each select="marc:subfield[contains('avxyz', @code)]">
                <xsl:if test="position() != 1">--</xsl:if>
                <xsl:value-of select="normalize-space(.)"/>
              </xsl:for-each>
            </rdfs:label>
            <xsl:if test="@ind2 = '0'">
              <bf:source><bf:Source><rdfs:label>lcsh</rdfs:label></bf:Source></bf:source>
            </xsl:if>
            <xsl:if test="count(marc:subfield[contains('avxyz', @code)]) &gt; 1">
              <madsrdf:componentList rdf:parseType="Collection">
                <xsl:for-each select="marc:subfield[contains('avxyz', @code)]">
                  <xsl:variable name="kind">
                    <xsl:choose>
                      <xsl:when test="@code = 'v'">GenreForm</xsl:when>
                      <xsl:when test="@code = 'y'">Temporal</xsl:when>
                      <xsl:when test="@code = 'z'">Geographic</xsl:when>
                      <xsl:otherwise>Topic</xsl:otherwise>
                    </xsl:choose>
                  </xsl:variable>
                  <xsl:element name="madsrdf:{$kind}">
                    <madsrdf:authoritativeLabel><xsl:value-of select="normalize-space(.)"/></madsrdf:authoritativeLabel>
                  </xsl:element>
                </xsl:for-each>
              </madsrdf:componentList>
            </xsl:if>
          </bf:Topic>
        </bf:subject>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='520']/marc:subfield[@code='a']">
        <bf:summary><bf:Summary><rdfs:label><xsl:value-of select="normalize-space(.)"/></rdfs:label></bf:Summary></bf:summary>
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
      <xsl:for-each select="$title/marc:subfield[@code='c']">
        <bf:responsibilityStatement><xsl:value-of select="normalize-space(.)"/></bf:responsibilityStatement>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='250']/marc:subfield[@code='a']">
        <bf:editionStatement><xsl:value-of select="normalize-space(.)"/></bf:editionStatement>
      </xsl:for-each>
      <!-- 264 second indicator 0-3 (production, publication, distribution, manufacture); 260 is publication. -->
      <xsl:for-each select="marc:datafield[@tag='260' or (@tag='264' and contains('0123', @ind2))]">
        <xsl:variable name="activity">
          <xsl:choose>
            <xsl:when test="@tag = '264' and @ind2 = '0'">Production</xsl:when>
            <xsl:when test="@tag = '264' and @ind2 = '2'">Distribution</xsl:when>
            <xsl:when test="@tag = '264' and @ind2 = '3'">Manufacture</xsl:when>
            <xsl:otherwise>Publication</xsl:otherwise>
          </xsl:choose>
        </xsl:variable>
        <bf:provisionActivity>
          <xsl:element name="bf:{$activity}">
            <xsl:for-each select="marc:subfield[@code='a']">
              <bf:place><bf:Place><rdfs:label><xsl:value-of select="normalize-space(.)"/></rdfs:label></bf:Place></bf:place>
            </xsl:for-each>
            <xsl:for-each select="marc:subfield[@code='b']">
              <bf:agent><bf:Agent><rdfs:label><xsl:value-of select="normalize-space(.)"/></rdfs:label></bf:Agent></bf:agent>
            </xsl:for-each>
            <xsl:for-each select="marc:subfield[@code='c']">
              <bf:date><xsl:value-of select="normalize-space(.)"/></bf:date>
            </xsl:for-each>
          </xsl:element>
        </bf:provisionActivity>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='300']">
        <xsl:for-each select="marc:subfield[@code='a']">
          <bf:extent><bf:Extent><rdfs:label><xsl:value-of select="normalize-space(.)"/></rdfs:label></bf:Extent></bf:extent>
        </xsl:for-each>
        <xsl:for-each select="marc:subfield[@code='b']">
          <bf:note><bf:Note><bf:noteType>Physical details</bf:noteType><rdfs:label><xsl:value-of select="normalize-space(.)"/></rdfs:label></bf:Note></bf:note>
        </xsl:for-each>
        <xsl:for-each select="marc:subfield[@code='c']">
          <bf:dimensions><xsl:value-of select="normalize-space(.)"/></bf:dimensions>
        </xsl:for-each>
      </xsl:for-each>
      <xsl:for-each select="marc:datafield[@tag='500']/marc:subfield[@code='a']">
        <bf:note><bf:Note><rdfs:label><xsl:value-of select="normalize-space(.)"/></rdfs:label></bf:Note></bf:note>
      </xsl:for-each>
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
