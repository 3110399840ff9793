/*
 * Extends WebClient so that every request it builds times out after 3000 milliseconds. When
 * HeadOnly is true, GET requests go out as HEAD, which returns headers without a body.
 */
using System;
using System.Net;

namespace Alnolor.MIT.Player
{
    public class WebClientMIT : WebClient
    {
        private bool headOnly;
        public bool HeadOnly { get { return headOnly; } set { headOnly = value; } }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = 3000;
            if (HeadOnly && request.Method == "GET")
            {
                request.Method = "HEAD";
            }
            return request;
        }
    }
}
