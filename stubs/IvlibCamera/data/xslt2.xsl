<!-- Stand-in data for the camera's ivlib service: XSLT type 2, configuration into the engine's own form. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ns="http://www.elrevex.com/ZALRILOR/2002/LNRAPI">
  <xsl:param name="res"/>
  <xsl:param name="embeddedIV" select="'false'"/>
  <xsl:template match="/ns:IVEventAndChannelConfig">
    <EngineConfiguration resolution="{$res}" embeddedIV="{$embeddedIV}">
      <xsl:for-each select="ns:EventDefGroup/ns:EventDef">
        <Event processorId="{@processorId}" eventId="{@eventId}"><xsl:apply-templates/></Event>
      </xsl:for-each>
      <xsl:for-each select="*[not(self::ns:EventDefGroup)]">
        <Channel><xsl:apply-templates/></Channel>
      </xsl:for-each>
    </EngineConfiguration>
  </xsl:template>
  <xsl:template match="*">
    <xsl:element name="{local-name()}">
      <xsl:copy-of select="@*"/>
      <xsl:apply-templates/>
    </xsl:element>
  </xsl:template>
</xsl:stylesheet>
