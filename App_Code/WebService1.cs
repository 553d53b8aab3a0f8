// Stand-in for the licence web service's SOAP proxy (web reference DownloadUpdate): the service can't be reached here, so every call fails as an unreachable server would.
using System.Net;

namespace DownloadUpdate
{
    public class WebService1
    {
        public string Url { get; set; }

        public string GetLatestVersionWithBlockStatus(string activationCodeAndLicenceKey)
        {
            throw new WebException("The licence service " + Url + " can't be reached.", WebExceptionStatus.ConnectFailure);
        }
    }
}
