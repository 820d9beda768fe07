// Stand-in for the contest score web service: a SOAP endpoint on this machine that records each submitted score.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Linq;
using System.Xml.Linq;

namespace ContestScoreServer
{
    /// <summary>
    /// Answers SubmitScore requests at the given prefix: each score XML is recorded, and the reply
    /// names the call and score found in it.
    /// </summary>
    public class ScoreServer : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Service = "urn:contest-score";

        readonly HttpListener listener = new HttpListener();
        readonly List<string> received = new List<string>();

        public event Action<string, string> Submitted;

        public ScoreServer(string prefix)
        {
            listener.Prefixes.Add(prefix);
        }

        public IList<string> Received
        {
            get { lock (received) return received.ToArray(); }
        }

        public void Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                Answer(context);
            }
        }

        void Answer(HttpListenerContext context)
        {
            string score;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                score = (string)XDocument.Load(reader).Descendants(Service + "xml").Single();
            string reply = Reply(score);
            lock (received)
                received.Add(score);
            Submitted?.Invoke(score, reply);
            var response = new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", new XElement(Service + "SubmitScoreResponse", new XElement(Service + "SubmitScoreResult", reply)))));
            byte[] body = Encoding.UTF8.GetBytes(response.ToString(SaveOptions.DisableFormatting));
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>
        /// "accepted 1234 points for K1ABC" from a score XML with call K1ABC and score 1234; a score
        /// that is not XML is refused.
        /// </summary>
        public static string Reply(string score)
        {
            try
            {
                XElement root = XElement.Parse(score);
                return string.Format("accepted {0} points for {1}", (string)root.Element("score") ?? "0", (string)root.Element("call") ?? "?");
            }
            catch (System.Xml.XmlException e)
            {
                return "refused: " + e.Message;
            }
        }
    }
}
