<!-- Stand-in data for the camera's ivlib service: XSLT type 3, event defaults. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ns="http://www.elrevex.com/ZALRILOR/2002/LNRAPI">
  <xsl:param name="embeddedIV" select="'false'"/>
  <xsl:template match="/IVCapabilities">
    <ns:EventDefaultsConfig embeddedIV="{$embeddedIV}">
      <xsl:for-each select="Processor">
        <ns:EventDefaults processorId="{@id}">
          <ns:ParamGroup version="{../@apiVersion}">
            <ns:Event version="{../@apiVersion}"><xsl:value-of select="DefaultEvent"/></ns:Event>
            <ns:TimeWindow><xsl:value-of select="TimeWindow"/></ns:TimeWindow>
            <ns:OutputId><xsl:value-of select="OutputId"/></ns:OutputId>
          </ns:ParamGroup>
        </ns:EventDefaults>
      </xsl:for-each>
    </ns:EventDefaultsConfig>
  </xsl:template>
</xsl:stylesheet>
