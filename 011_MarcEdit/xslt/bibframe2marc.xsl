<?xml version="1.0" encoding="UTF-8"?>
<!-- BIBFRAME 2 (RDF/XML, as xslt/bibframe2/marc2bibframe2.xsl writes it) to MARCXML, plainest form:
     one record for each bf:Instance, with its bf:Work (found by bf:instanceOf or bf:hasInstance).
     001 from the Instance's id (its URI's last part before "#"), 010/020/022 from the LCCN, ISBN and
     ISSN identifiers, 1XX/7XX from the Work's contributions, 245 from the title and responsibility
     statement, 250 edition, 264 provision activity, 300 extent, 500 notes, 520 summary, 650 subjects.
     MARC Tools' "BIBFrame RDF=>MARC" hands it one Work and its Instance at a time and makes MARC of
     the MARCXML (settings key bibframe_marc2xslt). -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:marc="http://www.loc.gov/MARC21/slim"
    xmlns:rdf="http://www.w3.org/1999/02/22-rdf-syntax-ns#"
    xmlns:rdfs="http://www.w3.org/2000/01/rdf-schema#"
    xmlns:bf="http://id.loc.gov/ontologies/bibframe/"
    xmlns:madsrdf="http://www.loc.gov/mads/rdf/v1#"
    exclude-result-prefixes="rdf rdfs bf madsrdf">
  <xsl:output method="xml" encoding="UTF-8" indent="yes"/>

  <xsl:key name="work" match="bf:Work" use="@rdf:about"/>

  <xsl:template match="/">
    <marc:collection>
      <xsl:apply-templates select="//bf:Instance"/>
    </marc:collection>
  </xsl:template>

  <xsl:template match="bf:Instance">
    <xsl:variable name="work" select="(key('work', bf:instanceOf/@rdf:resource) | bf:instanceOf/bf:Work | //bf:Work[bf:hasInstance/@rdf:resource = current()/@rdf:about] | ancestor::bf:Work)[1]"/>
    <xsl:variable name="agents" select="$work/bf:contribution/*/bf:agent/*"/>
    <xsl:variable name="main" select="$work/bf:contribution/bf:PrimaryContribution[1]/bf:agent/*[1]"/>
    <xsl:variable name="title" select="(bf:title/bf:Title | $work/bf:title/bf:Title)[1]"/>
    <marc:record>
      <marc:leader>00000nam a2200000 u 4500</marc:leader>
      <xsl:if test="@rdf:about">
        <marc:controlfield tag="001">
          <xsl:call-template name="last-part">
            <xsl:with-param name="uri" select="substring-before(concat(@rdf:about, '#'), '#')"/>
          </xsl:call-template>
        </marc:controlfield>
      </xsl:if>
      <xsl:for-each select="bf:identifiedBy/bf:Lccn/rdf:value">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'010'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="bf:identifiedBy/bf:Isbn/rdf:value">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'020'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="bf:identifiedBy/bf:Issn/rdf:value">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'022'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="$main">
        <xsl:call-template name="name"><xsl:with-param name="tag" select="'1'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:if test="$title">
        <marc:datafield tag="245" ind1="{count($main)}" ind2="0">
          <marc:subfield code="a"><xsl:value-of select="normalize-space($title/bf:mainTitle)"/></marc:subfield>
          <xsl:for-each select="$title/bf:subtitle">
            <marc:subfield code="b"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
          <xsl:for-each select="bf:responsibilityStatement">
            <marc:subfield code="c"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
        </marc:datafield>
      </xsl:if>
      <xsl:for-each select="bf:editionStatement">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'250'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="bf:provisionActivity/*">
        <marc:datafield tag="264" ind1=" ">
          <xsl:attribute name="ind2">
            <xsl:choose>
              <xsl:when test="local-name() = 'Production'">0</xsl:when>
              <xsl:when test="local-name() = 'Distribution'">2</xsl:when>
              <xsl:when test="local-name() = 'Manufacture'">3</xsl:when>
              <xsl:otherwise>1</xsl:otherwise>
            </xsl:choose>
          </xsl:attribute>
          <xsl:for-each select="bf:place/*/rdfs:label">
            <marc:subfield code="a"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
          <xsl:for-each select="bf:agent/*/rdfs:label">
            <marc:subfield code="b"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
          <xsl:for-each select="bf:date">
            <marc:subfield code="c"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
        </marc:datafield>
      </xsl:for-each>
      <xsl:variable name="details" select="bf:note/bf:Note[bf:noteType = 'Physical details']"/>
      <xsl:if test="bf:extent or bf:dimensions or $details">
        <marc:datafield tag="300" ind1=" " ind2=" ">
          <xsl:for-each select="bf:extent/*/rdfs:label">
            <marc:subfield code="a"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
          <xsl:for-each select="$details/rdfs:label">
            <marc:subfield code="b"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
          <xsl:for-each select="bf:dimensions">
            <marc:subfield code="c"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
          </xsl:for-each>
        </marc:datafield>
      </xsl:if>
      <xsl:for-each select="(bf:note | $work/bf:note)/bf:Note[not(bf:noteType = 'Physical details')]/rdfs:label">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'500'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="($work/bf:summary | bf:summary)/*/rdfs:label">
        <xsl:call-template name="field"><xsl:with-param name="tag" select="'520'"/></xsl:call-template>
      </xsl:for-each>
      <xsl:for-each select="$work/bf:subject/*">
        <marc:datafield tag="650" ind1=" ">
          <xsl:attribute name="ind2">
            <xsl:choose>
              <xsl:when test="bf:source/*/rdfs:label = 'lcsh'">0</xsl:when>
              <xsl:otherwise>4</xsl:otherwise>
            </xsl:choose>
          </xsl:attribute>
          <xsl:choose>
            <xsl:when test="madsrdf:componentList">
              <xsl:for-each select="madsrdf:componentList/*">
                <marc:subfield>
                  <xsl:attribute name="code">
                    <xsl:choose>
                      <xsl:when test="position() = 1">a</xsl:when>
                      <xsl:when test="local-name() = 'GenreForm'">v</xsl:when>
                      <xsl:when test="local-name() = 'Temporal'">y</xsl:when>
                      <xsl:when test="local-name() = 'Geographic'">z</xsl:when>
                      <xsl:otherwise>x</xsl:otherwise>
                    </xsl:choose>
                  </xsl:attribute>
                  <xsl:value-of select="normalize-space(madsrdf:authoritativeLabel)"/>
                </marc:subfield>
              </xsl:for-each>
            </xsl:when>
            <xsl:otherwise>
              <marc:subfield code="a"><xsl:value-of select="normalize-space(rdfs:label)"/></marc:subfield>
            </xsl:otherwise>
          </xsl:choose>
        </marc:datafield>
      </xsl:for-each>
      <xsl:for-each select="$agents[count(. | $main) != count($main)]">
        <xsl:call-template name="name"><xsl:with-param name="tag" select="'7'"/></xsl:call-template>
      </xsl:for-each>
    </marc:record>
  </xsl:template>

  <!-- A field of one $a with the current node's text. -->
  <xsl:template name="field">
    <xsl:param name="tag"/>
    <marc:datafield tag="{$tag}" ind1=" " ind2=" ">
      <marc:subfield code="a"><xsl:value-of select="normalize-space(.)"/></marc:subfield>
    </marc:datafield>
  </xsl:template>

  <!-- 1XX or 7XX (tag is its first digit) for the current agent: X10 for an organization,
       X11 for a meeting, X00 (family: first indicator 3) otherwise. -->
  <xsl:template name="name">
    <xsl:param name="tag"/>
    <xsl:variable name="kind" select="local-name()"/>
    <marc:datafield>
      <xsl:attribute name="tag">
        <xsl:value-of select="$tag"/>
        <xsl:choose>
          <xsl:when test="$kind = 'Organization'">10</xsl:when>
          <xsl:when test="$kind = 'Meeting'">11</xsl:when>
          <xsl:otherwise>00</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:attribute name="ind1">
        <xsl:choose>
          <xsl:when test="$kind = 'Organization' or $kind = 'Meeting'">2</xsl:when>
          <xsl:when test="$kind = 'Family'">3</xsl:when>
          <xsl:otherwise>1</xsl:otherwise>
        </xsl:choose>
      </xsl:attribute>
      <xsl:attribute name="ind2"><xsl:text> </xsl:text></xsl:attribute>
      <marc:subfield code="a"><xsl:value-of select="normalize-space(rdfs:label)"/></marc:subfield>
    </marc:datafield>
  </xsl:template>

  <!-- The part of a URI after its last "/". -->
  <xsl:template name="last-part">
    <xsl:param name="uri"/>
    <xsl:choose>
      <xsl:when test="contains($uri, '/')">
        <xsl:call-template name="last-part">
          <xsl:with-param name="uri" select="substring-after($uri, '/')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise><xsl:value-of select="$uri"/></xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
