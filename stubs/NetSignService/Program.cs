// Stand-in for the vendor's NetSign SOAP web service, on 127.0.0.1 (port from the first argument).
// Its licence calls always refuse: AddNewUser answers "ERR" and GetMyFileV3 the error "PAIR Error".
// AddSuggestBox appends the client id and the text to a file (second argument) and answers "OK".
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace NetSignService
{
    public static class Program
    {
        private const string Ns = "http://tempuri.org/";

        public static void Main(string[] args)
        {
            Start(int.Parse(args[0]), args.Length > 1 ? args[1] : "suggestions.txt");
            Console.WriteLine("NetSign service stand-in on http://127.0.0.1:{0}/NetSignWS.asmx", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static HttpListener Start(int port, string suggestionsFile)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        Answer(listener.GetContext(), suggestionsFile);
                    }
                    catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static void Answer(HttpListenerContext context, string suggestionsFile)
        {
            var request = new XmlDocument();
            request.Load(context.Request.InputStream);
            var call = (XmlElement)request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            string result;
            switch (call.LocalName)
            {
                case "AddSuggestBox":
                    File.AppendAllText(suggestionsFile, call["clientID", Ns]?.InnerText + "\t" + call["notes", Ns]?.InnerText + Environment.NewLine);
                    result = "OK";
                    break;
                case "AddNewUser":
                    result = "ERR";
                    break;
                case "GetMyFileV3":
                    result = "<ErrorCode>PAIR Error</ErrorCode>";
                    break;
                default:
                    context.Response.StatusCode = 500;
                    result = "";
                    break;
            }

            byte[] body = Encoding.UTF8.GetBytes(string.Format(
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<{0}Response xmlns=\"{1}\"><{0}Result>{2}</{0}Result></{0}Response></soap:Body></soap:Envelope>", call.LocalName, Ns, result));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
