// Stand-in for the licence activation service's SOAP endpoint, which cannot be reached from here.
// It answers every operation in the shape the activation client reads and always refuses: a
// non-zero result_code and a result_string naming the refused operation. It never issues a licence.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace LacServer
{
    class Program
    {
        const string Namespace = "http://license.x-formation.com/soap/type/enduser/version/2";
        const int Refused = 2;

        /// <summary>
        /// Listens on args[0], by default the address that 004's App.config names.
        /// </summary>
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(args.Length > 0 ? args[0] : "http://localhost:8731/LAC/EndUser/");
            listener.Start();
            Console.WriteLine("Listening on " + string.Join(" ", listener.Prefixes));
            while (true)
            {
                var context = listener.GetContext();
                string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                string operation = Operation(context.Request.Headers["SOAPAction"], request);
                Console.WriteLine("Refused " + operation);
                byte[] body = Encoding.UTF8.GetBytes(
                    "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                    "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                    "<" + operation + "Response xmlns=\"" + Namespace + "\"><return>" +
                    "<result_code>" + Refused + "</result_code>" +
                    "<result_string>" + operation + " refused: this service issues no licence</result_string>" +
                    "</return></" + operation + "Response></soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The operation is named after '#' in the SOAPAction header, else by the first element
        /// inside the request's Body.
        /// </summary>
        static string Operation(string soapAction, string request)
        {
            var action = Regex.Match(soapAction ?? "", "#(\\w+)");
            if (action.Success)
                return action.Groups[1].Value;
            var element = Regex.Match(request, "Body[^>]*>\\s*<(?:\\w+:)?(\\w+)");
            return element.Success ? element.Groups[1].Value : "Unknown";
        }
    }
}
