<?xml version="1.0" encoding="utf-8"?>
<!-- Writes an Excel 2003 XML workbook of the correlations and the Spyro components. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:xsltFunctions="http://www.belnelia.com/ethylene/mps" xmlns="urn:schemas-microsoft-com:office:spreadsheet" xmlns:ss="urn:schemas-microsoft-com:office:spreadsheet" exclude-result-prefixes="xsltFunctions">
  <xsl:output method="xml" encoding="utf-8" indent="yes"/>
  <xsl:param name="spyro"/>

  <xsl:template match="/regression">
    <xsl:processing-instruction name="mso-application">progid="Excel.Sheet"</xsl:processing-instruction>
    <Workbook>
      <Worksheet ss:Name="Correlations">
        <Table>
          <Row>
            <Cell><Data ss:Type="String">Correlation</Data></Cell>
            <Cell><Data ss:Type="String">Term</Data></Cell>
            <Cell><Data ss:Type="String">Coefficient</Data></Cell>
            <Cell><Data ss:Type="String">Scaled coefficient</Data></Cell>
          </Row>
          <xsl:for-each select="correlation[xsltFunctions:IsVersion(string(@versions))]/term">
            <Row>
              <Cell><Data ss:Type="String"><xsl:value-of select="../@name"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="@name1"/><xsl:if test="@name2">*<xsl:value-of select="@name2"/></xsl:if></Data></Cell>
              <Cell><Data ss:Type="Number"><xsl:value-of select="xsltFunctions:String(xsltFunctions:Convert(string(@coefficient)))"/></Data></Cell>
              <Cell><Data ss:Type="Number"><xsl:value-of select="xsltFunctions:String(xsltFunctions:ScaleCoefficient(xsltFunctions:FunctionParent(string(@name1)), xsltFunctions:IsFunction(string(@name1), 'Sqr'), xsltFunctions:FunctionParent(string(@name2)), xsltFunctions:IsFunction(string(@name2), 'Sqr'), string(../@name), string(@coefficient)))"/></Data></Cell>
            </Row>
          </xsl:for-each>
        </Table>
      </Worksheet>
      <Worksheet ss:Name="Components">
        <Table>
          <Row>
            <Cell><Data ss:Type="String">Key</Data></Cell>
            <Cell><Data ss:Type="String">Formula</Data></Cell>
            <Cell><Data ss:Type="String">Molecular weight</Data></Cell>
            <Cell><Data ss:Type="String">C</Data></Cell>
            <Cell><Data ss:Type="String">H</Data></Cell>
          </Row>
          <xsl:for-each select="$spyro//component">
            <Row>
              <Cell><Data ss:Type="String"><xsl:value-of select="@key"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="@formula"/></Data></Cell>
              <Cell><Data ss:Type="Number"><xsl:value-of select="xsltFunctions:String(xsltFunctions:MolecularWeight(string(@formula)))"/></Data></Cell>
              <Cell><Data ss:Type="Number"><xsl:value-of select="xsltFunctions:String(xsltFunctions:ElementCount(string(@formula), 'C'))"/></Data></Cell>
              <Cell><Data ss:Type="Number"><xsl:value-of select="xsltFunctions:String(xsltFunctions:ElementCount(string(@formula), 'H'))"/></Data></Cell>
            </Row>
          </xsl:for-each>
        </Table>
      </Worksheet>
    </Workbook>
  </xsl:template>
</xsl:stylesheet>
