<!-- Stand-in data for the camera's ivlib service: XSLT type 4, camera-config capabilities. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ns="http://www.elrevex.com/ZALRILOR/2002/LNRAPI">
  <xsl:param name="UsingEmbedded" select="'false'"/>
  <xsl:template match="/IVCapabilities">
    <ns:CameraConfigCapabilities usingEmbedded="{$UsingEmbedded}">
      <xsl:for-each select="Processor">
        <ns:ProcessorConfig processorId="{@id}" maxTimeWindow="{TimeWindow}" outputId="{OutputId}"/>
      </xsl:for-each>
      <xsl:for-each select="ChannelParam">
        <ns:ChannelParamConfig name="{@name}"/>
      </xsl:for-each>
    </ns:CameraConfigCapabilities>
  </xsl:template>
</xsl:stylesheet>
