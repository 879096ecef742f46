// Stand-in for the camera's ivlib SOAP service (a device, not rebuilt): SOAP 1.1 over
// HTTP POST with Basic authentication on 127.0.0.1, keeping what a camera keeps: its
// engines, its last error and a system log of one line per operation received.
namespace IvlibCamera
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Security;
    using System.Text;
    using System.Threading;
    using System.Xml;

    public class Camera
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private class Engine
        {
            public string Configuration, ImageSourceId, OutputDestId, Diagnostics = "0";
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly string path, authorization;
        private readonly Dictionary<string, Engine> engines = new Dictionary<string, Engine>();
        private readonly StringBuilder log = new StringBuilder();
        private string lastError = "";
        private int nextEngineId = 1;

        public Camera(int port, string path, string user, string password)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            this.path = "/" + path;
            // The expected header is one exact string compared whole, so a client that writes the
            // scheme as "basic" gets 401 here, while HTTP treats the scheme name as
            // case-insensitive.
            authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        public static void Main(string[] args)
        {
            new Camera(int.Parse(args[0]), args[1], args[2], args[3]).Start();
            Console.WriteLine("ivlib camera listening on http://127.0.0.1:" + args[0] + "/" + args[1]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                HttpListenerResponse response = context.Response;
                if (context.Request.Url.AbsolutePath != path)
                {
                    response.StatusCode = 404;
                }
                else if (context.Request.Headers["Authorization"] != authorization)
                {
                    response.StatusCode = 401;
                    response.AddHeader("WWW-Authenticate", "Basic realm=\"ivlib\"");
                }
                else
                {
                    byte[] reply = Encoding.UTF8.GetBytes(Reply(body, response));
                    response.ContentType = "text/xml; charset=utf-8";
                    response.OutputStream.Write(reply, 0, reply.Length);
                }
                response.Close();
            }
        }

        // Answers the operation in the SOAP Body, or a SOAP Fault (HTTP 500) whose text becomes the last error.
        private string Reply(string body, HttpListenerResponse response)
        {
            StringBuilder text = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("s", "Envelope", Soap);
                w.WriteStartElement("s", "Body", Soap);
                try
                {
                    XmlDocument request = new XmlDocument();
                    request.LoadXml(body);
                    XmlNamespaceManager nsmgr = new XmlNamespaceManager(request.NameTable);
                    nsmgr.AddNamespace("s", Soap);
                    string[] answer = Answer((XmlElement)request.SelectSingleNode("/s:Envelope/s:Body/*", nsmgr));
                    w.WriteStartElement(answer[0], "urn:ivlib");
                    for (int i = 1; i < answer.Length; i += 2)
                    {
                        w.WriteElementString(answer[i], "", answer[i + 1]);
                    }
                }
                catch (Exception e)
                {
                    lastError = e.Message;
                    response.StatusCode = 500;
                    w.WriteStartElement("s", "Fault", Soap);
                    w.WriteElementString("faultcode", "s:Client");
                    w.WriteElementString("faultstring", e.Message);
                }
            }
            return text.ToString();
        }

        // Gives the response's wrapper, then the name and value of each of its members.
        private string[] Answer(XmlElement request)
        {
            string op = request.LocalName;
            log.AppendLine(op);
            Func<string, string> arg = name =>
            {
                XmlNode node = request.SelectSingleNode("*[local-name()='" + name + "']");
                return node == null ? "" : node.InnerText;
            };
            string[] done = { "TerminateEngineResponse" };
            switch (request.NamespaceURI == "urn:ivlib" ? op : "")
            {
                case "GetLibraryCapabilities":
                case "GetDeviceCapabilities":
                    return new[] { op + "Response", "capabilities", Data("capabilities.xml") };
                case "GetFirmwareRevision":
                    XmlDocument caps = new XmlDocument();
                    caps.LoadXml(Data("capabilities.xml"));
                    return new[] { op + "Response", "firmwarerevision", caps.DocumentElement.GetAttribute("firmwareRevision") };
                case "GetXSLT":
                    string xslt = Data("xslt" + arg("XSLTType") + ".xsl");
                    if (xslt == null)
                    {
                        throw new InvalidOperationException("Unknown XSLT type " + arg("XSLTType"));
                    }
                    return new[] { op + "Response", "XSLT", xslt };
                case "InitializeEngine":
                    string id = (nextEngineId++).ToString();
                    engines[id] = new Engine { Configuration = arg("InitializationXML"), ImageSourceId = arg("ImageSourceId"), OutputDestId = arg("OutputDestId") };
                    return new[] { op + "Response", "engineId", id };
                case "TerminateEngine":
                    Find(arg("engineId"));
                    engines.Remove(arg("engineId"));
                    return done;
                case "KillAllEngines":
                    engines.Clear();
                    return done;
                case "GetEngineConfiguration":
                    return new[] { op + "Response", "configuration", Find(arg("engineId")).Configuration };
                case "ChangeEngineConfiguration":
                    Find(arg("engineId")).Configuration = arg("configuration");
                    return done;
                case "SetDiagnosticsMode":
                    Find(arg("engineId")).Diagnostics = arg("Enable");
                    return done;
                case "GetAllConfiguredEngines":
                    StringBuilder list = new StringBuilder("<Engines>");
                    foreach (KeyValuePair<string, Engine> e in engines)
                    {
                        list.AppendFormat("<Engine id=\"{0}\" imageSourceId=\"{1}\" outputDestId=\"{2}\" diagnostics=\"{3}\"/>",
                            e.Key, SecurityElement.Escape(e.Value.ImageSourceId), SecurityElement.Escape(e.Value.OutputDestId), e.Value.Diagnostics);
                    }
                    return new[] { op + "Response", "configuredengines", list.Append("</Engines>").ToString() };
                case "GetLastError":
                    return new[] { op + "Response", "lastError", lastError };
                case "GetSystemLog":
                    return new[] { op + "Response", "systemlog", log.ToString() };
                default:
                    throw new InvalidOperationException("Unknown operation " + op);
            }
        }

        private Engine Find(string engineId)
        {
            Engine engine;
            if (!engines.TryGetValue(engineId, out engine))
            {
                throw new InvalidOperationException("Unknown engine '" + engineId + "'");
            }
            return engine;
        }

        private static string Data(string name)
        {
            Stream stream = typeof(Camera).Assembly.GetManifestResourceStream(name);
            return stream == null ? null : new StreamReader(stream).ReadToEnd();
        }
    }
}
