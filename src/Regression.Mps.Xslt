<?xml version="1.0" encoding="utf-8"?>
<!-- Writes the .mps (matrix generator) file of a regression file. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:xsltFunctions="http://www.belnelia.com/ethylene/mps">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:param name="spyro"/>

  <xsl:template match="/regression">
    <xsl:variable name="correlations" select="correlation[xsltFunctions:IsVersion(string(@versions))]"/>
    <xsl:value-of select="concat('NAME ', xsltFunctions:BaseFileName(), '&#10;ROWS&#10;')"/>
    <xsl:for-each select="$correlations">
      <xsl:value-of select="concat(' E ', xsltFunctions:UpperCase(string(@name)), '&#10;')"/>
    </xsl:for-each>
    <xsl:text>BOUNDS&#10;</xsl:text>
    <xsl:for-each select="variable">
      <xsl:variable name="model" select="xsltFunctions:NameNormalOutput(xsltFunctions:FunctionParent(string(@name)), '_IN', '_OUT')"/>
      <xsl:if test="@lower">
        <xsl:value-of select="concat(' LO BND ', $model, ' ', xsltFunctions:String(xsltFunctions:Convert(string(@lower)) * xsltFunctions:ScaleUp(string(@name))), '&#10;')"/>
      </xsl:if>
      <xsl:if test="@upper">
        <xsl:value-of select="concat(' UP BND ', $model, ' ', xsltFunctions:String(xsltFunctions:Convert(string(@upper)) * xsltFunctions:ScaleUp(string(@name))), '&#10;')"/>
      </xsl:if>
    </xsl:for-each>
    <xsl:text>INITIAL&#10;</xsl:text>
    <xsl:for-each select="variable">
      <xsl:value-of select="concat(' ', xsltFunctions:NameNormalOutput(xsltFunctions:FunctionParent(string(@name)), '_IN', '_OUT'), ' ', xsltFunctions:String(xsltFunctions:Average(string(@upper), string(@lower)) * xsltFunctions:ScaleUp(string(@name))), '&#10;')"/>
    </xsl:for-each>
    <xsl:text>XLINEAR&#10;</xsl:text>
    <xsl:for-each select="$correlations">
      <xsl:variable name="row" select="xsltFunctions:UpperCase(string(@name))"/>
      <xsl:value-of select="concat(' X ', $row, ' -1 ', xsltFunctions:NameNormalOutput(xsltFunctions:FunctionParent(string(@name)), '_IN', '_OUT'))"/>
      <xsl:for-each select="term">
        <xsl:value-of select="concat('&#10; X ', $row, ' ', xsltFunctions:String(xsltFunctions:ScaleCoefficient(xsltFunctions:FunctionParent(string(@name1)), xsltFunctions:IsFunction(string(@name1), 'Sqr'), xsltFunctions:FunctionParent(string(@name2)), xsltFunctions:IsFunction(string(@name2), 'Sqr'), string(../@name), string(@coefficient))))"/>
        <xsl:apply-templates select="@name1"/>
        <xsl:apply-templates select="@name2"/>
      </xsl:for-each>
      <xsl:text>&#10;</xsl:text>
    </xsl:for-each>
    <xsl:text>ENDATA&#10;</xsl:text>
  </xsl:template>

  <!-- A term's variable, written twice when squared. -->
  <xsl:template match="@name1|@name2">
    <xsl:variable name="model" select="xsltFunctions:NameNormalOutput(xsltFunctions:FunctionParent(string(.)), '_IN', '_OUT')"/>
    <xsl:value-of select="concat(' ', $model)"/>
    <xsl:if test="xsltFunctions:IsFunction(string(.), 'Sqr')">
      <xsl:value-of select="concat(' ', $model)"/>
    </xsl:if>
  </xsl:template>
</xsl:stylesheet>
