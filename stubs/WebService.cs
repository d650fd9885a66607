// Stand-in for the licence server's web service proxy (WebService.WebService), whose server cannot be had.
// Its address is the "WebServiceUrl" setting, which points at this machine. The stand-in answers there itself
// (an HTTP 200 to every request, from the first proxy made in the program), so that the program's check goes
// on to Verify. It refuses every licence and answers the version question as a server that cannot be reached.
using System;
using System.Configuration;
using System.Net;

namespace PDF_to_JPG_Converter.WebService
{
    public class WebService
    {
        private static HttpListener Server;

        public string Url = ConfigurationManager.AppSettings["WebServiceUrl"];

        public WebService()
        {
            lock (typeof(WebService))
            {
                if (Server != null && Server.IsListening)
                    return;
                try
                {
                    Server = new HttpListener();
                    Server.Prefixes.Add(new Uri(Url).GetLeftPart(UriPartial.Authority) + "/");
                    Server.Start();
                    Server.BeginGetContext(Answer, null);
                }
                catch (Exception)
                {
                    // another program on this machine answers there already
                }
            }
        }

        private static void Answer(IAsyncResult result)
        {
            try
            {
                HttpListenerContext context = Server.EndGetContext(result);
                Server.BeginGetContext(Answer, null);
                context.Response.StatusCode = (int)HttpStatusCode.OK;
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        public bool Verify(string sEMail, string sKey, string sHardwareID)
        {
            return false;
        }

        public DateTime Version(string sVersion)
        {
            throw new WebException("The licence server cannot be reached: " + Url, WebExceptionStatus.ConnectFailure);
        }
    }
}
