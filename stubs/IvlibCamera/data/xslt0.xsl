<!-- Stand-in data for the camera's ivlib service: XSLT type 0, camera capabilities. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:ns="http://www.elrevex.com/ZALRILOR/2002/LNRAPI">
  <xsl:param name="embeddedIV" select="'false'"/>
  <xsl:template match="/IVCapabilities">
    <ns:CameraCapabilities embeddedIV="{$embeddedIV}" firmwareRevision="{@firmwareRevision}">
      <xsl:for-each select="Processor">
        <ns:Processor processorId="{@id}" name="{@name}">
          <ns:Event><xsl:value-of select="DefaultEvent"/></ns:Event>
        </ns:Processor>
      </xsl:for-each>
    </ns:CameraCapabilities>
  </xsl:template>
</xsl:stylesheet>
