<?xml version="1.0" encoding="utf-8"?>
<!-- Copies the host's XML and puts every element into the LNRAPI namespace, prefix ns. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ns="http://www.elrevex.com/ZALRILOR/2002/LNRAPI">
  <xsl:output method="xml" omit-xml-declaration="yes"/>

  <xsl:template match="*">
    <xsl:element name="ns:{local-name()}">
      <xsl:copy-of select="@*"/>
      <xsl:apply-templates/>
    </xsl:element>
  </xsl:template>
</xsl:stylesheet>
