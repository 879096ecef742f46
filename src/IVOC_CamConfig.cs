/*
 * Exposes a COM-visible camera configuration object that talks to a camera's analytics engine over
 * a SOAP web service. TalveLia owns one IVOC_CamConnection, which wraps the generated ivlib client
 * and must be connected through SetConnectionInfo before any other call works. Capability queries
 * fetch the raw capabilities once, cache them, and run them through XSLT documents served by the
 * camera itself, caching each translated result. Configuration is gathered in memory by
 * AddCameraEvent and SetChannelConfig; SendCameraConfig then translates it, stops all engines and
 * starts a new one. Public failures reach COM callers as a COMException carrying E_FAIL.
 */
namespace ObbeFen
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;
    using System.Xml;
    using System.Xml.Xsl;
    using System.Xml.XPath;
    using System.Reflection;
    using ObbeFen.ivlib;
    using Lnl.Video.Api.Interop;

    /// <summary>
    /// Thin wrapper that turns each call into a request object for the proxy in Camera and unwraps
    /// the single field of the response; it catches nothing, so service and XML errors reach the
    /// caller unchanged.
    /// </summary>
    class IVOC_CamConnection 
    {
        #region Variables
        /// <summary>
        /// Null until the private Connect runs, so every other member here throws
        /// NullReferenceException if called first.
        /// </summary>
        private ObbeFen.ivlib.ivlibPortType Camera;

        /// <summary>
        /// Engine id from the most recent SendCameraConfig, used by SetDiagnosticMode; it stays
        /// null until a configuration has been sent.
        /// </summary>
        private string m_strEngineId;
        #endregion

        #region InterfaceFunctions
        internal string SendCameraConfig(string cameraConfig, int rotation)
        {
            //Setup request
            InitializeEngineRequest request = new InitializeEngineRequest();
            request.InitializationXML = cameraConfig;
            // The rotation goes out as the image source id string, so rotation 90 is sent as "90".
            request.ImageSourceId = rotation.ToString();
            request.OutputDestId = "0";

            //Make the request
            InitializeEngineResponse response = Camera.InitializeEngine(request);
            // Remembered so SetDiagnosticMode can address this engine without the caller passing
            // its id.
            m_strEngineId = response.engineId;

            return response.engineId;
        }

        internal XmlDocument GetCameraCaps()
        {
            //Setup request
            GetLibraryCapabilitiesRequest request = new GetLibraryCapabilitiesRequest();

            //Make the request
            GetLibraryCapabilitiesResponse response = Camera.GetLibraryCapabilities(request);

            XmlDocument xmlOut = new XmlDocument();
            // LoadXml throws XmlException if the returned capabilities string is not well-formed,
            // and that propagates unhandled.
            xmlOut.LoadXml(response.capabilities);

            return xmlOut;
        }

        internal void Connect(
            string ip,
            string userName, 
            string password, 
            string path, 
            UInt32 portNum)
        {
            StringBuilder uri = new StringBuilder ("http://");
            uri.Append(ip);
            uri.Append(":");
            uri.Append(portNum);
            uri.Append("/");
            uri.Append(path);

            this.Connect(uri.ToString(), userName, password);
        }

        private void Connect(
            string uri, 
            string userName, 
            string password)
        {
            EndpointAddress ep = new EndpointAddress(uri);
            // TransportCredentialOnly lets Basic credentials travel over the plain http scheme
            // built above, which the Transport mode would refuse.
            BasicHttpSecurityMode basicMode =  BasicHttpSecurityMode.TransportCredentialOnly;
            BasicHttpBinding http=new BasicHttpBinding(basicMode);

            // Both limits are 1024*1024/8 = 131072, so a response or single string above 128 KB,
            // such as a large capabilities or XSLT document, is rejected by WCF.
            http.MaxReceivedMessageSize =1024*1024/8;
            http.ReaderQuotas.MaxStringContentLength=1024*1024/8;
            http.Security.Transport.ClientCredentialType =HttpClientCredentialType.Basic;

            
            // Creating the client does not contact the camera; connection problems only show up on
            // the first service call.
            ivlibPortTypeClient servicePoint = new ivlibPortTypeClient(http, ep);
            
            servicePoint.ClientCredentials.UserName.UserName = userName;
            servicePoint.ClientCredentials.UserName.Password = password;

            // Each Connect replaces the proxy, so later calls go to the newest endpoint and
            // credentials.
            Camera = servicePoint;
        }

        internal void TerminateEngine(string engineId)
        {
            //Create Request structure
            TerminateEngineRequest request = new TerminateEngineRequest(engineId);

            //Make the request
            Camera.TerminateEngine(request);
        }

        /// <summary>
        /// Stops every engine on the service, not only the one in m_strEngineId, which is left
        /// unchanged.
        /// </summary>
        internal void KillAllEngines()
        {
            KillAllEnginesRequest request = new KillAllEnginesRequest();

            Camera.KillAllEngines(request);   
        }

        internal void SetDiagnosticMode(int bOn)
        {
            // bOn passes through unchecked as the integer Enable field.
            SetDiagnosticsModeRequest request = new SetDiagnosticsModeRequest(m_strEngineId, bOn);

            Camera.SetDiagnosticsMode(request);
        }

        /// <summary>
        /// Fetches one of the stylesheets the camera serves, chosen by the type code the wrappers
        /// below pass in, and parses it into a DOM so TranslateXML can load it.
        /// </summary>
        internal XmlDocument GetXSLT(int xslt)
        {
            GetXSLTRequest request = new GetXSLTRequest(xslt);
            GetXSLTResponse response = Camera.GetXSLT(request);

            XmlDocument xmlOut = new XmlDocument();
            xmlOut.LoadXml(response.XSLT);

            return xmlOut;
        }

        internal XmlDocument GetCameraCapsXSLT()
        {
            return GetXSLT(0); //0 for XSLT of type camera capabilities

        }

        internal XmlDocument GetChannelParamCapsXSLT()
        {
            return GetXSLT(1); //1 for XSLT of type channel params capabilities

        }

        internal XmlDocument GetConfigurationXSLT()
        {
            return GetXSLT(2); //2 for XSLT of type configuration
        }

        internal XmlDocument GetDefaultsXSLT()
        {
            return GetXSLT(3); //3 for XSLT of type defaults
        }

        internal XmlDocument GetCameraConfigCapsXSLT()
        {
            return GetXSLT(4); //4 for XSLT of type camera config capabilities
        }

        internal string GetFirmwareVersion()
        {
            //Setup request
            GetFirmwareRevisionRequest request = new GetFirmwareRevisionRequest();

            //Make the request
            return Camera.GetFirmwareRevision(request).firmwarerevision;
        }

        internal string GetLastError()
        {
            //Setup request
            GetLastErrorRequest request = new GetLastErrorRequest();

            //Make the request
            return Camera.GetLastError(request).lastError;
        }

        internal string GetSystemLog()
        {
            //Setup request
            GetSystemLogRequest request = new GetSystemLogRequest();

            //Make the request
            return Camera.GetSystemLog(request).systemlog;
        }
        #endregion
    }

    /// <summary>
    /// COM entry point whose state lives in XmlDocument fields, where an empty document means not
    /// yet set; the capability documents act as caches for the object's lifetime, while m_xmlConfig
    /// collects events until the next send.
    /// </summary>
    [ProgId("ObbeFen.IVOC_CamConfig")]
    [ClassInterface(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TalveLia : IIVOC_CamConfig
    {
        #region Variables
        /// <summary>
        /// HRESULT attached to every COMException this class throws, so COM clients see a plain
        /// failure code instead of the .NET exception.
        /// </summary>
        private const int E_FAIL = unchecked((int)0x80004005);

        private IVOC_CamConnection camConnection;
        /// <summary>
        /// Raw capabilities from the engine, shared by the three capability getters and
        /// GetDefaultEventConfig so one fetch serves them all.
        /// </summary>
        private XmlDocument m_CamCaps;
        private XmlDocument m_TranslatedCaps;
        private XmlDocument m_TranslatedConfigCaps;
        private XmlDocument m_ChannelCaps;
        /// <summary>
        /// Event configuration accumulated by AddCameraEvent; emptied after each send attempt,
        /// whether it succeeds or fails.
        /// </summary>
        private XmlDocument m_xmlConfig;
        /// <summary>
        /// Channel parameters from the last successful SetChannelConfig, merged into every later
        /// send; a send does not empty it.
        /// </summary>
        private XmlDocument m_channelConfigXML;
        #endregion

        #region Construction/Instruction
        /// <summary>
        /// Every document starts empty so the IsNullOrEmpty(OuterXml) checks treat it as not
        /// loaded.
        /// </summary>
        public TalveLia ()
        {
            camConnection = new IVOC_CamConnection();
            m_xmlConfig = new XmlDocument();
            m_CamCaps = new XmlDocument();
            m_TranslatedCaps = new XmlDocument();
            m_TranslatedConfigCaps = new XmlDocument();
            m_channelConfigXML = new XmlDocument();
            m_ChannelCaps = new XmlDocument();
        }
        #endregion

        #region InterfaceFunctions
        public void SetConnectionInfo(
            string ip, 
            string userName, 
            string password, 
            string path, 
            uint port)
        {
            try
            {
                // Only builds the proxy, so this fails for a malformed URI rather than an
                // unreachable camera; the original exception is discarded.
                camConnection.Connect(ip, userName, password, path, port);
            }
            catch (Exception)
            {
                throw new COMException ("SetConnectionInfo failed", E_FAIL);
            }
        }

        public string GetCameraCapabilities()
        {
            return GetCameraCapabilitiesImp().OuterXml;
        }

        /// <summary>
        /// Returns the cached translation when present; otherwise fetches raw capabilities if
        /// needed, downloads the capabilities XSLT and caches its output. Once filled, the cache is
        /// never refreshed, even after connecting to another camera.
        /// </summary>
        private XmlDocument GetCameraCapabilitiesImp()
        {
            //If we haven't cached our capabilities, ask for them from the engine
            if (string.IsNullOrEmpty(m_TranslatedCaps.OuterXml))
            {
                try
                {
                    if (string.IsNullOrEmpty(m_CamCaps.OuterXml))
                    {
                        //Get the capabilities from the engine
                        m_CamCaps = camConnection.GetCameraCaps();
                    }

                    //Get Transform
                    XmlDocument t = camConnection.GetCameraCapsXSLT();
                    
                    XsltArgumentList pList = new XsltArgumentList();
                    // The name must match an xsl:param in the camera's stylesheet; an XSLT
                    // processor ignores parameters the stylesheet does not declare.
                    pList.AddParam("embeddedIV", "", "true");

                    //Translate the capabilities from the engine
                    m_TranslatedCaps = TranslateXML(m_CamCaps, t, pList);

                }
                catch (Exception)
                {
                    //Throw away our bad m_CamCaps
                    m_CamCaps.RemoveAll();
                    // With m_CamCaps emptied and m_TranslatedCaps still empty, the next call
                    // fetches both the capabilities and the transform again.
                    throw new COMException ("GetCameraCapabilities failed", E_FAIL);
                }
            }
            return m_TranslatedCaps;
        }

        public string GetCameraConfigCapabilities()
        {
            return GetCameraConfigCapabilitiesImp().OuterXml;
        }

        /// <summary>
        /// Same caching scheme as GetCameraCapabilitiesImp, but with the camera-config XSLT and a
        /// parameter named UsingEmbedded instead of embeddedIV.
        /// </summary>
        private XmlDocument GetCameraConfigCapabilitiesImp()
        {
            //If we haven't cached our capabilities, ask for them from the engine
            if (string.IsNullOrEmpty(m_TranslatedConfigCaps.OuterXml))
            {
                try
                {
                    if (string.IsNullOrEmpty(m_CamCaps.OuterXml))
                    {
                        //Get the capabilities from the engine
                        m_CamCaps = camConnection.GetCameraCaps();
                    }

                    //Get Transform
                    XmlDocument t = camConnection.GetCameraConfigCapsXSLT();
                    
                    XsltArgumentList pList = new XsltArgumentList();
                    pList.AddParam("UsingEmbedded", "", "true");

                    //Translate the capabilities from the engine
                    m_TranslatedConfigCaps = TranslateXML(m_CamCaps, t, pList);

                }
                catch (Exception)
                {
                    //Throw away our bad m_CamCaps
                    m_CamCaps.RemoveAll();
                    throw new COMException("GetCameraConfigCapabilities failed", E_FAIL);
                }
            }
            return m_TranslatedConfigCaps;
        }

        public string GetCameraFirmwareVersion()
        {
            string fwVersion;

            try
            {
                fwVersion = camConnection.GetFirmwareVersion();
            }
            catch(Exception)
            {
                throw new COMException("GetCameraFirmwareVersion failed", E_FAIL);
            }

            return fwVersion;
        }

        public string GetChannelParams()
        {
            return GetChannelParamsImp().OuterXml;
        }

        /// <summary>
        /// Same scheme with the channel parameter XSLT; on failure m_CamCaps is kept, so a retry
        /// reuses it and only fetches the transform again.
        /// </summary>
        private XmlDocument GetChannelParamsImp()
        {
            //If we haven't cached our capabilities, ask for them from the engine
            if (string.IsNullOrEmpty(m_ChannelCaps.OuterXml))
            {
                try
                {
                    if (string.IsNullOrEmpty(m_CamCaps.OuterXml))
                    {
                        //Get the capabilities from the engine
                        m_CamCaps = camConnection.GetCameraCaps();
                    }

                    //Get Transform
                    XmlDocument t = camConnection.GetChannelParamCapsXSLT();
                    
                    XsltArgumentList pList = new XsltArgumentList();
                    pList.AddParam("embeddedIV", "", "true");
                    
                    //Translate the capabilities from the engine
                    m_ChannelCaps = TranslateXML(m_CamCaps, t, pList);
                }
                catch(Exception)
                {
                    throw new COMException ("GetChannelCapabilities failed", E_FAIL);
                }
            }
            return m_ChannelCaps;
        }

        /// <summary>
        /// Translates capabilities with the defaults XSLT on every call, without caching, and
        /// returns the ParamGroup under the EventDefaults whose processorId matches procId;
        /// capabilities fetched here are not stored in m_CamCaps.
        /// </summary>
        public string GetDefaultEventConfig(int procId)
        {
            string ns = @"http://www.elrevex.com/ZALRILOR/2002/LNRAPI";

            //Where we will put our response
            XmlNode response;

            try
            { 
                //Get Transform
                XmlDocument t = camConnection.GetDefaultsXSLT();

                //Get Capabilities
                XmlDocument caps = (!string.IsNullOrEmpty(m_CamCaps.OuterXml)) ? 
                    m_CamCaps : camConnection.GetCameraCaps();

                //Translate
                XsltArgumentList pList = new XsltArgumentList();
                pList.AddParam("embeddedIV", "", "true");

                XmlDocument xmlOut = TranslateXML(caps, t, pList);

                //Look for something like the following defined in the schema
                /*
                <ns:EventDefaultsConfig>
                    <ns:EventDefaults processorId="1">
                        <ns:ParamGroup version="2.9">
                            <ns:Event version="2.9">Motion</ns:Event>
                            <ns:TimeWindow>10000</ns:TimeWindow>
                            <ns:OutputId>1</ns:OutputId>
                        </ns:ParamGroup>
                    </ns:EventDefaults>
                </ns:EventDefaultsConfig>
                */             
                //Select our specific configuration
                string xpath = "ns:EventDefaultsConfig/ns:EventDefaults[@processorId=" 
                    + procId + "]/ns:ParamGroup";

                // procId 2 gives
                // ns:EventDefaultsConfig/ns:EventDefaults[@processorId=2]/ns:ParamGroup; the path
                // starts at the document node, so the root must be EventDefaultsConfig, and only
                // the first matching ParamGroup is taken.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(new NameTable());
                // XPath has no default namespace, so namespaced elements can only be matched
                // through a prefix bound here; the prefix used inside the output document does not
                // matter.
                nsmgr.AddNamespace("ns", ns);

                response = xmlOut.SelectSingleNode(xpath, nsmgr);
            }
            catch(Exception)
            {
                throw new COMException ("GetDefaultEventConfig failed", E_FAIL);
            }

            return response.OuterXml;
        }

        /// <summary>
        /// SendCameraConfig also calls this before starting a new engine, so only one configured
        /// engine is left running.
        /// </summary>
        public void ClearCameraConfig()
        {
            try
            {
                camConnection.KillAllEngines();
            }
            catch(Exception)
            {
                throw new COMException("ClearCameraConfig failed", E_FAIL);
            }
        }

        public void SetDiagnosticMode(int bOn)
        {
            try
            {
                camConnection.SetDiagnosticMode(bOn);
            }
            catch(Exception)
            {
                throw new COMException ("SetDiagnosticMode failed", E_FAIL);
            }
        }

        public string GetLastErrorInfo(int level)
        {
            try
            {
                // Level 0 returns the last error and level 1 the system log; the throw for any
                // other level is caught below and replaced by the generic GetLastError failed
                // exception.
                if (level == 0)
                {
                    return camConnection.GetLastError();
                }
                else if(level == 1)
                {
                    return camConnection.GetSystemLog();
                }
                else
                {
                    throw new COMException("Unknown error level", E_FAIL);
                }
            }
            catch(Exception)
            {
                throw new COMException("GetLastError failed", E_FAIL);
            }
        }

        public void IsConnObjectSupported()
        {
        }

        /// <summary>
        /// Adds one event definition to m_xmlConfig, creating the
        /// IVEventAndChannelConfig/EventDefGroup skeleton on first use. Events pile up across calls
        /// until SendCameraConfig consumes them or fails; duplicate processorId and eventId pairs
        /// are not checked.
        /// </summary>
        public void AddCameraEvent(string xmlConfig, int processorId, int conditionId)
        {
            string ns = @"http://www.elrevex.com/ZALRILOR/2002/LNRAPI";

            try
            {
                // The caller's XML is run through the appendNS.xsl stylesheet embedded in this
                // assembly, and the transformed text becomes the body of the new EventDef.
                Stream x = System.Reflection.Assembly.GetExecutingAssembly().
                    GetManifestResourceStream("ObbeFen.appendNS.xsl");

                // Xpath requires valid XML to work
                XPathDocument doc = new XPathDocument(new StringReader (xmlConfig));

                XmlTextReader  reader = new XmlTextReader (x);
                XslCompiledTransform xslt = new XslCompiledTransform ();
                xslt.Load(reader); 
                StringWriter s = new StringWriter();
                XmlTextWriter writer = new XmlTextWriter(s);
                xslt.Transform(doc, writer);

                //If there is not already purrent config put the skeleton in place
                //This will later be passed to the appropriate translation
                if (string.IsNullOrEmpty(m_xmlConfig.OuterXml))
                {
                    // Root and group use prefix ns in the namespace above, which is how
                    // GetElementsByTagName below finds the group by local name and namespace.
                    XmlElement Config = m_xmlConfig.CreateElement 
                        ("ns", "IVEventAndChannelConfig", ns);
                    m_xmlConfig.AppendChild (Config);

                    XmlElement eventDefGrp = m_xmlConfig.CreateElement 
                        ("ns","EventDefGroup", ns);
                    Config.AppendChild (eventDefGrp);
                }

                //Get the event desctiption element that we will add to
                XmlNodeList elemList = m_xmlConfig.GetElementsByTagName ("EventDefGroup", ns);
                //There can only ever be one of these

                //Create our event def element and add it to the document
                XmlElement eventDef = m_xmlConfig.CreateElement ("ns","EventDef", ns);

                //Set up the view cell attributes for the new event
                eventDef.SetAttribute ("processorId", processorId.ToString( ));
                // processorId 2 and conditionId 7 produce <ns:EventDef processorId="2"
                // eventId="7">, appended after any earlier events in the group.
                eventDef.SetAttribute ("eventId",  conditionId.ToString( ));

                //Append the event defintions
                elemList[0].AppendChild (eventDef);

                //Fill it out
                eventDef.InnerXml = s.ToString( );      
            }
            catch (Exception)
            {
                throw new COMException("AddCameraEvent failed", E_FAIL);
            }
        }

        /// <summary>
        /// Stores the caller's channel parameters after the same appendNS.xsl transform; each call
        /// replaces the previous document, and a failed call leaves it empty so nothing stale is
        /// merged.
        /// </summary>
        public void SetChannelConfig(string xmlConfig)
        {
            try
            {
                Stream x = System.Reflection.Assembly.GetExecutingAssembly().
                    GetManifestResourceStream("ObbeFen.appendNS.xsl");

                // Xpath requires valid XML to work
                XPathDocument doc = new XPathDocument(new StringReader (xmlConfig));

                XmlTextReader  reader = new XmlTextReader (x);
                XslCompiledTransform xslt = new XslCompiledTransform ();
                xslt.Load(reader); 
                StringWriter s = new StringWriter();
                XmlTextWriter writer = new XmlTextWriter(s);
                xslt.Transform(doc, writer);

                // LoadXml needs a single root element, so the transform output must be one element
                // for the merge in SendCameraConfig.
                m_channelConfigXML.LoadXml(s.ToString());


            }
            catch (Exception)
            {
                m_channelConfigXML.RemoveAll();
                throw new COMException("SetChannelConfig failed", E_FAIL);
            }
        }

        /// <summary>
        /// With no events added this only stops every engine and returns, so an empty configuration
        /// clears the camera; otherwise it merges channel parameters, translates with the
        /// configuration XSLT, stops all engines, starts one with the result and empties
        /// m_xmlConfig.
        /// </summary>
        public void SendCameraConfig( int lWidth, int lHeight, int rotation)
        {
            if (string.IsNullOrEmpty(m_xmlConfig.OuterXml))
            {
                ClearCameraConfig();
                return;
            }

            try
            {

                //Merge in the channel parameters
                if (!string.IsNullOrEmpty(m_channelConfigXML.OuterXml))
                {
                    // ImportNode deep-copies the channel root into m_xmlConfig as the last child
                    // of IVEventAndChannelConfig, leaving m_channelConfigXML intact for the next
                    // send.
                    m_xmlConfig.DocumentElement.AppendChild(
                        m_xmlConfig.ImportNode(
                        m_channelConfigXML.DocumentElement, true));
                }

                //Get the resolution x and y
                string resolution = lWidth.ToString() +"x"+ lHeight.ToString();

                // Select Transform and create argument list
                XmlDocument t = camConnection.GetConfigurationXSLT();
                // Width 640 and height 480 reach the stylesheet as res "640x480".
                XsltArgumentList argList = new XsltArgumentList();

                //Add parameters to list
                argList.AddParam("res", "", resolution);
                argList.AddParam("embeddedIV", "", "true");

                //Translate
                XmlDocument xmlOut = TranslateXML(m_xmlConfig, t, argList);                

                // If clearing throws, nothing is sent and the catch discards m_xmlConfig.
                ClearCameraConfig();
                camConnection.SendCameraConfig(xmlOut.OuterXml, rotation);
                // A successful send consumes the events, so the next configuration starts from a
                // new skeleton.
                m_xmlConfig.RemoveAll();
            }
            catch(Exception)
            {
                // After any failure the accumulated events are gone and must be added again.
                m_xmlConfig.RemoveAll();
                throw new COMException("SendCameraConfig failed", E_FAIL);
            }
        }

        public IVAlarmDataTranslator GetIVAlarmTranslator()
        {
            return new IVAlarmDataTranslatorClass();
        }
        #endregion

        #region UtilityFunctions

        /// <summary>
        /// Loads the stylesheet with debugging enabled, writes the transform of xmlIn to a string
        /// and reparses it; output without exactly one root element makes LoadXml throw.
        /// </summary>
        internal XmlDocument TranslateXML(XmlDocument xmlIn, XmlDocument xslt, 
            XsltArgumentList args)
        {
            XslCompiledTransform cXSLT = new XslCompiledTransform(true);
            StringWriter strXML = new StringWriter ();
            XmlTextWriter tmpXML = new XmlTextWriter(strXML);
            XmlDocument retVal = new XmlDocument();

            cXSLT.Load(xslt);
            cXSLT.Transform(xmlIn, args, tmpXML);

            retVal.LoadXml(strXML.ToString());

            tmpXML.Close();
            return retVal;
        }

        #endregion
    }
}
