// Stand-in for the MyFax status reports web service, the outside SOAP service that the
// program's generated client src/ProtusWebService/StatusReports.cs calls (by default at
// https://www.protusfax.com/protus/xmlwebservices/xmlreports/statusreports.asmx). That service
// can't be had here, so this small server takes its place on localhost for the Test button of
// Configure > Server Properties (MyFax page), which checks a login with GetCoverPageNameList.
//
// Usage: mono MyFaxService.exe PORT USERID PASSWORD
// It serves SOAP 1.1 over HTTP at http://localhost:PORT/ until it is killed. The one account it
// knows is the USERID and PASSWORD it was started with:
//  - GetCoverPageNameList with that account: a result whose Header.ErrorFlag is false;
//  - with any other id or password: Header.ErrorFlag true and ReturnMessage
//    "Invalid user ID or password";
//  - any other operation, or a request it can't read: a SOAP fault (HTTP 500).
// The reply has exactly the shape the generated client deserializes:
//   GetCoverPageNameListResponse (https://www.protus.com/WebServices/Reports/2005/2)
//     GetCoverPageNameListResult (http://www.protus.com/Reports)
//       Header { ErrorFlag, ReturnMessage }
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace MyFaxService
{
    internal static class Program
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string OperationNs = "https://www.protus.com/WebServices/Reports/2005/2";
        private const string ResultNs = "http://www.protus.com/Reports";
        private const string CoverPageAction = "https://www.protus.com/WebServices/Reports/2005/9/GetCoverPageNameList";
        private const string InvalidLogin = "Invalid user ID or password";

        private static long accountId;
        private static string accountPassword;

        private static int Main(string[] args)
        {
            int port;
            if (args.Length != 3 || !int.TryParse(args[0], out port) || port < 1 || port > 65535
                || !long.TryParse(args[1], out accountId))
            {
                Console.Error.WriteLine("usage: mono MyFaxService.exe PORT USERID PASSWORD  (USERID is a number)");
                return 2;
            }
            accountPassword = args[2];

            string prefix = "http://localhost:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("cannot listen on " + prefix + ": " + ex.Message);
                return 1;
            }
            Console.WriteLine("listening on " + prefix);
            Console.Out.Flush();

            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException ex)
                {
                    Console.Error.WriteLine("listener stopped: " + ex.Message);
                    return 1;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    // One broken exchange must not end the server.
                    Console.Error.WriteLine("request failed: " + ex.Message);
                    try { context.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string action = (request.Headers["SOAPAction"] ?? string.Empty).Trim().Trim('"');

            if (request.HttpMethod != "POST")
            {
                Reply(context, 500, Fault("soap:Client", "Only SOAP 1.1 requests (POST) are served here."));
                return;
            }
            if (action != CoverPageAction)
            {
                Reply(context, 500, Fault("soap:Client",
                    "Server did not recognize the value of HTTP Header SOAPAction: " + action + "."));
                return;
            }

            XmlDocument doc = new XmlDocument();
            try
            {
                using (Stream body = request.InputStream)
                {
                    doc.Load(body);
                }
            }
            catch (XmlException ex)
            {
                Reply(context, 500, Fault("soap:Client", "The request is not well-formed XML: " + ex.Message));
                return;
            }

            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("soap", SoapNs);
            ns.AddNamespace("r", OperationNs);
            XmlElement call = doc.SelectSingleNode("/soap:Envelope/soap:Body/r:GetCoverPageNameList", ns) as XmlElement;
            if (call == null)
            {
                Reply(context, 500, Fault("soap:Client",
                    "The request body holds no GetCoverPageNameList element of namespace " + OperationNs + "."));
                return;
            }
            XmlNode idNode = call.SelectSingleNode("r:UserID", ns);
            XmlNode passwordNode = call.SelectSingleNode("r:UserPassword", ns);

            long id;
            bool valid = idNode != null && passwordNode != null
                && long.TryParse(idNode.InnerText.Trim(), out id) && id == accountId
                && passwordNode.InnerText == accountPassword;
            Console.WriteLine("GetCoverPageNameList for user " + (idNode == null ? "(none)" : idNode.InnerText)
                + ": " + (valid ? "accepted" : "rejected"));
            Console.Out.Flush();
            Reply(context, 200, CoverPageNameListResponse(valid));
        }

        private static byte[] CoverPageNameListResponse(bool valid)
        {
            return Envelope(w =>
            {
                w.WriteStartElement("GetCoverPageNameListResponse", OperationNs);
                w.WriteStartElement("GetCoverPageNameListResult", ResultNs);
                w.WriteStartElement("Header", ResultNs);
                w.WriteElementString("ErrorFlag", ResultNs, valid ? "false" : "true");
                w.WriteElementString("ReturnMessage", ResultNs, valid ? "Success" : InvalidLogin);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        private static byte[] Fault(string code, string message)
        {
            return Envelope(w =>
            {
                w.WriteStartElement("soap", "Fault", SoapNs);
                w.WriteElementString("faultcode", code);
                w.WriteElementString("faultstring", message);
                // A fault without detail reads as a header error (SoapHeaderException) to the client.
                w.WriteStartElement("detail");
                w.WriteEndElement();
                w.WriteEndElement();
            });
        }

        private static byte[] Envelope(Action<XmlWriter> writeBody)
        {
            MemoryStream buffer = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings { Encoding = new UTF8Encoding(false) };
            using (XmlWriter w = XmlWriter.Create(buffer, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("soap", "Envelope", SoapNs);
                w.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                w.WriteAttributeString("xmlns", "xsd", null, "http://www.w3.org/2001/XMLSchema");
                w.WriteStartElement("soap", "Body", SoapNs);
                writeBody(w);
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return buffer.ToArray();
        }

        private static void Reply(HttpListenerContext context, int status, byte[] body)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
            response.Close();
        }
    }
}
