<?xml version="1.0" encoding="utf-8"?>
<!-- Writes the .ebs file: the model's inputs and outputs with their unit conversions. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:xsltFunctions="http://www.belnelia.com/ethylene/mps">
  <xsl:output method="text" encoding="utf-8"/>
  <xsl:param name="spyro"/>

  <xsl:template match="/regression">
    <xsl:value-of select="concat('* ', xsltFunctions:BaseFileName(), '&#10;MODEL ', xsltFunctions:BaseFilePath(), 'xlp&#10;')"/>
    <xsl:for-each select="variable[substring(@name, string-length(@name) - 6) != '_Output']">
      <xsl:value-of select="concat('INPUT ', xsltFunctions:NameNormalOutput(xsltFunctions:FunctionParent(string(@name)), '_IN', '_OUT'), ' ', xsltFunctions:String(xsltFunctions:InputScale(string(@name))), ' ', xsltFunctions:String(xsltFunctions:InputOffset(string(@name))), '&#10;')"/>
    </xsl:for-each>
    <xsl:for-each select="variable[substring(@name, string-length(@name) - 6) = '_Output']">
      <xsl:variable name="key" select="substring(@name, 1, string-length(@name) - 7)"/>
      <xsl:value-of select="concat('OUTPUT ', xsltFunctions:NameNormalOutput(xsltFunctions:FunctionParent(string(@name)), '_IN', '_OUT'), ' ', xsltFunctions:String(xsltFunctions:OutputScale($key)), ' ', xsltFunctions:String(xsltFunctions:OutputOffset($key)), ' ', xsltFunctions:Unprotected($key), '&#10;')"/>
    </xsl:for-each>
    <xsl:text>END&#10;</xsl:text>
  </xsl:template>
</xsl:stylesheet>
