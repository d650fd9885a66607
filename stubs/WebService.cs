// Stand-in for the licence server's web service proxy (WebService.WebService), whose server cannot be had.
// Its address is the "WebServiceUrl" setting, which points at this machine. It refuses every licence
// and answers the version question as a server that cannot be reached.
using System;
using System.Configuration;
using System.Net;

namespace PDF_to_JPG_Converter.WebService
{
    public class WebService
    {
        public string Url = ConfigurationManager.AppSettings["WebServiceUrl"];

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
