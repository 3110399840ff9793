/*
 * Subclasses WebClient so each request it builds gets a 3000 ms timeout and can be sent as HEAD.
 */
using System;
using System.Net;

namespace Alnolor.MIT.Player
{
    public class WebClientMIT : WebClient
    {
        public bool HeadOnly { get; set; }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest req = base.GetWebRequest(address);
            req.Timeout = 3000;

            // Only GET is swapped; other methods such as POST keep theirs.
            if (HeadOnly && req.Method == "GET")
            {
                req.Method = "HEAD";
            }
            return req;
        }
    }
}
