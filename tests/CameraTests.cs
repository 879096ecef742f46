namespace ObbeFen.Tests
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.ServiceModel;
    using System.Text.RegularExpressions;
    using System.Xml;
    using IvlibCamera;
    using Lnl.Video.Api.Interop;
    using ObbeFen.ivlib;
    using Xunit;

    // Calls that talk to the camera, through TalveLia as the host calls it, against the camera's stand-in.
    public class CameraTests : IDisposable
    {
        /// <summary>
        /// Namespace the plug-in's translated documents must use, checked on the capabilities root
        /// and used for child lookups in the default event group.
        /// </summary>
        private const string Ns = "http://www.elrevex.com/ZALRILOR/2002/LNRAPI";
        private readonly int port;
        private readonly Camera camera;
        private readonly IIVOC_CamConfig plugin = new TalveLia();

        public CameraTests()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // camera can bind the same number.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            camera = new Camera(port, "ivlib", "admin", "secret");
            camera.Start();
            plugin.SetConnectionInfo("127.0.0.1", "admin", "secret", "ivlib", (uint)port);
        }

        public void Dispose()
        {
            camera.Stop();
        }

        private ivlibPortTypeClient Client()
        {
            // TransportCredentialOnly sends Basic credentials over plain http, which is what the
            // camera checks; without credentials every call would get 401.
            BasicHttpBinding http = new BasicHttpBinding(BasicHttpSecurityMode.TransportCredentialOnly);
            http.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            ivlibPortTypeClient client = new ivlibPortTypeClient(http, new EndpointAddress("http://127.0.0.1:" + port + "/ivlib"));
            client.ClientCredentials.UserName.UserName = "admin";
            client.ClientCredentials.UserName.Password = "secret";
            return client;
        }

        private XmlElement Engines()
        {
            XmlDocument engines = new XmlDocument();
            // Reads the engine list straight from the camera, so a test sees what the plug-in left
            // there rather than what it reports.
            engines.LoadXml(Client().GetAllConfiguredEngines(new GetAllConfiguredEnginesRequest()).configuredengines);
            return engines.DocumentElement;
        }

        private static XmlElement Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc.DocumentElement;
        }

        [Fact]
        public void FirmwareNeedsTheRightCredentials()
        {
            Assert.Equal("2.9.4", plugin.GetCameraFirmwareVersion());

            IIVOC_CamConfig intruder = new TalveLia();
            intruder.SetConnectionInfo("127.0.0.1", "admin", "wrong", "ivlib", (uint)port);
            // A wrong password makes the camera answer 401, which the plug-in passes to the host
            // as a COMException.
            Assert.Throws<COMException>(() => intruder.GetCameraFirmwareVersion());
        }

        [Fact]
        public void CapabilitiesAreTranslatedAndCached()
        {
            XmlElement caps = Load(plugin.GetCameraCapabilities());
            Assert.Equal(Ns, caps.NamespaceURI);
            Assert.Equal("CameraCapabilities", caps.LocalName);
            Assert.Equal("true", caps.GetAttribute("embeddedIV"));
            Assert.Equal(2, caps.ChildNodes.Count);

            XmlElement configCaps = Load(plugin.GetCameraConfigCapabilities());
            Assert.Equal("CameraConfigCapabilities", configCaps.LocalName);
            Assert.Equal("true", configCaps.GetAttribute("usingEmbedded"));

            XmlElement channel = Load(plugin.GetChannelParams());
            Assert.Equal("ChannelParamCapabilities", channel.LocalName);
            Assert.Equal("true", channel.GetAttribute("embeddedIV"));
            Assert.Equal("Sensitivity", ((XmlElement)channel.FirstChild).GetAttribute("name"));

            // The same text again, and exactly one GetLibraryCapabilities in the level-1 error
            // info after four calls, show that the three capability documents come from one fetch
            // that is then reused.
            Assert.Equal(caps.OuterXml, plugin.GetCameraCapabilities());
            Assert.Single(Regex.Matches(plugin.GetLastErrorInfo(1), "GetLibraryCapabilities"));
        }

        [Fact]
        public void DefaultEventConfigIsTheProcessorsParamGroup()
        {
            // The argument picks processor 2; its defaults come back as a ParamGroup whose
            // children are looked up in Ns.
            XmlElement group = Load(plugin.GetDefaultEventConfig(2));
            Assert.Equal("ParamGroup", group.LocalName);
            Assert.Equal("Crossing", group["Event", Ns].InnerText);
            Assert.Equal("5000", group["TimeWindow", Ns].InnerText);
        }

        [Fact]
        public void ConfigurationIsSentAsOneEngine()
        {
            // Nothing reaches the camera until SendCameraConfig: each event becomes an Event
            // element carrying its processor and event ids, the children of ChannelParams go into
            // Channel, 640 and 480 make the resolution "640x480", and rotation 90 shows up as the
            // engine's imageSourceId.
            plugin.AddCameraEvent("<Zone x=\"1\"><Point>10,20</Point></Zone>", 1, 3);
            plugin.AddCameraEvent("<Line>5</Line>", 2, 4);
            plugin.SetChannelConfig("<ChannelParams><Sensitivity>70</Sensitivity></ChannelParams>");
            plugin.SendCameraConfig(640, 480, 90);

            XmlElement engines = Engines();
            Assert.Single(engines.ChildNodes);
            XmlElement engine = (XmlElement)engines.FirstChild;
            Assert.Equal("90", engine.GetAttribute("imageSourceId"));
            XmlElement config = Load(Client().GetEngineConfiguration(new GetEngineConfigurationRequest(engine.GetAttribute("id"))).configuration);
            Assert.Equal("640x480", config.GetAttribute("resolution"));
            Assert.Equal("<Event processorId=\"1\" eventId=\"3\"><Zone x=\"1\"><Point>10,20</Point></Zone></Event>"
                + "<Event processorId=\"2\" eventId=\"4\"><Line>5</Line></Event>"
                + "<Channel><Sensitivity>70</Sensitivity></Channel>", config.InnerXml);

            // No events or channel were added since the first send, and after this one the camera
            // holds no engine at all.
            plugin.SendCameraConfig(640, 480, 90);
            Assert.Empty(Engines().ChildNodes);
        }

        [Fact]
        public void ClearAndDiagnosticsWorkOnTheEngines()
        {
            // With no engine sent yet the camera faults with Unknown engine, which arrives as a
            // COMException.
            Assert.Throws<COMException>(() => plugin.SetDiagnosticMode(1));

            plugin.AddCameraEvent("<Zone/>", 1, 1);
            plugin.SendCameraConfig(320, 240, 0);
            plugin.SetDiagnosticMode(1);
            Assert.Equal("1", ((XmlElement)Engines().FirstChild).GetAttribute("diagnostics"));

            plugin.ClearCameraConfig();
            Assert.Empty(Engines().ChildNodes);
        }

        [Fact]
        public void LastErrorInfoByLevel()
        {
            Assert.Throws<COMException>(() => plugin.SetDiagnosticMode(1));
            // Level 0 carries the camera's last error text, level 1 lists the operations the
            // camera received, and level 2 is refused.
            Assert.Contains("Unknown engine", plugin.GetLastErrorInfo(0));
            Assert.Contains("SetDiagnosticsMode", plugin.GetLastErrorInfo(1));
            Assert.Throws<COMException>(() => plugin.GetLastErrorInfo(2));
        }

        [Fact]
        public void ClientAnswersTheOperationsTalveLiaDoesNotCall()
        {
            ivlibPortTypeClient client = Client();
            Assert.Contains("<Processor id=\"2\"", client.GetDeviceCapabilities(new GetDeviceCapabilitiesRequest()).capabilities);
            string id = client.InitializeEngine(new InitializeEngineRequest("<A/>", "0", "0")).engineId;
            client.ChangeEngineConfiguration(new ChangeEngineConfigurationRequest(id, "<B/>"));
            Assert.Equal("<B/>", client.GetEngineConfiguration(new GetEngineConfigurationRequest(id)).configuration);
            client.TerminateEngine(new TerminateEngineRequest(id));
            Assert.Empty(Engines().ChildNodes);
        }
    }
}
