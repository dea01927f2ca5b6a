using System;
using System.Net;

namespace SOLVEFEN.TimApi.Backends
{
    /// <summary>
    /// WebClient whose HTTP requests do not keep the connection alive.
    /// </summary>
    internal class NoKeepAliveWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            HttpWebRequest httpRequest = request as HttpWebRequest;
            // Only HTTP requests have a KeepAlive setting; other request types are returned
            // unchanged.
            if (httpRequest != null)
            {
                httpRequest.KeepAlive = false;
            }
            return request;
        }
    }
}
