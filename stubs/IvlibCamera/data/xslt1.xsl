<!-- Stand-in data for the camera's ivlib service: XSLT type 1, channel-parameter capabilities. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ns="http://www.elrevex.com/ZALRILOR/2002/LNRAPI">
  <xsl:param name="embeddedIV" select="'false'"/>
  <xsl:template match="/IVCapabilities">
    <ns:ChannelParamCapabilities embeddedIV="{$embeddedIV}">
      <xsl:for-each select="ChannelParam">
        <ns:Param name="{@name}" min="{@min}" max="{@max}" default="{@default}"/>
      </xsl:for-each>
    </ns:ChannelParamCapabilities>
  </xsl:template>
</xsl:stylesheet>
